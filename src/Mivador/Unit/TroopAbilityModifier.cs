/*
 * Uses reflection to overwrite fields of an ability object that carry AbilityPropertyAttribute,
 * matching each field's PropertyID against a key. A field is set only when the value's runtime
 * type equals the field type exactly. ModifyProperties applies a whole key-to-value dictionary,
 * ModifyPropertiy applies a single key, and CollectModifiers gathers the IAbilityModifier
 * components on a GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using System.Linq;

namespace Mivador.Unit
{
    public class TroopAbilityModifier : MonoBehaviour
    {
        [Header("编辑后新ability id的后缀")]
        public string ModifierSuffix;

        public static readonly string PROPERTY_INTEGER_CD = "PROPERTY_INTEGER_CD";
        public static readonly string PROPERTY_INTEGER_MAXCOUNT = "PROPERTY_INTEGER_MAXCOUNT";
        public static readonly string PROPERTY_INTEGER_DURATION = "PROPERTY_INTEGER_DURATION";

        public static readonly string PROPERTY_STRING_TITLE = "PROPERTY_STRING_TITLE";
        public static readonly string PROPERTY_STRING_DESCRIPTION = "PROPERTY_STRING_DESCRIPTION";

        public static List<IAbilityModifier> CollectModifiers(GameObject target)
        {
            return new List<IAbilityModifier>(target.GetComponents<IAbilityModifier>());
        }

        /// <summary>
        /// Every tagged field whose ID is in the dictionary is set, while untagged fields and IDs
        /// missing from the dictionary are left unchanged. A value of the wrong type is skipped, so
        /// a boxed 5 (an int) will not set a float field, and a null value throws inside the try
        /// and is logged.
        /// </summary>
        public static void ModifyProperties(object target, Dictionary<string, object> _dictValues)
        {
            Type type = target.GetType();
            List<FieldInfo> listFieldInfo = new List<FieldInfo>(type.GetFields((BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
            foreach (var fi in listFieldInfo)
            {
                Attribute[] attributes = fi.GetCustomAttributes(typeof(AbilityPropertyAttribute)).ToArray();
                foreach (var attr in attributes)
                {
                    AbilityPropertyAttribute apa = attr as AbilityPropertyAttribute;
                    try
                    {
                        if (_dictValues.TryGetValue(apa.PropertyID, out var val) && fi.FieldType == val.GetType())
                        {
                            fi.SetValue(target, val);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.LogError("{0}", ex);
                    }
                    // Only the first attribute of each field is read; AllowMultiple = false means
                    // there is at most one anyway.
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the first field tagged with key whose type matches val's runtime type, then stops,
        /// so other fields with the same ID keep their values. A null val is logged as an error for
        /// each field tagged with key.
        /// </summary>
        public static void ModifyPropertiy(object target, string key, object val)
        {
            Type type = target.GetType();
            List<FieldInfo> listFieldInfo = new List<FieldInfo>(type.GetFields((BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
            bool isChange = false;
            foreach (var fi in listFieldInfo)
            {
                Attribute[] attributes = fi.GetCustomAttributes(typeof(AbilityPropertyAttribute)).ToArray();
                foreach (var attr in attributes)
                {
                    AbilityPropertyAttribute apa = attr as AbilityPropertyAttribute;
                    try
                    {
                        if (apa.PropertyID == key && fi.FieldType == val.GetType())
                        {
                            fi.SetValue(target, val);
                            isChange = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Logging.LogError("{0}", ex);
                    }

                    break;
                }
                if (isChange)
                    break;
            }
        }
    }

    /// <summary>
    /// Allows at most one attribute per field, holding the ID that the modifier methods match keys
    /// against.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class AbilityPropertyAttribute : Attribute
    {
        public string PropertyID = string.Empty;
        public AbilityPropertyAttribute(string propertyID)
        {
            PropertyID = propertyID;
        }
    }
}
