/*
 * Holds the fields shared by parameter rows, the saved data they edit, and the callbacks raised
 * around value changes. Subclasses fill the UI in their Init override.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// 參數單項的基底腳本，用來在腳本編輯器存取基本參數
    /// </summary>
    public class UI_MapEditParamItemBase : MonoBehaviour
    {
        /// <summary>
        /// 地圖編輯器本體
        /// </summary>
        public TestTiledMapEdit MapEditor;

        /// <summary>
        /// 參數名稱
        /// </summary>
        public Text ParamName;
        /// <summary>
        /// 參數圖標的圖元件
        /// </summary>
        public Image ImgParamIcon;
        public Text TxtParamType;
        
        //返回的設置項目
        public ParamUnitSaveData _Data;
        // 改變數值時觸發
        public System.Action ActionOnValueChanged;
        // 開始修改數值的監聽
        public System.Action ActionOnValueChangeBegin;
        // 取消修改數值
        public System.Action ActionOnValueChangeCancel;

        /// <summary>
        /// Builds save data from plain values and forwards it to the virtual Init, which does
        /// nothing in this class.
        /// </summary>
        public virtual void Init(string name, EnumParamType paramType, string paramVal, bool isList)
        {
            ParamUnitSaveData d = new ParamUnitSaveData(paramType, name, isList);
            d.ParamValue = paramVal;

            Init(d);
        }

        public virtual void Init(ParamUnitSaveData data, MapEditAIUnit unit = null)
        {

        }

        /// <summary>
        /// Stores the new text first and then raises ActionOnValueChanged, so listeners see the
        /// updated value. Null data ignores the change.
        /// </summary>
        public virtual void OnChangeInitValue(string val)
        {
            if (this._Data == null)
            {
                return;
            }
            this._Data.ParamValue = val;
            if (this.ActionOnValueChanged != null)
            {
                ActionOnValueChanged();
            }
        }

        /// <summary>
        /// 取消變更
        /// </summary>
        public virtual void OnCancelValueChange()
        {

        }
    }
}
