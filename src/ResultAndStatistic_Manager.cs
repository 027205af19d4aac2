/*
 * An empty MonoBehaviour with no fields or methods, so it adds no behaviour of its own.
 */
using UnityEngine;
using Mivador;

public class ResultAndStatistic_Manager : MonoBehaviour
{
}
