/*
 * Wraps the unit selector as a pick panel. Awake routes the selector's selections to
 * OnItemSelected. Load registers an escape action that closes the panel and records the
 * preselected index for OnConfirmChange to compare against.
 */
using Mivador.UI;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_MapEditAIManagement_UnitSelector_SelectPanel : MonoBehaviour
    {
        [Space(10)]
        public UI_MapEditAIManagement_UnitSelector UnitSeletor;
        public System.Action<bool, int> ActionOnItemSelected;
        public System.Action ActionOnClosePanel;
        public bool AutoSave = true;

        private int OrgIdx;
        private int SelectedIdx;

        private void Awake()
        {
            if (UnitSeletor == null)
            {
                UnitSeletor = GetComponent<UI_MapEditAIManagement_UnitSelector>();
            }
            if (UnitSeletor != null)
            {
                UnitSeletor.ActionOnItemSelected = OnItemSelected;
            }
        }

        public bool IsAbilityList
        {
            get => UnitSeletor.IsAbilityList;
            set => UnitSeletor.IsAbilityList = value;
        }

        public void OnItemSelected(bool isOn, int idx)
        {
            // With AutoSave on, each pick is forwarded at once; otherwise it is held until
            // OnConfirmChange.
            SelectedIdx = idx;
            if (AutoSave)
            {
                ActionOnItemSelected?.Invoke(isOn, idx);
            }
        }

        public void Load(MapEditTroopAISaveData data, string activeDataId = null)
        {
            if (data != null)
            {
                MapEditEscapeController.current.RegisterAction(() =>
                {
                    OnClosePanel();
                }, "SWITCHER_TARGET_SELECT", null);
            }
            else
            {
                // Null data only unregisters the escape action and does not reload the selector's
                // items.
                MapEditEscapeController.current.UnregisterAction("SWITCHER_TARGET_SELECT", false);
                return;
            }

            OrgIdx = UnitSeletor.Load(data, activeDataId);
            SelectedIdx = OrgIdx;
        }

        public void OnConfirmChange()
        {
            // The first argument says whether the pick differs from the loaded index; for example,
            // loading 2 and confirming 2 gives false. The switcher panel ignores calls with false.
            ActionOnItemSelected?.Invoke(OrgIdx != SelectedIdx, SelectedIdx);
            OnClosePanel();
        }

        public void OnClosePanel()
        {
            ActionOnClosePanel?.Invoke();
        }
    }
}
