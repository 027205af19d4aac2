/*
 * Shows one logic unit of the chain. The title and description come from the unit definition found
 * by ID, and one parameter row is built for each parameter of that definition, bound to the
 * matching saved value. The controller refreshes these rows when local parameters change, and the
 * remove button hands the unit back to the controller for unlinking.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace Mivador.UI
{
    /// <summary>
    /// 運作腳本的單元 UI ，一個單元可以有複數個參數
    /// </summary>
    public class UI_MapEditLogicUnitItem : MonoBehaviour
    {
        /// <summary>
        /// 單元標題
        /// </summary>
        public Text TxtUnitTitle;
        /// <summary>
        /// 單元附註
        /// </summary>
        public Text TxtUnitDescription;
        /// <summary>
        /// 參數群組根結點
        /// </summary>
        public GameObject GOParamContainer;

        /// <summary>
        /// 參數群組元件
        /// </summary>
        public GameObject PrefabParamItem;
        /// <summary>
        /// 移除鈕
        /// </summary>
        public Button BtnRemoveUnit;

        /// <summary>
        /// 控制器參考
        /// </summary>
        public UI_MapEditLogicBuilderController _Controller;
        /// <summary>
        /// 參數群組列表
        /// </summary>
        public List<UI_MapEditLogicUnitParamItem> ListParams;
        /// <summary>
        /// 運作單元的數據
        /// </summary>
        public LogicUnitSaveData _Data;
        
        private void Awake()
        {
            // When no container is assigned, parameter rows are parented to this object.
            if(GOParamContainer == null)
            {
                GOParamContainer = this.gameObject;
            }
        }
        /// <summary>
        /// 初始化單元
        /// </summary>
        public void Init(LogicUnitSaveData data)
        {
            if(data == null)
            {
                return;
            }
            // Null data or an unknown unit ID leaves the row unchanged, _Data included.
            // _Controller must be set before this call.
            var unit = _Controller.UnitSet[data.UnitID];
            if(unit == null)
            {
                return;
            }
            _Data = data;
            //設置 UI
            if (TxtUnitTitle != null)
            {
                TxtUnitTitle.text = unit.UnitTitle;
            }

            if (TxtUnitDescription != null)
            {
                TxtUnitDescription.text = unit.UnitDescription;
            }
            // 清除群組
            if (this.ListParams != null)
            {
                foreach (var param in this.ListParams)
                {
                    if (param != null)
                    {
                        GameObject.Destroy(param.gameObject);
                    }
                }
            }
            this.ListParams = new List<UI_MapEditLogicUnitParamItem>();
            for (int i = 0; i < unit.ListParams.Count; i++)
            {
                var go = GameObject.Instantiate(PrefabParamItem, GOParamContainer.transform);
                go.SetActive(true);
                var comp = go.GetComponent<UI_MapEditLogicUnitParamItem>();
                // Set before Init so the row can read the controller's local parameter groups.
                comp._Controller = this._Controller;
                this.ListParams.Add(comp);

                // Definition and saved values are paired by index, so data.ListParamItems needs at
                // least as many entries as unit.ListParams.
                comp.Init(data.ListParamItems[i], unit.ListParams[i]);
            }
            
        }

        /// <summary>
        /// Called by the controller after a local parameter is added or removed.
        /// </summary>
        public void RefreshParams()
        {
            foreach(var param in this.ListParams)
            {
                param.Refresh();
            }        
        }

        /// <summary>
        /// 移除此單元
        /// </summary>
        public void OnRemoveUnit()
        {
            this._Controller.RemoveLogicUnit(this);
        }
    }
}
