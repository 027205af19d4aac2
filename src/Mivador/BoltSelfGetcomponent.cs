/*
 * Node that returns a component of a given type from a GameObject. The lookup covers the object
 * itself, itself and its children, or itself and its parents, depending on the Operation input.
 * The Component output computes this when it is read, using the three inputs at that moment. A
 * missing GameObject falls back to the graph's own object.
 */
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador {
    [UnitCategory("UnityCodeWrapper")]
    [UnitTitle("SelfGetComponent")]
    [UnitSubtitle("SelfGetComponent")]
    [TypeIcon(typeof(IUnit))]
    public class BoltSelfGetComponent : BoltCustomUnitBase {
        public enum OperationEnum {
            Self,
            Self_And_Children,
            Self_And_Parent,
        }

        [DoNotSerialize]
        [NullMeansSelf]
        [PortLabelHidden]
        public ValueInput GameObject { get; private set; }

        [DoNotSerialize]
        [PortLabel("Component Type")]
        public ValueInput Type { get; private set; }

        [DoNotSerialize]
        [PortLabel("Get Component in")]
        public ValueInput Operation { get; private set; }

        [DoNotSerialize]
        [PortLabel("Component")]
        public ValueOutput Component { get; private set; }

        protected override void Definition() {
            GameObject = ValueInput<GameObject>(nameof(GameObject), null).NullMeansSelf();
            Operation = ValueInput<OperationEnum>(nameof(Operation), OperationEnum.Self);
            Type = ValueInput<System.Type>(nameof(Type), null);
            Component = ValueOutput<Component>(nameof(Component), flow =>
                DoOperation(
                    flow,
                    flow.GetValue<GameObject>(GameObject),
                    flow.GetValue<System.Type>(Type),
                    flow.GetValue<OperationEnum>(Operation)
                )
            );
        }

        private Component DoOperation(Flow flow, GameObject go, System.Type t, OperationEnum o) {
            // A null input falls back to the object that owns the graph stack, using the base
            // class helper.
            go = go ?? this.gameObject(flow);
            switch (o) {
                case OperationEnum.Self:
                    return go.GetComponent(t);
                case OperationEnum.Self_And_Children:
                    // Without an includeInactive argument, GetComponentInChildren only returns
                    // components found on active objects.
                    return go.GetComponentInChildren(t);
                case OperationEnum.Self_And_Parent:
                    return go.GetComponentInParent(t);
                // Values outside the three enum members produce null.
                default:
                    return null;
            }
        }
    }
}
