/*
 * Groups the tutorial units of one tutorial type and switches them on or off together.
 * ActiveStatus records the last switch and is set only after every unit has been switched.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Mivador.UI
{
    public class TutorialGroup : MonoBehaviour
    {
        public TutorialManager.TutorialType GroupTutorialType;
        [SerializeField] List<TutorialUnit> TutorialUnits = new List<TutorialUnit>();

        public bool Complete;
        public float CompleteRecord;

        public float CompleteTime = -1;

        public bool IsAutoComplete;
        public float AutoCompleteTime;

        public bool ActiveStatus;

        public void SwitchGroupOn()
        {
            foreach (var item in TutorialUnits)
            {
                item.SwitchUnitOn();
            }
            ActiveStatus = true;
        }

        public void SwitchGroupOff()
        {
            foreach (var item in TutorialUnits)
            {
                item.SwitchUnitOff();
            }
            ActiveStatus = false;
        }
    }
}
