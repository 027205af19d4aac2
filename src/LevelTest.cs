using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the key, the list and the nested field from AA with the type fixed to int.
/// </summary>
public class LevelTest : AA<int>
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

/// <summary>
/// Holds a key, a list of T and a B, which inherits CC's list of the same T.
/// </summary>
public class AA<T> : MonoBehaviour
{
    public B BB;
    

    public string Key;
    public List<T> haha;

    public class B : CC<T>
    {
        
    }

}

public class CC<T>
{
    public List<T> HHHH;

}
