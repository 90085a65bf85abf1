using UnityEngine;

#if UNITY_ADS
using Ads = UnityEngine.Advertisements;
#endif

namespace Albeza.Connectors
{
	public static class UnityAdsConnector
	{
	    public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
