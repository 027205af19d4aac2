/*
 * Catapult variant of the artillery command. Initialize places a CatapultAimController above the
 * captain and copies the catapult's range and spread into it. Both the controller's fire event and
 * the UI fire button are routed to the catapult's Fire at the aimed position, and CleanUp
 * additionally destroys the controller.
 */
using LORVIRA;
using LORVIRA.UI;
using UnityEngine;
using UnityEngine.Events;

namespace Mivador.Unit
{
    public class Ability_ArtilleryStone : Ability_Artillery
    {

        [SerializeField]
        float ctrlOffsetY = 0.5f;

        [SerializeField]
        CatapultAimController ctrlPrefab;   // 控制器预制体

        CatapultAimController controller;   // 控制器

        TroopUnitBattle_Catapult catapultBattle;

        UnityAction uiFire;

        protected override void Initialize(TroopUnit unit)
        {
            // The origin is recomputed on every call, so a reused controller starts from the
            // captain's current position.
            var pos = unit.transform.position + Vector3.up * ctrlOffsetY;
            if (!controller)
            {
                controller = Instantiate(ctrlPrefab, pos, Quaternion.identity);
                ui.OnExit.AddListener(() => controller.gameObject.SetActive(false));
                // The handler reads the catapultBattle field when fired, so it targets the
                // catapult found by the latest Initialize and does nothing when that unit's
                // current battle was not a catapult.
                controller.OnFire += (aimPos) => { if (catapultBattle != null) catapultBattle.Artillery.Fire(aimPos); };
            }
            var battle = unit.BattleMgr.CurrentBattle;
            var battle_cantapult = battle as TroopUnitBattle_Catapult;
            catapultBattle = battle_cantapult;
            if (battle_cantapult != null)
            {
                // The controller fire handler is added once when the controller is made; the UI
                // fire handler replaces the previous one so each trigger keeps a single handler.
                if (uiFire != null) ui.OnFire.RemoveListener(uiFire);
                uiFire = () => battle_cantapult.Artillery.Fire(controller.Pos);
                ui.OnFire.AddListener(uiFire);
                controller.AttackRange = battle_cantapult.ShootRange;
                controller.RadiusRange = battle_cantapult.ShootDistribution;
            }
            controller.Origin = pos;
            controller.OffsetY = ctrlOffsetY;
            controller.gameObject.SetActive(true);
        }

        protected override void CleanUp()
        {
            base.CleanUp();
            if (controller)
            {
                Destroy(controller.gameObject);
            }
        }
    }
}
