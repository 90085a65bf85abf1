using UnityEngine;
using System.Security.Cryptography;

namespace Albeza.Connectors
{
    public static class Utilities
    {
        /// <summary>
        /// Show app store at App url
        /// </summary>
        /// <param name="p_appId"></param>
        public static void ShowAppInStore(string p_appId)
        {
            // The market scheme opens the Android store app; the id is appended unescaped.
            Application.OpenURL("market://details?id=" + p_appId);
        }
    }
}
