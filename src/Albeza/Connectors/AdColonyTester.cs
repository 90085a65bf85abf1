using UnityEngine;

#if AD_COLONY
using Ads = AdColony.AdColonyUnity;
#endif

namespace Albeza.Connectors
{
	public class AdColonyTester : MonoBehaviour
	{    
	    public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
