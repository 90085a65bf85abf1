using UnityEngine;

#if VUNGLE
using Ads = Vungle.VungleAdManager;
#endif

namespace Albeza.Connectors
{
    public static class VungleConnector
    {
        public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
