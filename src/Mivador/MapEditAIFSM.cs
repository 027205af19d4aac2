/*
 * Runs a simple finite-state machine in which each state is a GameObject and only the current
 * state's object is kept active. States come from the inspector list, from same-named child
 * objects or from Register at runtime, and all end up in one name-keyed cache. InitCache also
 * hands units under those states a back-reference to this machine and the state's name.
 * SwitchToState resolves the requested name through an optional alias table, then toggles
 * activation. A 0.2-second cooldown rejects further switches until it expires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditAIFSM : MonoBehaviour
    {
        [Serializable]
        public class StateItem
        {
            public string StateName;
            public GameObject StateTarget;
        }

        public List<StateItem> ListAIStates;
        /// <summary>
        /// When true, InitCache turns each direct child into a state named after it, attaching the
        /// child to an inspector entry of the same name if one exists.
        /// </summary>
        public bool AutoAssignTarget = true;

        /// <summary>
        /// Non-null while the switch cooldown runs; SwitchToState refuses every request during that
        /// time.
        /// </summary>
        private Coroutine CoCD;
        private StateItem _currentState;

        [SerializeField]
        [HideInInspector]
        SerializationDictionary<string, StateItem> _dictCache = new SerializationDictionary<string, StateItem>();
        [SerializeField]
        [HideInInspector]
        SerializationDictionary<string, string> _dictMapping = new SerializationDictionary<string, string>();
        [SerializeField]
        [HideInInspector]
        bool _cacheInit = false;

        void Awake()
        {
            InitCache();
        }

        void OnDisable()
        {
            // Clears the cooldown handle, so a cooldown coroutine stopped while the object is
            // inactive cannot leave the machine refusing every later switch.
            CoCD = null;
        }

        public void InitCache()
        {
            // Runs only once; later calls, including the one from GetAllStates, return at once, so
            // states added afterwards arrive only through Register.
            if(_cacheInit)
            {
                return;
            }
            if(_dictCache == null)
            {
                _dictCache = new SerializationDictionary<string,StateItem>();
            }
            // Child discovery runs only when an inspector list exists; with a null list, only
            // states already in the cache are processed.
            if(ListAIStates != null)
            {
                foreach(var item in ListAIStates)
                {
                    _dictCache.Dict[item.StateName] = item;
                }
                if(AutoAssignTarget)
                {
                    int childCount = transform.childCount;
                    for(int i = 0; i < childCount; i++)
                    {
                        var child = transform.GetChild(i);
                        StateItem state;
                        if(!_dictCache.Dict.TryGetValue(child.name, out state))
                        {
                            state = new StateItem()
                            {
                                StateName = child.name,
                            };
                        }
                        state.StateTarget = child.gameObject;
                        _dictCache.Dict[state.StateName] = state;
                    }
                }
            }
            // Units under each state get this FSM and the state name only where those are unset,
            // so values assigned earlier survive. States added later by Register are not visited
            // here.
            foreach(var item in _dictCache.Dict.Values)
            {
                var units = item.StateTarget.GetComponentsInChildren<MapEditAIUnit>(true);
                foreach(var unit in units)
                {
                    if(unit.FSM == null)
                    {
                        unit.FSM = this;
                    }
                    if(string.IsNullOrEmpty(unit.ThisAI))
                    {
                        unit.ThisAI = item.StateName;
                    }
                }
            }
            _cacheInit = true;
        }

        System.Collections.IEnumerator CoSwitchCoolDown()
        {
            yield return new WaitForSeconds(0.2f);
            CoCD = null;
        }
        
        public bool SwitchToState(string targetState)
        {
            if(CoCD != null)
            {
                return false;
            }
            string mappingName;
            if(_dictMapping != null && _dictMapping.Dict.TryGetValue(targetState, out mappingName))
            {
                targetState = mappingName;
            }
            // The cooldown starts before the lookup, so even a switch to an unknown name blocks
            // further switches for 0.2 seconds.
            CoCD = StartCoroutine(CoSwitchCoolDown());
            // With no current state yet, every state is visited so that all but the target are
            // deactivated, which also settles objects that started active.
            if(_currentState == null)
            {
                bool ret = false;
                foreach(var state in _dictCache.Dict.Values)
                {
                    state.StateTarget.SetActive(state.StateName == targetState);
                    if(state.StateName == targetState)
                    {
                        _currentState = state;
                        targetState = "";
                        ret = true;
                    }
                }
                return ret;
            }
            else
            {
                StateItem state;
                // An unknown name returns false and leaves the current state active.
                if(_dictCache.Dict.TryGetValue(targetState, out state))
                {
                    _currentState.StateTarget.SetActive(false);
                    _currentState = state;
                    state.StateTarget.SetActive(true);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Aliases let callers switch by another name, for example a saved set ID mapped to a
        /// generated state name. Empty keys or targets are ignored, and a repeated key replaces the
        /// old target.
        /// </summary>
        public void AddNameMapping(string key, string target)
        {
            if(_dictMapping == null)
            {
                _dictMapping = new SerializationDictionary<string, string>();
            }
            if(string.IsNullOrEmpty(key) || string.IsNullOrEmpty(target))
            {
                return;
            }
            _dictMapping.Dict[key] = target;
        }

        public bool SwitchToInitState()
        {
            if(_dictCache != null)
            {
                // Switches to the first key the cache enumerates and returns that result; an empty
                // cache returns false.
                foreach(var key in _dictCache.Dict.Keys)
                {
                    return SwitchToState(key);
                }
            }
            return false;
        }

        public void Register(GameObject go, string key)
        {
            if(go == null || string.IsNullOrEmpty(key))
            {
                return;
            }
            if(_dictCache == null)
            {
                _dictCache = new SerializationDictionary<string, StateItem>();
            }
            var state = new StateItem()
            {
                StateTarget = go,
                StateName = key,
            };
            _dictCache.Dict[key] = state;
            // The state object is moved under this machine, and any state already registered under
            // the same key is replaced.
            go.transform.SetParent(this.transform);
        }

        public string CurrentStateName()
        {
            if(_currentState != null)
            {
                return _currentState.StateName;
            }
            else
            {
                // Before any switch, the current state is taken to be the first cached state whose
                // object is active.
                if(_dictCache != null)
                {
                    foreach(var kv in _dictCache.Dict)
                    {
                        if(kv.Value.StateTarget.activeSelf)
                        {
                            return kv.Key;
                        }
                    }
                }
            }
            return "";
        }

        public GameObject CurrentState()
        {
            if(_currentState != null)
            {
                return _currentState.StateTarget;
            }
            else
            {
                if(_dictCache != null)
                {
                    foreach(var kv in _dictCache.Dict)
                    {
                        if(kv.Value.StateTarget.activeSelf)
                        {
                            return kv.Value.StateTarget;
                        }
                    }
                }
            }
            return null;
        }

        public GameObject GetState(string key)
        {
            StateItem ret;
            if(_dictCache != null && _dictCache.Dict.TryGetValue(key, out ret))
            {
                return ret.StateTarget;
            }
            return null;
        }

        public List<StateItem> GetAllStates()
        {
            InitCache();
            return new List<StateItem>(_dictCache.Dict.Values);
        }
    }
}
