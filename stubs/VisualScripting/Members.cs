// Stand-in for Unity Visual Scripting: the units that reach a member of a type by reflection (Get Member,
// Invoke Member) and the Member that names it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Unity.VisualScripting
{
    /// <summary>An instance field, property or method of a type, by name (a method by name and, if given, its parameter types).</summary>
    public sealed class Member
    {
        public Member(Type targetType, string name, Type[] parameterTypes = null)
        {
            this.targetType = targetType;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            info = (MemberInfo)targetType.GetField(name, flags) ?? targetType.GetProperty(name, flags) ??
                (MemberInfo)targetType.GetMethods(flags).First(m => m.Name == name && (parameterTypes == null || m.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameterTypes)));
        }

        internal Type targetType { get; }
        internal MemberInfo info { get; }

        /// <summary>The target input of a unit on this member: left unset, a component or GameObject target is the graph's own object.</summary>
        internal ValueInput Target(Unit unit)
        {
            var port = new ValueInput(unit, "target", targetType);
            port.SetDefaultValue(null);
            return port.NullMeansSelf();
        }
    }

    /// <summary>Gives the value of a field or property of its target.</summary>
    public sealed class GetMember : Unit
    {
        private readonly Member member;

        public GetMember(Member member) { this.member = member; }

        [DoNotSerialize] public ValueInput target { get; private set; }
        [DoNotSerialize] public ValueOutput value { get; private set; }

        protected override void Definition()
        {
            target = member.Target(this);
            value = new ValueOutput(this, nameof(value), flow =>
            {
                var self = flow.GetValue(target);
                return member.info is FieldInfo f ? f.GetValue(self) : ((PropertyInfo)member.info).GetValue(self);
            });
        }
    }

    /// <summary>Calls a method of its target with the values of its parameter inputs; its result is the method's return value.</summary>
    public sealed class InvokeMember : Unit
    {
        private readonly Member member;

        public InvokeMember(Member member) { this.member = member; }

        [DoNotSerialize] public ControlInput enter { get; private set; }
        [DoNotSerialize] public ControlOutput exit { get; private set; }
        [DoNotSerialize] public ValueInput target { get; private set; }
        [DoNotSerialize] public Dictionary<int, ValueInput> inputParameters { get; private set; }
        [DoNotSerialize] public ValueOutput result { get; private set; }

        protected override void Definition()
        {
            var method = (MethodInfo)member.info;
            enter = ControlInput(nameof(enter), flow =>
            {
                flow.SetValue(result, Invoke(flow, method));
                return exit;
            });
            exit = ControlOutput(nameof(exit));
            target = member.Target(this);
            inputParameters = new Dictionary<int, ValueInput>();
            var parameters = method.GetParameters();
            for (var i = 0; i < parameters.Length; i++)
            {
                var p = parameters[i];
                var port = new ValueInput(this, "%" + p.Name, p.ParameterType);
                port.SetDefaultValue(p.HasDefaultValue ? p.DefaultValue : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null);
                inputParameters[i] = port;
            }
            // Pulled without entering, the method is called when its result is read.
            result = new ValueOutput(this, nameof(result), flow => Invoke(flow, method));
        }

        private object Invoke(Flow flow, MethodInfo method)
        {
            var self = flow.GetValue(target);
            return method.Invoke(self, inputParameters.OrderBy(p => p.Key).Select(p => flow.GetValue(p.Value)).ToArray());
        }
    }
}
