/*
 * Declares a static class whose only member is an empty static method.
 */
using UnityEngine;

namespace Albeza.Connectors
{
	public static class OneSignalConnector
	{
	    public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
	}
}
