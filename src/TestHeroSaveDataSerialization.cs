/*
 * An empty MonoBehaviour with no members of its own.
 */
using UnityEngine;
using Mivador.Unit;

public class TestHeroSaveDataSerialization : MonoBehaviour
{
}
