using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Serialization;

/// <summary>
/// Declares no members; derived components inherit only MonoBehaviour behaviour.
/// </summary>
public class MVCBase : MonoBehaviour
{
}
