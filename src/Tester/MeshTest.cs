/*
 * Declares an empty MonoBehaviour component with no behaviour yet.
 */
using UnityEngine;

namespace Tester
{
    public class MeshTest : MonoBehaviour
    {
    }
}
