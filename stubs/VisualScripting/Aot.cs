// Stand-in for Unity Visual Scripting: the reflection invokers and accessors named by the
// generated ahead-of-time stubs, and the untyped list and dictionary that graphs pass around.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;

namespace Unity.VisualScripting
{
    public class AotList : ArrayList { }

    public class AotDictionary : OrderedDictionary { }

    /// <summary>Calls a method by reflection; missing trailing arguments take their defaults.</summary>
    public abstract class InvokerBase
    {
        private readonly MethodInfo _method;

        protected InvokerBase(MethodInfo methodInfo) { _method = methodInfo; }

        /// <summary>
        /// Each generic invoker below reaches this one reflection call and leaves its type
        /// parameters unused, whereas Unity's typed invokers call the method through a delegate of
        /// matching type. In this stub a null args array becomes one null argument, arguments
        /// beyond the method's parameter count are dropped, and missing ones are passed as
        /// Type.Missing, which MethodInfo.Invoke accepts only for parameters that have default
        /// values.
        /// </summary>
        public object Invoke(object target, params object[] args)
        {
            var given = args ?? new object[] { null };
            var all = new object[_method.GetParameters().Length];
            for (var i = 0; i < all.Length; i++) all[i] = i < given.Length ? given[i] : Type.Missing;
            return _method.Invoke(_method.IsStatic ? null : target, all);
        }
    }

    public class ReflectionInvoker : InvokerBase
    {
        public ReflectionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticActionInvoker<TParam0> : InvokerBase
    {
        public StaticActionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticActionInvoker<TParam0, TParam1> : InvokerBase
    {
        public StaticActionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticFunctionInvoker<TParam0, TResult> : InvokerBase
    {
        public StaticFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticFunctionInvoker<TParam0, TParam1, TResult> : InvokerBase
    {
        public StaticFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticFunctionInvoker<TParam0, TParam1, TParam2, TResult> : InvokerBase
    {
        public StaticFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class StaticFunctionInvoker<TParam0, TParam1, TParam2, TParam3, TResult> : InvokerBase
    {
        public StaticFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class InstanceActionInvoker<TTarget> : InvokerBase
    {
        public InstanceActionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class InstanceActionInvoker<TTarget, TParam0> : InvokerBase
    {
        public InstanceActionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class InstanceActionInvoker<TTarget, TParam0, TParam1, TParam2, TParam3> : InvokerBase
    {
        public InstanceActionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class InstanceFunctionInvoker<TTarget, TResult> : InvokerBase
    {
        public InstanceFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class InstanceFunctionInvoker<TTarget, TParam0, TResult> : InvokerBase
    {
        public InstanceFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    public class InstanceFunctionInvoker<TTarget, TParam0, TParam1, TResult> : InvokerBase
    {
        public InstanceFunctionInvoker(MethodInfo methodInfo) : base(methodInfo) { }
    }

    /// <summary>Reads and writes a field by reflection.</summary>
    public class ReflectionFieldAccessor
    {
        private readonly FieldInfo _field;

        public ReflectionFieldAccessor(FieldInfo fieldInfo) { _field = fieldInfo; }

        public object GetValue(object target) => _field.GetValue(_field.IsStatic ? null : target);
        public void SetValue(object target, object value) => _field.SetValue(_field.IsStatic ? null : target, value);
    }

    public class InstanceFieldAccessor<TTarget, TField> : ReflectionFieldAccessor
    {
        public InstanceFieldAccessor(FieldInfo fieldInfo) : base(fieldInfo) { }
    }

    public class StaticFieldAccessor<TField> : ReflectionFieldAccessor
    {
        public StaticFieldAccessor(FieldInfo fieldInfo) : base(fieldInfo) { }
    }

    /// <summary>Reads and writes a property by reflection.</summary>
    public class ReflectionPropertyAccessor
    {
        private readonly PropertyInfo _property;

        public ReflectionPropertyAccessor(PropertyInfo propertyInfo) { _property = propertyInfo; }

        private bool isStatic => (_property.GetMethod ?? _property.SetMethod).IsStatic;

        public object GetValue(object target) => _property.GetValue(isStatic ? null : target);
        public void SetValue(object target, object value) => _property.SetValue(isStatic ? null : target, value);
    }

    public class InstancePropertyAccessor<TTarget, TProperty> : ReflectionPropertyAccessor
    {
        public InstancePropertyAccessor(PropertyInfo propertyInfo) : base(propertyInfo) { }
    }

    public class StaticPropertyAccessor<TProperty> : ReflectionPropertyAccessor
    {
        public StaticPropertyAccessor(PropertyInfo propertyInfo) : base(propertyInfo) { }
    }
}
