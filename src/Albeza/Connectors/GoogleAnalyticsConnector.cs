using UnityEngine;

#if GOOGLE_ANALYTICS
using GoogleAnalyticsV3;
#endif

namespace Albeza.Connectors
{
	public class GoogleAnalyticsConnector : MonoBehaviour
	{
		public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
