/*
 * Exposes Unity's GetComponents family as a visual-scripting node that outputs every component of
 * a chosen type. Definition wires three inputs to one output. The output's value is computed by
 * DoOperation each time it is read, taking the target object, the component type and the search
 * scope.
 */
using System;
using UnityEngine;
using Unity.VisualScripting;

namespace Mivador
{
    [UnitCategory("UnityCodeWrapper")]
    [UnitTitle("SelfGetComponents []")]
    [UnitSubtitle("SelfGetComponents []")]
    [TypeIcon(typeof(IUnit))]
    public class BoltSelfGetComponents : BoltCustomUnitBase
    {
        [DoNotSerialize]
        [PortLabelHidden]
        [NullMeansSelf]
        public ValueInput GameObject { get; private set; }

        [DoNotSerialize]
        [PortLabel("Component Type")]
        public ValueInput Type { get; private set; }

        [DoNotSerialize]
        [PortLabel("Get Components in")]
        public ValueInput Operation { get; private set; }

        [DoNotSerialize]
        [PortLabel("Components")]
        public ValueOutput Component { get; private set; }

        public enum OperationEnum
        {
            Self,
            Self_And_Children,
            Self_And_Parent,
        }

        protected override void Definition()
        {
            GameObject = ValueInput<GameObject>("GameObject", null).NullMeansSelf();
            Operation = ValueInput<OperationEnum>("Operation", OperationEnum.Self);
            Type = ValueInput<System.Type>("Type", null);
            Component = ValueOutput<UnityEngine.Component[]>("Component", flow => DoOperation(flow, flow.GetValue<UnityEngine.GameObject>(GameObject), flow.GetValue<System.Type>(Type), flow.GetValue<OperationEnum>(Operation)));
        }

        private UnityEngine.Component[] DoOperation(Flow flow, UnityEngine.GameObject go, System.Type t,  OperationEnum o)
        {
            // A null GameObject input resolves to the graph owner, matching the NullMeansSelf port
            // setting.
            go = go ?? gameObject(flow);

            switch(o)
            {
                case OperationEnum.Self:
                    return go.GetComponents(t);
                // Children and parent searches include the object itself, and with these overloads
                // inactive objects are left out.
                case OperationEnum.Self_And_Children:
                    return go.GetComponentsInChildren(t);
                case OperationEnum.Self_And_Parent:
                    return go.GetComponentsInParent(t);
                // Any value outside the three named scopes yields a null array.
                default:
                    return null;
            }
        }
    }
}
