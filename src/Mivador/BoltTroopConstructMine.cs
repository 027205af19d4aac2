/*
 * Specializes the troop construct node for mines, sizing the placement indicator and the finished
 * mine from the level data of the ability named Ability_Mine. Both hooks fetch that ability from
 * the current AbilityMgr and read its data for the Level input, counting levels from 1. Either
 * hook does nothing if the ability, its data or the object is missing. Only direct children of the
 * object are visited, matched by exact name.
 */
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Construct)部队建造地雷")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopConstructMine : BoltTroopConstruct
    {
        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("技能等级 (int , >= 1)")]
        public ValueInput Level { get; private set; }

        /// <summary>
        /// Virtual so a subclass can point the same sizing logic at another ability, which must
        /// still cast to AbilityMine.
        /// </summary>
        protected virtual string AbilityName { get { return "Ability_Mine"; } }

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
                as Unit.AbilityMine;
            if(null == _skill) { return; }
            var _data = _skill.DataByLevelStartFrom1(this.GetLevel(flow));

            if(null == go || null == _data) { return; }
            // Uniform scale follows the radius: with a FuzeRadius of 3, the FuzeShower child gets
            // a localScale of (3, 3, 3).
            foreach(Transform _trans in go.transform)
            {
                if("FuzeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.FuzeRadius * Vector3.one;
                }
                if("RangeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.ExplosionRadius * Vector3.one;
                }
            }
        }

        protected override void OnAfterCreation(Flow flow, GameObject go)
        {
            var _skill = CurrentBaseT<Unit.AbilityMgr>.current.AbilityByName(this.AbilityName)
                as Unit.AbilityMine;
            if(null == _skill) { return; }
            var _data = _skill.DataByLevelStartFrom1(this.GetLevel(flow));

            if(null == go || null == _data) { return; }
            var _ent = go.GetComponentInChildren<Unit.TroopUnit>();
            if(null != _ent)
            {
                // The mine's damage is set on the first TroopUnit found in the building's
                // hierarchy.
                _ent.DefaultDamage = _data.ExplosionDamage;
            }
            foreach(Transform _trans in go.transform)
            {
                if("FuzeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.FuzeRadius * Vector3.one;
                }
                if("RangeShower" == _trans.name)
                {
                    _trans.transform.localScale = _data.ExplosionRadius * Vector3.one;
                }
                if("TrapEffectRange" == _trans.name)
                {
                    // Collider radii match the visual scales, so the collision ranges agree with
                    // what the indicator showed.
                    var _sphere_col = _trans.GetComponent<SphereCollider>();
                    if(null != _sphere_col)
                    {
                        _sphere_col.radius = _data.ExplosionRadius;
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
