// Stand-in for Unity's SerializeField: marks a private field that the scene sets.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }
}
