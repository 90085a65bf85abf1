using UnityEngine;

#if FACEBOOK
using Facebook.Unity;
#endif

namespace Albeza.Connectors
{
	public class FacebookConnector : MonoBehaviour
	{
	    public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
