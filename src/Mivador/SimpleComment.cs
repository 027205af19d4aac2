/*
 * Holds a multi-line note that can be edited in the Unity inspector; it has no behaviour.
 */
using UnityEngine;

namespace Mivador
{
    public class SimpleComment: MonoBehaviour
    {
        [TextArea(10, 100)]
        public string Comment;
    }
}
