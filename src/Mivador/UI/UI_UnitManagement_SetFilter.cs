/*
 * Makes a Toggle act as a set-source filter: when it turns on, its list of sources is sent to
 * BaseView.UpdateFilter, and turning it off does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_UnitManagement_SetFilter : MonoBehaviour
    {

        public List<CustomUnitSetData.EnumSetSource> ListFilter;

        public UI_UnitManagementBaseView BaseView;

        private Toggle _Tog;

        private void Awake()
        {
            // Expects a Toggle on the same object.
            _Tog = this.GetComponent<Toggle>();
            _Tog.onValueChanged.AddListener(OnToggleFilter);
        }

        public void OnToggleFilter(bool isOn)
        {
            if (BaseView == null) return;
            if (isOn)
            {
                BaseView.UpdateFilter(ListFilter);
            }
        }
    }
}
