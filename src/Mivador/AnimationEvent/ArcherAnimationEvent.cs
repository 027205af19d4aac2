/*
 * Drives the archer's left-hand IK weight. Awake wires a LORVIRA ease so that each easing step
 * sets IKPercent to one minus the eased percent, and finishing sets it to 0. OnAnimatorIK applies
 * that weight and the IKLeftHand position to the parent Animator every IK pass. BowFireEnd starts
 * the fade. CancelIKEase stops it and leaves IKPercent at its last value.
 */
using Mivador;
using Mivador.Unit;
using Mivador.Weapon;
using LORVIRA;
using UnityEngine;


namespace Mivador.AnimationEvent
{
    public class ArcherAnimationEvent : MonoBehaviour
    {
        private TroopUnit troop_unit;
        public UnityEngine.Transform IKLeftHand;
        public UnityEngine.Transform IKRightHand;
        public float IKPercent;

        // ---------------------

        LORVIRAEase _ease = new LORVIRA.LORVIRAEase();
        void Awake()
        {
            troop_unit = this.GetComponent<TroopUnit>();

            // For a percent running from 0 to 1, the weight falls from 1 to 0, so the hand moves
            // from the IK target back to the animated pose.
            _ease.OnEasing += (percent) => IKPercent = 1.0f - percent;
            _ease.OnFinish += () => IKPercent = 0.0f;
        }

        void OnAnimatorIK()
        {
            Animator animator = this.GetComponentInParent<Animator>();
            // Only the left-hand goal is set here. A weight of 0 lets the animation fully override
            // the IK position.
            animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, IKPercent);
            animator.SetIKPosition(AvatarIKGoal.LeftHand, IKLeftHand.position);
        }

        public void CancelIKEase ()
        {
            _ease.Cancel();
        }

        public void BowFireEnd()
        {
            // No fade starts for a locally possessed troop, or in network possess mode on a client
            // that is not in charge of this view.
            if(troop_unit.IsPossess) return;
            if(troop_unit.InChargeOfThisView == false && troop_unit.NetworkIsPossessMode == true)
                return;
            
            System.Func<float, float> easeEx = null;
            _ease.StartEasing(0.1f, LORVIRAEase.EaseType.linear, easeEx);
        }
    }
}
