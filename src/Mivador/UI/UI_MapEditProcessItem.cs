/*
 * One row of the process list. It shows a process name and forwards edit and remove clicks, with
 * itself as the argument, to the UI_MapEditProcessList held in _List.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
public class UI_MapEditProcessItem : MonoBehaviour
{
    public Text TxtProcessName;

    public LogicUnitProcessSaveData Data;

    public UI_MapEditProcessList _List;



    public void Init(LogicUnitProcessSaveData data)
    {
        Data = data;

        if(TxtProcessName != null)
        {
            TxtProcessName.text = data.ProcessName;
        }
    }

    public void OnEditProcess()
    {
        _List.OnEditProcess(this);
    }


    public void OnRemoveProcess()
    {
        _List.OnRemoveProcess(this);
    }

}
}
