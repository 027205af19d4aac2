using UnityEngine;

using Mivador;

/// <summary>
/// Holds only empty Start and Update methods.
/// </summary>
public class MivadorButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
