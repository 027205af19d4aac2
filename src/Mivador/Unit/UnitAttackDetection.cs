/*
 * Trigger subclass that, on a contact passing the base checks, records the contacted object as the
 * only entry of a "TargetLocked" list in the owner's DictCustom. It registers itself as the
 * "AttackDetection" function component, and activating or deactivating that component shows or
 * hides its GameObject.
 */
using Mivador.Condition;
using UnityEngine;

namespace Mivador.Unit
{
    //是一个碰撞体，他会把携带ItemInfo组件的Object发到EventHandler
    public class UnitAttackDetection : UnitColliderTrigger, IUnitFunctionComponent
    {
        UnitFunctionComponentActive _funcActive = new UnitFunctionComponentActive();
        UnitFunctionComponentActive IUnitFunctionComponent.FuncActive { get { return _funcActive; } }

        protected override void OnTriggerEnterSuccess(ItemInfo otheruc)
        {
            var dict = _selfUC.DictCustom;
            System.Collections.Generic.List<GameObject> targetsLocked = null;
            if (dict.ContainsKey("TargetLocked"))
            {
                targetsLocked = dict["TargetLocked"] as System.Collections.Generic.List<GameObject>;
                // The list is cleared before adding, so it always holds just the latest target.
                targetsLocked.Clear();
            }
            else
            {
                targetsLocked = new System.Collections.Generic.List<GameObject>();
                dict["TargetLocked"] = targetsLocked;
            }

            targetsLocked.Add(otheruc.gameObject);
        }

        /// <summary>
        /// Hides the base Awake; base.Awake must run first so _selfUC is set before it is used
        /// below.
        /// </summary>
        protected new void Awake()
        {
            base.Awake();
            _funcActive.OnValueChange += delegate (bool old, bool active) {
                this.gameObject.SetActive(active);
            };

            // Registration forces an initial activation, so the OnValueChange handler must be
            // attached beforehand to apply it to the GameObject.
            _selfUC.UFCMgr.RegisterFunctionComponent("AttackDetection", this, true);
        }

    }
}
