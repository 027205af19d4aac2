/*
 * Saves and restores a gate's health as an addition property. GetAdditions writes the gate's
 * current HP under the HEALTH key, and LoadFromAddition finds that key and writes its value back
 * to the gate's IUnitHealth.
 */
using System.Collections.Generic;
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class WFCAdditionProcessor_Gate : MonoBehaviour, IAdditionDataImporter
    {
        public static string KEY_HEALTH = "HEALTH";
        public TroopUnitBuildingGate TargetGate;
        
        public int DefaultHealth = 20000;

        void Awake()
        {
            if (TargetGate == null)
            {
                // When no gate is assigned, this takes the first TroopUnitBuildingGate found on
                // this object or its children.
                TargetGate = GetComponentInChildren<TroopUnitBuildingGate>();
            }
        }
        
        public List<AdditionPropertyItem> GetAdditions()
        {
            if (TargetGate == null)
            {
                // Runs the lookup directly, so the gate is found even when this is called before
                // Awake.
                Awake();
            }

            List<AdditionPropertyItem> ret = new List<AdditionPropertyItem>();
            if (TargetGate != null)
            {
                var healthInfo = TargetGate.GetComponent<IUnitHealth>();
                var ai = new AdditionPropertyItem(KEY_HEALTH, AdditionPropertyItem.EnumPropertyType.Int);
                ai.PropertyTitle = "Health";
                // DefaultHealth is stored first and is replaced by the live HP when the gate has
                // an IUnitHealth component; with no gate, the list stays empty.
                ai.SetInt(DefaultHealth);
                if (healthInfo != null)
                {
                    ai.SetInt(healthInfo.HP);
                }

                ret.Add(ai);
            }

            return ret;
        }

        public void LoadFromAddition(AdditionSaveData data)
        {
            if (TargetGate == null)
            {
                Awake();
            }

            if (data != null && TargetGate != null)
            {
                // Only the first property with the HEALTH key is used.
                var health = data.ListAdditionPeoperties.Find((i) => { return i.PropertyKey == KEY_HEALTH; });
                if (health != null)
                {
                    var healthInfo = TargetGate.GetComponent<IUnitHealth>();
                    if (healthInfo != null)
                    {
                        healthInfo.HP = health.GetInt();
                    }
                }
            }
        }
    }
}
