// Stand-in for ARToolKit's ARMarker: only the tag that names the printed marker.
using UnityEngine;

public class ARMarker : MonoBehaviour
{
    public string Tag = string.Empty;
}
