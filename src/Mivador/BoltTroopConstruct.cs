/*
 * Orders a troop to walk to a spot and build something there, driven from a visual scripting
 * graph. InternalDoAction resolves the troop and the target, moves the troop and spawns the
 * building prefab at the adjusted target. When the prefab holds a BuildConstructing component, it
 * also sets up the troop, a placement indicator copy and an AfterCreation callback that fills the
 * Building and TroopCreated outputs. Subclasses adjust the indicator and the finished building
 * through the two virtual hooks. The _last fields carry state from InternalDoAction to the
 * coroutine and the callback.
 */
using Unity.VisualScripting;
using UnityEngine;
using System.Collections;

namespace Mivador
{
    [UnitCategory("部队")]
    [UnitTitle("(Construct)部队建造")]
    [TypeIcon(typeof(Timer))]
    public class BoltTroopConstruct :  BoltCustomUnitWithControlPort
    {

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("部队 (Troop,self)")]
        public ValueInput Troop { get; private set; }
        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabel("建造地点 (Vector3,Self)")]
        public ValueInput Destination { get; private set; }
        [DoNotSerialize]
        [PortLabel("*建筑特殊预制体*(Prefab)")]
        public ValueInput Prefab { get; private set; }
        [DoNotSerialize]
        [PortLabel("*建造位置指示器*(Prefab)")]
        public ValueInput VisualIndicator { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否自动登上载具(载具类该参数有效)")]
        public ValueInput AutoBoarding { get; private set; }
        [DoNotSerialize]
        [PortLabel("是否等待结束 (等待部队移动到指定位置后，动作结束)")]
        public ValueInput IsWait { get; private set; }

        [DoNotSerialize]
        [PortLabel("部队 (Troop)")]
        public ValueOutput TroopOutPut { get; private set; }
        [DoNotSerialize]
        [PortLabel("新创建出部队，如果有的话 (Troop)")]
        public ValueOutput TroopCreated { get; private set; }
        [DoNotSerialize]
        [PortLabel("建筑 (GameObject)")]
        public ValueOutput Building { get; private set; }

        private GameObject _lastVisualIndicator = null;
        private GameObject _lastBuilding = null;
        private Unit.Troop _lastTroopCreated = null;

        protected override void CustomDefinition()
        {
            this.Troop = this.ValueInput<Unit.Troop>("Troop");
            this.Destination = this.ValueInput<Vector3>("Destination");
            this.Prefab = this.ValueInput<GameObject>("Prefab", null);
            this.VisualIndicator = this.ValueInput<GameObject>("VisualIndicator", null);

            this.AutoBoarding = this.ValueInput("AutoBoarding", true);
            this.IsWait = this.ValueInput("IsWait", true);

            this.TroopOutPut = this.ValueOutput<Unit.Troop>("TroopOutPut");
            this.TroopCreated = this.ValueOutput<Unit.Troop>("TroopCreated");
            this.Building = this.ValueOutput<GameObject>("Building");
        }

        protected override System.Collections.IEnumerator CoDoAction(Flow flow)
        {

            // A missing troop, prefab or indicator prefab ends the coroutine at once, and so does
            // an IsWait of false.
            if(!InternalDoAction(flow)) { yield break; }
            if(!flow.GetValue<bool>(this.IsWait)) { yield break; }

            var _cur_visual_indicator = this._lastVisualIndicator;
            // Unity's overloaded null check becomes true once the spawned instance is destroyed,
            // so this loop lasts until that happens. Two more frames follow afterwards.
            while(null != _cur_visual_indicator)
            {
                yield return null;
            }
            yield return null;
            yield return null;
        }

        protected override void DoAction(Flow flow)
        {
            InternalDoAction(flow);
        }

        private bool InternalDoAction(Flow flow)
        {
            // These are reset first, so a run that stops early leaves no objects from the previous
            // run for the coroutine or the outputs.
            this._lastVisualIndicator = null;
            this._lastBuilding = null;
            this._lastTroopCreated = null;

            var _seleted = BoltUtil.GetTroop(flow, this.Troop);
            // The troop output is set before the null check, so a missing troop is passed
            // downstream as null.
            flow.SetValue(this.TroopOutPut, _seleted);
            if(null == _seleted) { return false; }

            // With Destination unconnected, the position of the graph's own GameObject is used as
            // the build spot.
            var _target_position = BoltUtil.HasNoValue(flow, this.Destination) ? this.gameObject(flow).transform.position : flow.GetValue<UnityEngine.Vector3>(this.Destination);
            var _prefab = flow.GetValue<GameObject>(this.Prefab);
            var _visual_indicator = flow.GetValue<GameObject>(this.VisualIndicator);
            if(null == _prefab || null == _visual_indicator) { return false; }
            _seleted.SetDestination(_target_position, false, false, new UnityEngine.Vector3Int(), false, false, true);
            // The troop manager may shift the target to avoid overlapping other troops. The
            // shifted point is used both for the MOVE command and for placing the prefab.
            _target_position = Unit.TroopMgr.shared.SetDestinationAndAvoidTroopOverlap(_seleted, _target_position, false, true, true);
            _seleted.ExecuteCommand(Unit.TroopCommandEnum.MOVE, _target_position);



            var _instance = GameObject.Instantiate(_prefab, _target_position, UnityEngine.Quaternion.identity);
            this._lastVisualIndicator = _instance;
            var _build = _instance.GetComponentInChildren<Unit.BuildConstructing>();
            if(null != _build)
            {
                // When the prefab has no BuildConstructing in its hierarchy, no callback is
                // attached and the Building and TroopCreated outputs stay unset.
                _build.AutoBoardingCarrier = flow.GetValue<bool>(this.AutoBoarding);

                _build.TroopConstruct = _seleted;
                var _visual_indicator_instance = GameObject.Instantiate(_visual_indicator, _target_position, UnityEngine.Quaternion.identity);
                this.BeforeSemiSemiTransparentIsVisible(flow, _visual_indicator_instance);
                _build.ConstructPosIndicatorGameObject = _visual_indicator_instance;
                _build.AfterCreation += (go) =>
                                       {
                                           this._lastBuilding = go;
                                           flow.SetValue(this.Building, go);
                                           if(null != go)
                                           {
                                               // The created troop comes from a Troop component on
                                               // the building or, failing that, from the
                                               // ParentTroop of a TroopUnit on it. For example, a
                                               // building with only a TroopUnit reports that unit's
                                               // parent troop.
                                               this._lastTroopCreated = go.GetComponent<Unit.Troop>();
                                               flow.SetValue(this.TroopCreated, this._lastTroopCreated);
                                               if(null == this._lastTroopCreated)
                                               {
                                                   var _enti = go.GetComponent<Unit.TroopUnit>();
                                                   if(null != _enti)
                                                   {
                                                       this._lastTroopCreated = _enti.ParentTroop;
                                                       flow.SetValue(this.TroopCreated, this._lastTroopCreated);
                                                   }
                                               }
                                               this.OnAfterCreation(flow, go);
                                               }
                                   };
            }

            return true;
        }

        /// <summary>
        /// Hook for subclasses to adjust the placement indicator copy before BuildConstructing
        /// receives it; it does nothing here.
        /// </summary>
        protected virtual void BeforeSemiSemiTransparentIsVisible(Flow flow, GameObject go)
        {
        }
        /// <summary>
        /// Hook for subclasses, called after the building exists and the outputs are set; it does
        /// nothing here.
        /// </summary>
        protected virtual void OnAfterCreation(Flow flow, GameObject go)
        {
        }
    }
}
