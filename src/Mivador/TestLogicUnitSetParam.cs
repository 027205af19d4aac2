/*
 * Stores inspector settings naming a logic unit parameter, its type, a value text or reference
 * choice, and a boot loader; it has no behavior of its own.
 */
using UnityEngine;

#pragma warning disable CS0168
#pragma warning disable CS0169
#pragma warning disable CS0649
#pragma warning restore CS0108
#pragma warning restore CS1570

namespace Mivador
{
    public class TestLogicUnitSetParam : MonoBehaviour
    {
        public MapEditLogicUnit TargetUnit;
        public string TargetParam;

        public bool SetReference;
        public EnumParamType ParamType;
        public string ParamValue;

        public LogicUnitBootLoader TargetBootLoader;
        public string TargetReference;


    }
}
