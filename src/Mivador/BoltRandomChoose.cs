/*
 * Action node that picks one element of an input array at random and outputs it with its index
 * before leaving through Exit.
 */
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador {
    [UnitCategory("Control")]
    [UnitTitle("随机选择")]
    [UnitSubtitle("从数组中随机选择一个")]
    [TypeIcon(typeof(IBranchUnit))]
    public class BoltRandomChoose : BoltCustomSimpleUnitWithControlPort {
        [DoNotSerialize]
        [PortLabel("输入数组")]
        public ValueInput Array { get; private set; }

        [DoNotSerialize]
        [PortLabel("Item")]
        public ValueOutput Object { get; private set; }

        [DoNotSerialize]
        [PortLabel("Index")]
        public ValueOutput Index { get; private set; }

        protected override void CustomDefinition() {
            Array = ValueInput<object[]>("Array", null);
            Object = ValueOutput<object>("Object");
            Index = ValueOutput<int>("Index");
        }

        protected override void DoAction(Flow flow) {
            // Both outputs are reset at the start, so values from a previous run never carry over.
            _lastObject = null;
            _lastIndex = -1;
            var array = flow.GetValue<object[]>(Array);
            // A null or empty array outputs a null item and an index of -1.
            if (array.IsNullOrEmpty()) {
                flow.SetValue(Object, _lastObject);
                flow.SetValue(Index, _lastIndex);
                return;
            }

            // The int overload of Random.Range excludes its upper bound, so the index runs from 0
            // to Length - 1. For a 3-element array it is 0, 1 or 2.
            _lastIndex = UnityEngine.Random.Range(0, array.Length);
            _lastObject = array[_lastIndex];
            flow.SetValue(Object, _lastObject);
            flow.SetValue(Index, _lastIndex);
        }

        protected object _lastObject;
        protected int _lastIndex = -1;
    }
}
