/*
 * Specializes the troop construct node for stun traps, sizing the indicator and the finished trap
 * from the level data of the ability named Ability_Trap. Both hooks look up the ability in the
 * current AbilityMgr and read its data for the Level input, counting from 1. They stop if the
 * ability, the data or the object is missing. The outer range uses StunRadius, and only direct
 * children with exact names are touched.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Construct)部队建造陷阱")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopConstructTrap : BoltTroopConstruct
    {
        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("技能等级 (int , >= 1)")]
        public ValueInput Level { get; private set; }

        protected virtual string AbilityName { get { return "Ability_Trap"; } }

        protected override void CustomDefinition()
        {
            base.CustomDefinition();
            this.Level = this.ValueInput("Level", 1);
        }

        protected int GetLevel(Flow flow)
        {
            return flow.GetValue<int>(this.Level);
        }

        protected override void BeforeSemiSemiTransparentIsVisible(Flow flow, GameObject go)
        {
            var _skill = CurrentBaseT<Unit.AbilityMgr>.current.AbilityByName(this.AbilityName)
                as Unit.AbilityTrap;
            if(null == _skill) { return; }
            // Level defaults to 1, so an unconnected Level port asks for level 1.
            var _data = _skill.DataByLevelStartFrom1(this.GetLevel(flow));

            if(null == go || null == _data) { return; }
            foreach(Transform _trans in go.transform)
            {
                if("FuzeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.FuzeRadius * Vector3.one;
                }
                if("RangeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.StunRadius * Vector3.one;
                }
            }
        }

        protected override void OnAfterCreation(Flow flow, GameObject go)
        {
            var _skill = CurrentBaseT<Unit.AbilityMgr>.current.AbilityByName(this.AbilityName)
                as Unit.AbilityTrap;
            if(null == _skill) { return; }
            var _data = _skill.DataByLevelStartFrom1(this.GetLevel(flow));
            if(null == go || null == _data) { return; }
            // The first TrapBase in the trap's hierarchy receives the settings; without one, only
            // the child sizes are changed.
            var _ent = go.GetComponentInChildren<TrapBase>();
            if(null != _ent)
            {
                // Damage is zeroed and the knock-down time comes from StunEffectDuration, so the
                // trap stuns instead of hurting.
                _ent.DefaultDamage = 0.0f;
                _ent.KnockDownDuration = _data.StunEffectDuration;
            }
            foreach(Transform _trans in go.transform)
            {
                if("FuzeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.FuzeRadius * Vector3.one;
                }
                if("RangeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.StunRadius * Vector3.one;
                }
                // TrapEffectRange takes StunRadius and TrapFuze takes FuzeRadius. For example, a
                // StunRadius of 4 and a FuzeRadius of 1.5 give collider radii of 4 and 1.5,
                // matching the scales set just above.
                if("TrapEffectRange" == _trans.name)
                {
                    var _sphere_col = _trans.GetComponent<SphereCollider>();
                    if(null != _sphere_col)
                    {
                        _sphere_col.radius = _data.StunRadius;
                    }
                }
                if("TrapFuze" == _trans.name)
                {
                    var _sphere_col = _trans.GetComponent<SphereCollider>();
                    if(null != _sphere_col)
                    {
                        _sphere_col.radius = _data.FuzeRadius;
                    }
                }
            }

        }
    }
}
