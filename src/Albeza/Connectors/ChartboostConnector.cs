/*
 * Declares a MonoBehaviour whose only member is an empty static method.
 */
using UnityEngine;

namespace Albeza.Connectors
{
    public class ChartboostConnector : MonoBehaviour
    {
        public static void A_ERROR_PLUGIN_NOT_SET_OR_NOT_IMPORTED() { }
    }
}
