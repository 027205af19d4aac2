/*
 * Shows the title and description of the trigger that a LogicTriggerSaveData refers to, plus one
 * parameter row per trigger parameter. Each Init rebuilds the rows. The trigger is found in the
 * controller's TriggerSet by TriggerID. Saved param items and trigger param definitions are paired
 * by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_LogicBuilderPanelTriggerConfig : MonoBehaviour
    {
        public Text TxtTriggerTitle;
        public Text TxtTriggerDescription;
        
        public GameObject GOParamContainer;
        public GameObject PrefabParamItem;

        public UI_MapEditLogicBuilderController _Controller;

        public List<UI_MapEditLogicUnitParamItem> ListParams;

        public LogicTriggerSaveData _Data;

        public void Init(LogicTriggerSaveData data)
        {
            // If the data is null or the trigger lookup returns null, the method returns before
            // anything changes, so _Data and the existing rows stay as they were.
            if (data == null)
            {
                return;
            }

            var trigger = _Controller.TriggerSet[data.TriggerID];
            if (trigger == null) return;
            
            _Data = data;

            if (TxtTriggerTitle != null)
            {
                TxtTriggerTitle.text = trigger.TriggerTitle;
            }
            if (TxtTriggerDescription != null)
            {
                TxtTriggerDescription.text = trigger.TriggerDescription;
            }

            // Rows from the previous Init are destroyed before the list is replaced, so they do
            // not pile up in the container.
            if (ListParams != null)
            {
                foreach (var item in ListParams)
                {
                    if (item != null)
                    {
                        Destroy(item.gameObject);
                    }
                }   
            }
            
            ListParams = new List<UI_MapEditLogicUnitParamItem>();

            // The row count follows the trigger's definitions, and data.ListParamItems is read
            // with the same i. For example, a trigger with two params makes two rows: row 0 gets
            // item 0 with definition 0, and row 1 gets item 1 with definition 1.
            for (int i = 0; i < trigger.ListParams.Count; i++)
            {
                var paramItem = Instantiate(PrefabParamItem, GOParamContainer.transform);
                // Each copy is activated explicitly, so the prefab template itself can stay
                // inactive.
                paramItem.SetActive(true);
                var comp = paramItem.GetComponent<UI_MapEditLogicUnitParamItem>();
                ListParams.Add(comp);
                comp.Init(data.ListParamItems[i], trigger.ListParams[i]);
            }
        }

    }
}
