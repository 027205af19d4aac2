/*
 * Runs one live copy of a saved process. The instantiator builds a disabled template; each firing
 * clones it, Init gives the clone its own duplicated locals and copies unit variables from the
 * template, and OnUnitStart rebinds unit references to those locals before invoking the entry
 * trigger. OnUnitComplete destroys the clone together with its units.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class LogicUnitBootLoader : MonoBehaviour
    {
        /// <summary>
        /// Records which unit parameter is bound to which local by name, so a clone can rebind it
        /// to its own locals.
        /// </summary>
        [System.Serializable]
        public class LocalParamReferenceItem
        {
            public string LocalParamName;
            public MapEditLogicUnit TargetUnit;
            public string UnitParamName;

            public LocalParamReferenceItem() { }

            public LocalParamReferenceItem(string paramName, MapEditLogicUnit target, string unitParamName)
            {
                LocalParamName = paramName;
                TargetUnit = target;
                UnitParamName = unitParamName;
            }
        }

        public BoltFunctionTrigger InitTrigger;
        public List<MapEditLogicUnit> ListUnits;
        public List<MapEditParamUnit> ListLocalParams;
        public List<LocalParamReferenceItem> ListParamReference;

        public void SetInitUnit(MapEditLogicUnit unit)
        {
            if (unit == null) return;
            InitTrigger = unit.GetComponent<BoltFunctionTrigger>();
        }

        public void OnUnitComplete()
        {
            GameObject.Destroy(gameObject);
        }

        public void OnUnitStart()
        {
            var stack = new LogicUnitInvokeStack(this);
            // Rebinding must precede the invoke, or units would still read the template's locals.
            SetUnitReference();
            if (InitTrigger != null)
            {
                InitTrigger.Invoke(stack);
            }
        }

        public void SetUnitReference()
        {
            // Entries whose local name matches nothing are skipped, keeping the unit's earlier
            // binding.
            foreach (var item in ListParamReference)
            {
                var local = ListLocalParams.Find(i => i.ParamName == item.LocalParamName);
                if (local != null)
                {
                    item.TargetUnit.SetParamReference(item.UnitParamName, local);
                }
            }
        }

        /// <summary>
        /// 複製一個 Local Param 列表、初始化的單位以及所有的 Unit Port SaveData。
        /// Local Param 必須複製，避免兩個實體會互相影響。
        /// 藍圖構造不需要複製（但視情況可能需要），因為改動不會影響到其他的藍圖實體。
        /// </summary>
        /// <param name="original"></param>
        public void Init(LogicUnitBootLoader original)
        {
            // create local params
            ListLocalParams = new List<MapEditParamUnit>();
            foreach (var item in original.ListLocalParams)
            {
                ListLocalParams.Add(item.Duplicate());
            }

            // Units are paired by index, so the clone's list must match the original's order and
            // count.
            for (int i = 0; i < ListUnits.Count; i++)
            {
                ListUnits[i].CopyVariablesFrom(original.ListUnits[i]);
            }
        }
    }
}
