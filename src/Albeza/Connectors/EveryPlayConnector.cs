using UnityEngine;

#if EVERY_PLAY
using EveryplaySimple;
#endif

namespace Albeza.Connectors
{
    public static class EveryPlayConnector
    {
        public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
