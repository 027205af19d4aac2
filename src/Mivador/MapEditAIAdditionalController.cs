/*
 * Gives visual-scripting graphs one component through which to drive a unit's two state machines,
 * one for navigation and one for abilities. Each method picks the machine from the enum argument
 * and forwards the call. MapEditAIInitializer fills both fields when it instantiates this
 * component from a Resources prefab. When the chosen machine is not assigned, the methods return
 * false, an empty string or null instead of throwing.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// IncludeInSettings makes the type available to Unity Visual Scripting, so graphs can call
    /// these methods.
    /// </summary>
    [IncludeInSettings(true)]
    public class MapEditAIAdditionalController : MonoBehaviour
    {
        [Serializable]
        public enum EnumFSMType
        {
            Navi = 0,
            Ability
        }

        public MapEditAIFSM NaviFSM;
        public MapEditAIFSM AbilityFSM;

        /// <summary>
        /// Returns false when the machine is unassigned. It also returns false whenever
        /// MapEditAIFSM.SwitchToState refuses, for example during its cooldown after a previous
        /// switch.
        /// </summary>
        public bool SwitchFSMState(string stateName, EnumFSMType FSM)
        {
            bool ret = false;
            switch (FSM)
            {
                case EnumFSMType.Navi:
                    if (NaviFSM != null)
                    {
                        ret = NaviFSM.SwitchToState(stateName);
                    }
                    break;
                case EnumFSMType.Ability:
                    if (AbilityFSM != null)
                    {
                        ret = AbilityFSM.SwitchToState(stateName);
                    }
                    break;
            }
            return ret;
        }

        public string GetCurrentStateName(EnumFSMType FSM)
        {
            // An empty string means there is no machine or no current state.
            string ret = "";
            switch (FSM)
            {
                case EnumFSMType.Navi:
                    if (NaviFSM != null)
                    {
                        ret = NaviFSM.CurrentStateName();
                    }
                    break;
                case EnumFSMType.Ability:
                    if (AbilityFSM != null)
                    {
                        ret = AbilityFSM.CurrentStateName();
                    }
                    break;
            }
            return ret;
        }

        public GameObject GetCurrentState(EnumFSMType FSM)
        {
            GameObject ret = null;
            switch (FSM)
            {
                case EnumFSMType.Navi:
                    if (NaviFSM != null)
                    {
                        ret = NaviFSM.CurrentState();
                    }
                    break;
                case EnumFSMType.Ability:
                    if (AbilityFSM != null)
                    {
                        ret = AbilityFSM.CurrentState();
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Looks the key up directly in the machine's state cache without applying its name
        /// aliases, so a saved set ID resolves only through SwitchFSMState.
        /// </summary>
        public GameObject GetState(EnumFSMType FSM, string key)
        {
            GameObject ret = null;
            switch (FSM)
            {
                case EnumFSMType.Navi:
                    if (NaviFSM != null)
                    {
                        ret = NaviFSM.GetState(key);
                    }
                    break;
                case EnumFSMType.Ability:
                    if (AbilityFSM != null)
                    {
                        ret = AbilityFSM.GetState(key);
                    }
                    break;
            }
            return ret;
        }
    }
}
