/*
 * On first access, builds one GameObject and adds to it every MonoBehaviour subclass tagged with
 * MELRAVEXAttribute, searching this class's assembly and also Assembly-CSharp when that is a
 * different assembly. After that, callers use the public methods to add, fetch-or-add, or destroy
 * components on that same object.
 */
using System.Reflection;
using UnityEngine;
using System.Linq;
using System;

namespace Mivador
{
    /// <summary>
    /// Hidden object that survives scene loads and holds every MonoBehaviour marked with MELRAVEX.
    /// </summary>
    public sealed class MRGameObject : Singleton<MRGameObject>
    {
        GameObject Obj;

        private CoroutineUtilComponent Com;

        /// <summary>
        /// Singleton&lt;T&gt; builds the instance by reflecting on a non-public parameterless
        /// constructor, so this constructor must stay private.
        /// </summary>
        private MRGameObject()
        {
        }

        protected override void InitDataAfterInstance()
        {
            if (null == Obj)
            {
                Obj = new GameObject();

                Obj.name = "MR_GameObject";
                // HideAndDontSave keeps the object out of the hierarchy and out of saved scenes,
                // and DontDestroyOnLoad keeps it alive across scene changes.
                Obj.hideFlags = HideFlags.HideAndDontSave;
                GameObject.DontDestroyOnLoad(Obj);
            }

            var asm = this.GetType().Assembly;

            AutoLoadComponentWithMRAttribute(asm);

            var FirstAsm = Assembly.Load("Assembly-CSharp");
            // Comparing FullName keeps the same assembly from being scanned twice when this class
            // is compiled into Assembly-CSharp.
            if (asm.FullName != FirstAsm.FullName)
            {
                AutoLoadComponentWithMRAttribute(FirstAsm);
            }

            // Null unless CoroutineUtilComponent was added by the MELRAVEX scan or earlier.
            Com = Obj.GetComponent<CoroutineUtilComponent>();
        }


        /// <summary>
        /// Adds without checking for an existing component, so repeated calls can stack several
        /// components of one type.
        /// </summary>
        public Component AddComponent(Type Type)
        {
            Component com = Obj.AddComponent(Type);
            return com;
        }

        public T AddComponent<T>() where T : Component
        {
            return AddComponent(typeof(T)) as T;
        }

        public Component AddComponentIfNotExists(Type Type)
        {
            return Obj.AddComponentIfNotExists(Type);
        }

        /// <summary>
        /// Removes only the first matching component, and Destroy takes effect after the current
        /// update rather than at once.
        /// </summary>
        public void DestroyComponent(Type Type)
        {
            Component com = Obj.GetComponent(Type);
            if (null != com)
            {
                GameObject.Destroy(com);
            }
        }

        private void AutoLoadComponentWithMRAttribute(Assembly asm)
        {
            if (null == asm)
            {
                return;
            }

            Type target = typeof(MELRAVEXAttribute);
            Type parent = typeof(MonoBehaviour);

            // 遍历所有类型自动加载MR标记的组件
            foreach (Type type in asm.GetTypes().Where(type => type.GetCustomAttributes(target, false).Length > 0 && type.IsSubclassOf(parent)))
            {
                // 这里要注意的是保留原本的同类型组件，
                // 不然有些时候使用GameObject.AddComponent<Component>()这种方法生成的组件，
                // 在激活了的情况下是Awake了，
                // 结果createComponent又用一个新的组件取代了它的位置，
                // 接着到了FixedUpdate和Update的时候就无响应了
                Obj.AddComponentIfNotExists(type);
            }
        }
    }

    /// <summary>
    /// A class can carry the marker at most once, and subclasses do not receive it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class MELRAVEXAttribute : Attribute
    {
        public MELRAVEXAttribute()
        {

        }
    }
}
