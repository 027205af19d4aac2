/*
 * A component holding only a multi-line test string edited in the inspector.
 */
using Mivador;
using UnityEngine;

public class WordFilterTester : MonoBehaviour
{
    [TextArea]
    public string TestString;
    
}
