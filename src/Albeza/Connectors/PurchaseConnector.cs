/*
 * Declares a plain class whose only member is an empty static method.
 */
using UnityEngine;

namespace Albeza.Connectors
{
    public class PurchaseConnector
    {
        public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
