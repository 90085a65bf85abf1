using UnityEngine;

#if AD_COLONY
using Ads = AdColony.AdColonyUnity;
using AdColonyAdapter = AdColony.AdColonyAdapter;
#endif

namespace Albeza.Connectors
{
	public static class AdColonyConnector
	{
	    public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
