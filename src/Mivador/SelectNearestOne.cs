/*
 * Node that picks, from an object array, the entry closest to a position and routes control by
 * whether one was found. SelectNearest resolves the position, measures each entry through its
 * Transform and keeps the smallest distance. DoAction stores the result in _last and on the
 * output, and ChooseOuput reads _last to choose Exit or ExitIfEmpty.
 */
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("选择")]
    [UnitTitle("从 源数组(A) 选择 距离位置(P) 最近的 对象")]
    [UnitSubtitle("数组中的对象必须具有 Transform 组件")]
    [TypeIcon(typeof(IUnit))]
    public class SelectNearestOne : BoltCustomSimpleUnitWithControlPort
    {
        [DoNotSerialize]
        [PortLabel("源数组(A, object)")]
        public ValueInput Array { get; private set; }

        [DoNotSerialize]
        [PortLabel("位置(P, vector3)")]
        public ValueInput Pos { get; private set; }

        [DoNotSerialize]
        [PortLabel("输出(O, object)")]
        public ValueOutput Output { get; private set; }

        [DoNotSerialize]
        [PortLabel("如果结果为空")]
        public ControlOutput ExitIfEmpty { get; private set; }

        private object _last;

        protected override void CustomDefinition()
        {
            Array = ValueInput<object[]>(nameof(Array), null);
            Pos = ValueInput<Vector3>(nameof(Pos));
            Output = ValueOutput<object>(nameof(Output));
            ExitIfEmpty = ControlOutput(nameof(ExitIfEmpty));

            Succession(Enter, ExitIfEmpty);
        }

        protected override void DoAction(Flow flow)
        {
            _last = SelectNearest(flow);
            flow.SetValue(Output, _last);
        }

        protected override ControlOutput ChooseOuput(Flow flow)
        {
            if (_last != null)
            {
                return Exit;
            }

            return ExitIfEmpty;
        }

        private object SelectNearest(Flow flow)
        {
           if (BoltUtil.HasNoValue(flow, Array))
            {
                return null;
            }

            // An unset position falls back to the graph owner's position.
            Vector3 pos = BoltUtil.HasNoValue(flow, Pos) ? gameObject(flow).transform.position : flow.GetValue<Vector3>(Pos);

            object[] objArr = flow.GetValue<object[]>(Array);
            if (objArr == null || objArr.Length == 0)
            {
                return null;
            }

            object tChosen = null;
            float tMinDis = Mathf.Infinity;

            // Squared distances keep the same order as real distances and avoid a square root.
            foreach (object obj in objArr)
            {
                float tD = Mathf.Infinity;
                {
                    // Transforms, GameObjects and other Components are measured by their transform
                    // position. Any other entry, including null, keeps an infinite distance and
                    // can never be chosen.
                    if (obj is Transform t)
                    { 
                        tD = (pos - t.position).sqrMagnitude;
                    }
                    else if (obj is GameObject g)
                    { 
                        tD = (pos - g.transform.position).sqrMagnitude;
                    }
                    else if (obj is Component c)
                    { 
                        tD = (pos - c.transform.position).sqrMagnitude;
                    }
                }

                // The strict comparison keeps the first of equally near entries. For example, at P
                // = (0,0,0), entries at (3,4,0) and (1,0,0) score 25 and 1, so the second wins.
                if (tD < tMinDis)
                {
                    tMinDis = tD;
                    tChosen = obj;
                }
            }

            return tChosen;
        }
    }
}
