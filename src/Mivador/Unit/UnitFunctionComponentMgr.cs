/*
 * Name-keyed registry of one unit's function components. Registering stores the component and
 * forces its initial activation state; removing sets the entry to null, which deletes it. Null or
 * empty names are ignored on writes, and lookups with them return null, so
 * SetFunctionComponentActive on an unknown name does nothing.
 */
using System.Collections.Generic;

namespace Mivador.Unit
{
    public class UnitFunctionComponentMgr
    {
        Dictionary<string, IUnitFunctionComponent> _dictUnitFunctionComponent = new Dictionary<string, IUnitFunctionComponent>();

        public void RegisterFunctionComponent(string name, IUnitFunctionComponent func, bool initActive = true)
        {
            // Registering again under an existing name replaces the earlier component without
            // deactivating it.
            this[name] = func;
            this.SetFunctionComponentActive(name, initActive, true);
        }

        public void RemoveFunctionComponent(string name)
        {
            this[name] = null;
        }

        public void RemoveFunctionComponent(IUnitFunctionComponent func)
        {
            string name = null;
            // Linear reverse lookup; when a component is registered under several names, only the
            // first one enumerated is removed.
            foreach(var p in _dictUnitFunctionComponent)
            {
                if(p.Value==func)
                {
                    name = p.Key;
                    break;
                }
            }

            if(string.IsNullOrEmpty(name) == false)
            {
                this[name] = null;
            }
        }

        public void SetFunctionComponentActive(string name, bool active,bool forceSetValue=false)
        {
            var f = this[name];
            if (f != null)
            {
                f.FuncActive.Activate(active, forceSetValue);
            }
        }

        public IUnitFunctionComponent this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name) == false && _dictUnitFunctionComponent.ContainsKey(name))
                    return _dictUnitFunctionComponent[name];
                else
                    return null;
            }

            set
            {
                if (string.IsNullOrEmpty(name))
                    return;

                // Assigning null removes the key instead of storing null, so the getter's null
                // always means not registered.
                if(value == null)
                {
                    _dictUnitFunctionComponent.Remove(name);
                }
                else
                {
                    _dictUnitFunctionComponent[name] = value;
                }
            }
        }
    }
}
