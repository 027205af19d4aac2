using UnityEngine;
using Mivador;


/// <summary>
/// Opens Dialog when this object is clicked.
/// </summary>
public class MivadorCastle : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{

    public GameObject Dialog;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        Dialog.SetActive(true);
            
    }
}
