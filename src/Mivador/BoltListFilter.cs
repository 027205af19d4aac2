/*
 * Control node that filters an object array by a per-item condition. For each non-null item it
 * writes the item to ArrayItem and then reads Condition, so a condition fed from ArrayItem sees
 * the current item. The item is kept when Condition is true. The kept items become ArrayOutput
 * before the flow leaves through Exit.
 */
using System;
using System.Linq;
using UnityEngine;
using Unity.VisualScripting;
using System.Collections.Generic;

namespace Mivador {
    [UnitCategory("Control")]
    [UnitTitle("Foreach Filter (根据条件过滤数组)")]
    [TypeIcon(typeof(ForEach))]
    public class BoltListFilter : BoltCustomSimpleUnitWithControlPort {
        [UnitHeaderInspectable("数组Item类型"), Inspectable, SerializeField]
        public Type Type = typeof(object);    // 数组类型

        [DoNotSerialize]
        [PortLabel("源数组")]
        public ValueInput Array { get; private set; }

        [DoNotSerialize]
        [PortLabel("过滤器")]
        public ValueInput Condition { get; private set; }

        [DoNotSerialize]
        [PortLabel("源数组Item")]
        public ValueOutput ArrayItem { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出数组")]
        public ValueOutput ArrayOutput { get; private set; }

        protected override void CustomDefinition() {
            Array = ValueInput<object[]>(nameof(Array));

            Condition = ValueInput<bool>(nameof(Condition), false);

            ArrayOutput = ValueOutput<object[]>(nameof(ArrayOutput));
            // ArrayItem uses the Type chosen in the header, so its port can match the array's
            // element type; the default is object.
            ArrayItem = ValueOutput(Type, nameof(ArrayItem));
        }

        protected override void DoAction(Flow flow) {
            _last = FilterArray(flow);
            flow.SetValue(ArrayOutput, _last);
        }

        protected object[] FilterArray(Flow flow) {
            var tmp = new List<object>();
            var array = flow.GetValue<object[]>(Array);
            if (array != null) {
                foreach (var i in array) {
                    if (i == null) continue;
                    flow.SetValue(ArrayItem, i);
                    if (flow.GetValue<bool>(Condition))
                        tmp.Add(i);
                }
            }

            // An empty result, whether from a null array or from no matches, produces null rather
            // than an empty array.
            if (!tmp.IsNullOrEmpty())
                return tmp.ToArray();
            
            return null;
        }

        protected object[] _last;
        protected object _currentItem;
    }
}
