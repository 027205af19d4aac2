using UnityEngine;
using Mivador;

/// <summary>
/// Both close and OK only hide the dialog.
/// </summary>
public class MivadorDialog : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnDialogClose()
    {
        gameObject.SetActive(false);
    }

    public void OnDialogOK()
    {
        gameObject.SetActive(false);
    }

}
