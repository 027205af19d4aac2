/*
 * Ballista variant of the artillery command. Initialize creates an aim controller above the
 * captain once and wires its fire event and the UI fire button to the ballista's Fire. LateUpdate
 * passes the controller's aim direction to the ballista's Rotate every frame while the controller
 * is active.
 */
using LORVIRA.UI;
using System;
using UnityEngine;

namespace Mivador.Unit
{
    public class Ability_ArtilleryArrow : Ability_Artillery
    {
        [SerializeField]
        float ctrlOffsetY = 0.5f;

        [SerializeField]
        ArtilleryAimController ctrlPrefab;   // 控制器预制体

        ArtilleryAimController controller;   // 控制器

        public event Action<Vector3> OnAim;

        protected override void Initialize(TroopUnit unit)
        {
            // Wiring happens only when a controller is created; CleanUp destroys it and clears
            // OnAim, so the next trigger rebuilds it and re-subscribes Rotate and the fire
            // listeners on the new UI.
            if (!controller)
            {
                var pos = unit.transform.position + Vector3.up * ctrlOffsetY;
                controller = Instantiate(ctrlPrefab, pos, Quaternion.identity);
                var ballista = unit.GetComponentInChildren<TroopUnitBattle_Ballista>();
                if (ballista)
                {
                    OnAim += ballista.Rotate;
                    controller.OnFire += () => ballista.Artillery.Fire(Vector3.zero);
                    ui.OnFire.AddListener(() => ballista.Artillery.Fire(Vector3.zero));
                }

                ui.OnExit.AddListener(() => controller.gameObject.SetActive(false));
            }
            controller.TroopUnit = unit.transform;
            controller.OffsetY = ctrlOffsetY;
            controller.gameObject.SetActive(true);
            controller.Update();
        }

        void LateUpdate()
        {
            if (controller && controller.gameObject.activeSelf)
            {
                OnAim?.Invoke(controller.AimDirection);
            }
        }

        protected override void CleanUp()
        {
            base.CleanUp();

            if (controller)
            {
                Destroy(controller.gameObject);
            }

            OnAim = null;
        }
    }
}
