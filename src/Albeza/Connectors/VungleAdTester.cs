/*
 * Declares a MonoBehaviour component with no members of its own.
 */
using UnityEngine;

namespace Albeza.Connectors
{
	public class VungleAdTester : MonoBehaviour
	{
    }
}
