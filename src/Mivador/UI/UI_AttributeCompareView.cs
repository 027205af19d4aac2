/*
 * Holds inspector references to two toggles and seven attribute compare rows, and in Awake passes
 * itself to MVCConnector.InstantiateMVC with null for the other two arguments.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_AttributeCompareView : MonoBehaviour
    {
        [Header("UI组件")]
        public Toggle Toggle_UnitStatus;
        public Toggle Toggle_HeroStatus;
        public UI_AttributeCompareUnit AttributeHP;
        public UI_AttributeCompareUnit AttributeAtk;
        public UI_AttributeCompareUnit AttributeKnockDown;
        public UI_AttributeCompareUnit AttributeKnockDownResist;
        public UI_AttributeCompareUnit AttributeSpeed;
        public UI_AttributeCompareUnit AttributeConstruct;
        public UI_AttributeCompareUnit AttributeClimb;
        
        private void Awake()
        {
            MVCConnector.InstantiateMVC(this, null, null);
        }

    }
}
