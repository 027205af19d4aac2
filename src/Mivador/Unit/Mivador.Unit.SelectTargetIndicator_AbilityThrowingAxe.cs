/*
 * A direction picker for the throwing-axe ability that follows the mouse every frame. Update
 * raycasts from the active camera against the Assist, Ground and TransparentX layers. On a hit, it
 * places the indicator at the owner's first unit and turns it toward the hit point on the
 * horizontal plane. With no hit, it shrinks to zero scale. Enabling registers it with the battle
 * controller and raises OnVisible. Confirm and cancel both report the flattened, normalized
 * forward direction through OnClick, with a flag saying whether the choice is valid.
 */
using System;
using UnityEngine;

namespace Mivador.Unit
{
    public class SelectTargetIndicator_AbilityThrowingAxe : MonoBehaviour, IIndicatorAction
    {
        [Header("方向指示器")]
        public GameObject InstIndicator;

        [NonSerialized]
        public Troop OwnerTroop;

        public Action OnVisible;

        public Action OnInvisible;

        public Action<bool, Vector3> OnClick;

        public Vector3 IndicatorPos => OwnerTroop.transform.position;

        public bool OnCancel()
        {
            // Cancel still sends a direction, but flagged false. The ability's handler then hides
            // the indicator and stops there.
            OnClick?.Invoke(arg1: false,
                transform.forward.x0z().normalized);

            return true;
        }

        public bool OnConfirm()
        {
            OnClick?.Invoke(arg1: true,
                transform.forward.x0z().normalized);

            return true;
        }

        private void RotateToFace(Vector3 pos)
        {
            // Requires an owner troop with a non-null first unit; otherwise the transform is left
            // unchanged this frame.
            if (OwnerTroop != null && OwnerTroop.Units.Count > 0 &&
                null != OwnerTroop.Units[0])
            {
                transform.localScale = Vector3.one;
                transform.position = OwnerTroop.Units[0].transform.position;
                var a = GameUtility.HorizonOffset(pos,
                    OwnerTroop.Units[0].transform.position).normalized;

                transform.LookAt(transform.position + a);
            }
        }

        private void Update()
        {
            // Prefers the CameraController's camera when one is current, and falls back to
            // Camera.main.
            var ray = (CurrentBaseT<LORVIRA.CameraController>.current != null)
                ? CurrentBaseT<LORVIRA.CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition)
                : Camera.main.ScreenPointToRay(Input.mousePosition);

            var hitGround = false;

            if (Physics.Raycast(ray, out var hitInfo, float.PositiveInfinity,
                    LayerMask.GetMask("Assist", "Ground", "TransparentX")))
            {
                hitGround = true;
            }

            if (hitGround)
            {
                RotateToFace(hitInfo.point);
            }
            else
            {
                // Zero scale hides the arrow while the cursor is not over any of the three layers.
                transform.localScale = Vector3.zero;
            }
        }

        private void OnEnable()
        {
            CurrentBaseT<Mivador.Core.BattleFSMController>.current.SetSkillIndicator(this);
            OnVisible?.Invoke();
        }

        private void OnDisable()
        {
            OnInvisible?.Invoke();
        }
    }
}
