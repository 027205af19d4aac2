/*
 * Reads a value stored under a string key in NetworkSceneVariableSet.current and offers it as int,
 * float, string, Vector3, bool or object. Each typed output runs its own lookup when it is read,
 * so the outputs are independent. Reading several of them sends the same key through TryGet once
 * per port. Triggering the unit has no effect.
 */
using System;
using Photon.Pun;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    [TypeIcon(typeof(IUnit))]
    [UnitCategory("网络")]
    [UnitTitle("获取网络共享变量")]
    [UnitSubtitle("获取网络共享变量")]
    public class BoltGetNetworkValue : BoltCustomSimpleUnitWithControlPort
    {
        /// <summary>
        /// Key
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Key")]
        public ValueInput Key;

        /// <summary>
        /// Value
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Int")]
        public ValueOutput ValueInt;

        /// <summary>
        /// Value
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Float")]
        public ValueOutput ValueFloat;

        /// <summary>
        /// Value
        /// </summary>
        [DoNotSerialize]
        [PortLabel("String")]
        public ValueOutput ValueString;

        /// <summary>
        /// Value
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Vector3")]
        public ValueOutput ValueVector3;

        /// <summary>
        /// Value
        /// </summary>
        [DoNotSerialize]
        [PortLabel("Bool")]
        public ValueOutput ValueBool;

        /// <summary>
        /// Value
        /// </summary>
        [DoNotSerialize]
        [PortLabel("object")]
        public ValueOutput ValueObject;


        protected override void CustomDefinition()
        {
            // The key defaults to an empty string when the port is not connected.
            Key = ValueInput(nameof(Key), "");

            // Every output reads the Key port again, so a key that changes between reads gives
            // each output the value for the key at the time it was read.
            ValueInt = ValueOutput<int>(
                nameof(ValueInt),
                flow => TryGet<int>(flow.GetValue<string>(Key))
            );
            ValueFloat = ValueOutput<float>(
                nameof(ValueFloat),
                flow => TryGet<float>(flow.GetValue<string>(Key))
            );
            ValueString = ValueOutput<string>(
                nameof(ValueString),
                flow => TryGet<string>(flow.GetValue<string>(Key))
            );
            ValueVector3 = ValueOutput<Vector3>(
                nameof(ValueVector3),
                flow => TryGet<Vector3>(flow.GetValue<string>(Key))
            );
            ValueBool = ValueOutput<bool>(
                nameof(ValueBool),
                flow => TryGet<bool>(flow.GetValue<string>(Key))
            );
            // The object output passes object as the type argument, so the lookup is not tied to a
            // specific stored type.
            ValueObject = ValueOutput<object>(
                nameof(ValueObject),
                flow => TryGet<object>(flow.GetValue<string>(Key))
            );
        }

        protected override void DoAction(Flow flow)
        {
        }

        /// <summary>
        /// All six outputs share this helper. It passes default(T) to the variable set as the
        /// second argument: 0 for int, 0f for float, false for bool, the zero vector for Vector3,
        /// and null for string or object.
        /// </summary>
        protected T TryGet<T>(string key)
        {
            return NetworkSceneVariableSet.current.TryGet(key, default(T));
        }
    }
}
