/*
 * Builds and wires a model, view and controller around a MonoBehaviour connector. On Awake, Init
 * takes the types from the class's MVCAttribute. For any type left unset there, it uses the class
 * name with Model, View or Controller appended. It then creates each object, reusing or adding
 * components for MonoBehaviour types. InitMVCVariables fills fields marked with MVCMemberAttribute
 * across the three objects, registers them with the shared MessageCenter and calls OnMVCReady on
 * those implementing IMVCCallback. Awake does not call it; the static InstantiateMVC helpers do.
 * Destroying the connector unregisters the three objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Mivador
{
    public class MVCConnector : MonoBehaviour
    {
        protected object _model;

        protected object _view;

        protected object _controller;

        protected Dictionary<Type, Dictionary<int, MethodInfo>> _dictMsg = new Dictionary<Type, Dictionary<int, MethodInfo>>();

        protected void Awake()
        {
            // Init runs before OnMVCAwake, so subclass overrides already see the created objects.
            Init();
            OnMVCAwake();
        }

        protected void OnDestroy()
        {
            // Unregisters the same three objects, in the same order, that OnRegisterMsgCenter
            // registers.
            OnUnRegisterMsgCenter();
        }

        protected void Init()
        {
            Type viewType = null;
            Type controllerType = null;
            Type modelType = null;
            Type selfType = GetType();
            // Only an MVCAttribute declared directly on the concrete type is read; one on a base
            // class is ignored.
            object[] customAttributes = selfType.GetCustomAttributes(typeof(MVCAttribute), inherit: false);
            if (customAttributes != null && customAttributes.Length != 0)
            {
                MVCAttribute mvcAttribute = customAttributes[0] as MVCAttribute;
                viewType = mvcAttribute.ViewClassType;
                controllerType = mvcAttribute.ControllerClassType;
                modelType = mvcAttribute.ModelClassType;
            }
            // A bare MVCConnector has no class name to derive from, so creation is left to the
            // static InstantiateMVC helpers, which set the fields themselves.
            if (selfType != typeof(MVCConnector))
            {
                // Appending the assembly name lets Type.GetType look in the connector's own
                // assembly.
                InstantiateMVC(GetBaseClassName(selfType), viewType, controllerType, modelType, selfType.Assembly?.FullName);
            }
        }

        /// <summary>
        /// Returns the namespace-qualified name with one trailing role suffix removed. For example,
        /// Game.ShopConnector becomes Game.Shop.
        /// </summary>
        protected string GetBaseClassName(Type type)
        {
            string name = type.Name;
            string fullName = type.FullName;
            string prefix = string.Empty;
            string result = string.Empty;
            if (name != fullName)
            {
                prefix = fullName.Substring(0, fullName.Length - name.Length);
            }
            result = prefix + name;
            // At most one suffix is removed, checked in this order, so a name like ViewController
            // loses only Controller.
            string[] suffixes = new string[4] { "Connector", "Model", "View", "Controller" };
            foreach (string suffix in suffixes)
            {
                if (name.EndsWith(suffix))
                {
                    result = prefix + name.Substring(0, name.Length - suffix.Length);
                    break;
                }
            }
            return result;
        }

        protected object InstantiateType(Type type)
        {
            object instance = null;
            if (type == null)
            {
                return null;
            }
            // MonoBehaviour types become components on the connector's game object, reusing one
            // that is already there so a view beside the connector is not duplicated. Other types
            // need a public parameterless constructor.
            if (type.IsSubclassOf(typeof(MonoBehaviour)))
            {
                instance = base.gameObject.GetComponent(type);
                instance = instance ?? base.gameObject.AddComponent(type);
            }
            else
            {
                instance = Activator.CreateInstance(type);
            }
            return instance;
        }

        protected void InstantiateMVC(string baseClassName, Type typeView = null, Type typeController = null, Type typeModel = null, string assemblyName = "")
        {
            // Fields already set are kept, so objects passed to the static helpers win. Each
            // missing object comes from the explicit type or, failing that, from the name BaseName
            // plus Model, View or Controller. It stays null when no such type resolves.
            string assemblySuffix = (string.IsNullOrEmpty(assemblyName) ? "" : ("," + assemblyName));
            _model = _model ?? InstantiateType(typeModel ?? Type.GetType(baseClassName + "Model" + assemblySuffix));
            _view = _view ?? InstantiateType(typeView ?? Type.GetType(baseClassName + "View" + assemblySuffix));
            _controller = _controller ?? InstantiateType(typeController ?? Type.GetType(baseClassName + "Controller" + assemblySuffix));
        }

        protected void InitMVCVariables()
        {
            // Objects are indexed by exact runtime type. If two share a type, the later one in
            // model, view, controller order wins.
            object[] members = new object[3] { _model, _view, _controller };
            Dictionary<Type, object> dictionary = new Dictionary<Type, object>();
            for (int i = 0; i < members.Length; i++)
            {
                if (members[i] != null)
                {
                    dictionary[members[i].GetType()] = members[i];
                }
            }
            for (int i = 0; i < members.Length; i++)
            {
                object obj = members[i];
                if (obj == null)
                {
                    continue;
                }
                // Static and non-public fields are included. A static field is set on its type and
                // so is shared by every instance.
                FieldInfo[] fields = obj.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                foreach (FieldInfo fieldInfo in fields)
                {
                    object[] customAttributes = fieldInfo.GetCustomAttributes(typeof(MVCMemberAttribute), inherit: true);
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        continue;
                    }
                    switch ((customAttributes[0] as MVCMemberAttribute).member)
                    {
                    case MVCMemberEnum.AUTO:
                    {
                        foreach (KeyValuePair<Type, object> item in dictionary)
                        {
                            // An AUTO field takes the first object whose type equals the field
                            // type, derives from it, or implements it when the field is an
                            // interface. Dictionary order decides among several matches, and no
                            // match leaves the field unchanged.
                            if ((fieldInfo.FieldType.IsInterface && fieldInfo.FieldType.IsAssignableFrom(item.Key)) || item.Key == fieldInfo.FieldType || item.Key.IsSubclassOf(fieldInfo.FieldType))
                            {
                                fieldInfo.SetValue(obj, item.Value);
                                break;
                            }
                        }
                        break;
                    }
                    case MVCMemberEnum.MODEL:
                        fieldInfo.SetValue(obj, _model);
                        break;
                    case MVCMemberEnum.VIEW:
                        fieldInfo.SetValue(obj, _view);
                        break;
                    case MVCMemberEnum.CONTROLLER:
                        fieldInfo.SetValue(obj, _controller);
                        break;
                    }
                }
            }
            // Fields are filled before registration and OnMVCReady, so handlers and callbacks can
            // already use them.
            OnRegisterMsgCenter();
            OnInterfaceMethods();
        }

        /// <summary>
        /// The given view is stored and also passed as the view type, so only a model and
        /// controller are created when not supplied. They are found by the view's name minus its
        /// suffix: a ShopView looks for ShopModel and ShopController.
        /// </summary>
        public static void InstantiateMVC(MonoBehaviour view, object model = null, object controller = null)
        {
            MVCConnector connector = view.gameObject.AddComponent<MVCConnector>();
            connector._model = model;
            connector._view = view;
            connector._controller = controller;
            connector.InstantiateMVC(connector.GetBaseClassName(view.GetType()), view.GetType(), null, null, view.GetType()?.Assembly?.FullName);
            connector.InitMVCVariables();
        }

        public static void InstantiateMVC<T>(MonoBehaviour view, object model = null, object controller = null) where T : MVCConnector
        {
            // AddComponent runs the subclass's Awake, whose Init may already fill the three fields
            // from T's attribute or name. The assignments below then replace them.
            MVCConnector connector = view.gameObject.AddComponent<T>();
            connector._model = model;
            connector._view = view;
            connector._controller = controller;
            connector.InstantiateMVC(connector.GetBaseClassName(view.GetType()), view.GetType(), null, null, view.GetType()?.Assembly?.FullName);
            connector.InitMVCVariables();
        }

        public static void SendMessage(object obj, object w, object l)
        {
        }

        protected void OnInterfaceMethods()
        {
            // Callbacks run in model, controller, view order.
            _OnInterfaceMethods(_model);
            _OnInterfaceMethods(_controller);
            _OnInterfaceMethods(_view);
        }

        private void _OnInterfaceMethods(object obj)
        {
            IMVCCallback callback = obj as IMVCCallback;
            if (callback != null)
            {
                callback.OnMVCReady();
            }
        }

        protected virtual void OnMVCAwake()
        {
        }

        /// <summary>
        /// Virtual so subclasses can register differently. The base version registers in model,
        /// controller, view order.
        /// </summary>
        protected virtual void OnRegisterMsgCenter()
        {
            Share<MessageCenter>.shared.Register(_model);
            Share<MessageCenter>.shared.Register(_controller);
            Share<MessageCenter>.shared.Register(_view);
        }

        protected virtual void OnUnRegisterMsgCenter()
        {
            Share<MessageCenter>.shared.UnRegister(_model);
            Share<MessageCenter>.shared.UnRegister(_controller);
            Share<MessageCenter>.shared.UnRegister(_view);
        }
    }
}
