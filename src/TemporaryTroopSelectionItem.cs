using UnityEngine;
using UnityEngine.UI;

public class TemporaryTroopSelectionItem : MonoBehaviour
{
    public Toggle t;
    /// <summary>
    /// Stays -1 until TemporaryTroopSelection.Awake assigns the list position.
    /// </summary>
    public int Index = -1;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
