/*
 * Empty component with no fields or behavior of its own.
 */
using UnityEngine;

public class DelMe_SpritePngExporter : MonoBehaviour
{
    
}
