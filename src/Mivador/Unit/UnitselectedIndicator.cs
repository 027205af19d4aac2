/*
 * Shows selection and lock markers over a single troop unit. The selection markers appear only for
 * units the local player controls. Those are units whose parent troop is local, or units with no
 * parent troop that are in the local player's group or are fake allies treated as local. Locking
 * is tracked apart from selection and has its own markers.
 */
using UnityEngine;
namespace Mivador.Unit
{
    public class UnitselectedIndicator : MonoBehaviour
    {
        public GameObject UnitSelected;
        public GameObject UnitOnSelecton;
        public GameObject UnitLocked;
        public GameObject UnitLockedEffect;

        bool m_locked = false;

        [HideInInspector]
        public TroopUnit Tu;

        /// <summary>
        /// Locking also activates this indicator and its lock effect. Unlocking only hides
        /// UnitLocked and leaves the effect and this object as they are.
        /// </summary>
        public void SetLocked(bool locked)
        {
            m_locked = locked;
            if (locked)
            {
                transform.gameObject.SetActive(true);
                if (null != UnitLockedEffect)
                    UnitLockedEffect.SetActive(true);
            }

            ShowLocked(locked);
        }

        public void ShowLocked(bool show)
        {
            if (null != UnitLocked)
                UnitLocked.SetActive(show);
        }
        Animator animator;
        //显示单个棋子被选中效果
        public void Show(bool show)
        {
            if (Tu == null)
                return;

            // Units without a parent troop are judged by group ID, and units with one by whether
            // that troop is local. Otherwise the call returns with nothing changed.
            if (Tu.ParentTroop == null)
            {
                if (Tu.GroupID != Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID)

                {
                    var couldShow = true;
                    TroopFake fake = Tu.GetComponent<TroopFake>();
                    // Such a fake unit is let through as if it were in the local group.
                    if ((null != fake) && (fake.AllyTroopButTreatedAsLocalTroopWhenPlayerSelectWithMouse()))
                    {
                        couldShow = false;
                    }
                    
                    if (couldShow)
                    {
                        return;
                    }
                }
            }
            else
            {
                if (!Tu.ParentTroop.IsLocalTroop)
                    return;
            }
            if (show)
            {
                UnitSelected.SetActive(show);
                // The Animator is looked up once and cached. A missing Animator is looked up again
                // on later calls.
                if (!animator)
                {
                    animator = this.GetComponent<Animator>();
                }
                if (animator)
                {
                    animator.SetTrigger("normal");
                }
                if (UnitOnSelecton != null)
                {
                    UnitOnSelecton.SetActive(true);
                    return;
                }

               
            }
            else
            {
                // Hiding turns off only UnitSelected, whether locked or not; UnitOnSelecton and
                // the lock markers stay as they are.
                if (m_locked)
                {

                    UnitSelected.SetActive(false);
                }
                else
                {
                    UnitSelected.SetActive(false);
                }

            }
        }
    }
}
