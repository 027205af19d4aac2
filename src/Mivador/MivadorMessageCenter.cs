/*
 * Routes string-keyed messages with two object arguments to receivers held as one multicast
 * delegate per key. Receivers come either from explicit delegates or from scanning an object's
 * methods for OnMessage attributes and binding each to an (object, object) delegate. UnRegister
 * rebuilds the same delegates and subtracts them. The InitDataAfterInstance hook subscribes a
 * handler that empties the whole table on each scene unload, so receivers that must outlive a
 * scene change need to register again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace Mivador{
    /// <summary>
    /// AllowMultiple false limits each method to one message ID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class OnMessageAttribute : Attribute
    {
        public string MsgID = string.Empty;

        public OnMessageAttribute(string msgID)
        {
            MsgID = msgID;
        }
    }

    public sealed class MessageCenter:Share<MessageCenter>{
        /// <summary>
        /// A key is removed when its last receiver is subtracted, so a key that is present normally
        /// has receivers.
        /// </summary>
        private Dictionary<string,Action<object,object>> _dict = new Dictionary<string,Action<object,object>>();
        private MessageCenter(){
            
        }

        protected override void InitDataAfterInstance()
        {        
            // Clears explicit delegates and attribute-bound receivers, static and instance alike.
            SceneManager.sceneUnloaded+= (scene) => {
                ClearAllMsgReceivers();
            };
        }

        public void SendMessage(string msg,object w = null,object l = null)
        {
            Action<object,object> actions = null;
            // A missing key only logs a warning. Receivers run in subscription order, and an
            // exception from one stops the rest and reaches the caller.
            if(_dict.TryGetValue(msg,out actions) && actions != null)
            {
                actions.Invoke(w,l);
            }else{
                Logging.LogWarning("MessageCenter warning : MESSAGE({0}) has no receiver",msg);    
            }
        }     

        public bool ClearMsgReceiver(string msg)
        {
            var removed = false;
            // Drops every receiver of the message at once. Returns false for a null, empty or
            // unknown ID.
            if(!string.IsNullOrEmpty(msg) && _dict.ContainsKey(msg))
            {
                _dict.Remove(msg);
                removed = true;
            }
            return removed;
        }  

        public void ClearAllMsgReceivers()
        {
            _dict.Clear();
        }

        public void Register(object obj,bool alreadyRegisterCheck = true)
        {
            if(obj==null)
                return;
            var theType = obj.GetType();
            // FlattenHierarchy adds public and protected static methods of base types. Private
            // methods declared on base classes are not returned for the derived type.
            var methods = (from m in theType.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                        select new{
                            Method = m,
                            Attributes = m.GetCustomAttributes<OnMessageAttribute>(true)
                        }).Where(m => m.Attributes.Any());
            foreach(var m in methods)
            {
                var method = m.Method;
                foreach(var a in m.Attributes)
                {
                    try
                    {
                        var msgID = a.MsgID;
                        if(method.IsStatic)
                        {
                            // CreateDelegate throws if the method's signature is not void (object,
                            // object). The catch logs the expected prototype, and the scan moves
                            // on to the next method.
                            _AddReceiver(msgID,Delegate.CreateDelegate(typeof(Action<object,object>), method) as Action<object,object>,alreadyRegisterCheck);

                        }else{
                            _AddReceiver(msgID,Delegate.CreateDelegate(typeof(Action<object,object>),obj, method) as Action<object,object>,alreadyRegisterCheck);
                            
                        }                        
                        // Only the first attribute is bound, which with AllowMultiple false is the
                        // only one.
                        break;
                    }
                    catch(Exception e)
                    {
                        Logging.LogError("MessageCenter raises an exception when registering [{0}::{1}] because that [{2}]\n The correct prototype is [void {1}(object w, object l)] ",
                                         theType.FullName,
                                         method.Name,
                                         e.Message);
                        break;                       
                    }                                                                
                }                
            }
        }

        /// <summary>
        /// Unlike Register, this lookup omits FlattenHierarchy, so inherited static methods are not
        /// visited here.
        /// </summary>
        public void UnRegister(object obj,bool removeStaticReceiver = false)
        {
            if(obj==null)
                return;
            var theType = obj.GetType();
            var methods = theType.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            foreach (var method in methods)
            {
                var attributes = method.GetCustomAttributes(typeof(OnMessageAttribute), true);
                for (int i = 0; i < attributes.Length; i++)
                {
                    var a = attributes[i] as OnMessageAttribute;
                    try
                    {
                        if(method.IsStatic)
                        {
                            // Static receivers are shared by every instance of the type, so they
                            // stay registered unless the caller asks for their removal.
                            if(removeStaticReceiver)
                                _RemoveReceiver(a.MsgID, Delegate.CreateDelegate(typeof(Action<object,object>),method) as Action<object,object>);
                        }else{
                            // Delegates bound to the same target and method compare equal, so this
                            // newly built delegate removes the one Register stored.
                            _RemoveReceiver(a.MsgID, Delegate.CreateDelegate(typeof(Action<object,object>), obj, method) as Action<object,object>);
                        }
                    }catch(Exception e)
                    {
                        Logging.LogError("MessageCenter raises an exception when removing [{0}::{1}] because that [{2}] ",
                                    theType.FullName,
                                    method.Name,
                                    e.Message);
                    }                        
                    break;
                }
            }
        }

        public void Register(string msgID,Action<object,object> theCallBack)
        {
            _AddReceiver(msgID,theCallBack,true);
        }

        public void UnRegister(string msgID,Action<object,object> theCallBack)
        {
            _RemoveReceiver(msgID,theCallBack);
        }

        private void _RemoveReceiver(string msgID, Action<object,object> newReceiver)
        {
            Action<object,object> actions = null;
            if(_dict.TryGetValue(msgID,out actions))
            {
                // Subtraction removes the last matching occurrence. If nothing is left the result
                // is null and the key is dropped.
                actions -= newReceiver;
                if(actions == null)
                {
                    _dict.Remove(msgID);
                }else{
                    _dict[msgID] = actions;
                }
            }
        }

        private void _AddReceiver(string msgID, Action<object,object> newReceiver,bool alreadyRegisterCheck = true)
        {
            Action<object,object> actions = null;
            if(_dict.TryGetValue(msgID,out actions))
            {
                // Static receivers are always checked for duplicates, because registering a second
                // instance of the same type would otherwise add the same static method again. For
                // instance methods the caller can skip the check by passing false.
                if(alreadyRegisterCheck || newReceiver.Method.IsStatic)
                {
                    // Delegate equality is by target and method, so the set finds an earlier
                    // binding of the same method on the same object.
                    var l = new HashSet<Delegate>(actions.GetInvocationList());
                    if(!l.Contains(newReceiver))
                        actions +=newReceiver;
                }else{
                    actions +=newReceiver;
                }
            }else{
                actions = newReceiver;
            }            
            _dict[msgID] = actions;
        }

    }
}
