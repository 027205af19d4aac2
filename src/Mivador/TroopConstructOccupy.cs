using Photon.Pun;
using UnityEngine;

namespace Mivador {
namespace Unit {
/// <summary>
/// A MonoBehaviour whose lifecycle methods all have empty bodies, so it has no behaviour of its
/// own.
/// </summary>
public class TroopConstructOccupy: MonoBehaviour
{
    protected void Awake()
    {
        
    }

    protected void OnEnable()
    {
        
    }

    protected void Start()
    {
        
    }

    protected void Update()
    {
    }

    protected void OnDisable()
    {
    }

    protected void OnDestroy()
    {
    }
}

} // Unit
} // Mivador
