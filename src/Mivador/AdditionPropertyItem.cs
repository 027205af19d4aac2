/*
 * Holds one typed key/value property whose value is kept as a string, so it serializes as plain
 * text in Unity. Each typed getter and setter first checks PropertyType: a mismatched get returns
 * a default (0, false, an empty string or Vector3.zero), and a mismatched set is ignored. This
 * means a property cannot be read or written as another type. GroupID shares the integer storage
 * and the Int accessors.
 */
using System;
using System.Globalization;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class AdditionPropertyItem
    {
        public enum EnumPropertyType
        {
            Int,
            Boolean,
            Float,
            String,
            Vector3,
            GroupID,
        }

        public EnumPropertyType PropertyType;
        public string PropertyKey;
        public string PropertyTitle;

        /// <summary>
        /// Hidden from the Inspector, so it is filled through the typed setters. The Int, Float,
        /// Bool and Vector3 getters parse this text, so reading one of them before any set, or when
        /// the text does not parse, throws.
        /// </summary>
        [HideInInspector]
        public string PropertyValue;

        public AdditionPropertyItem(string key, EnumPropertyType proType)
        {
            PropertyType = proType;
            PropertyKey = key;
        }

        /// <summary>
        /// Copies all four fields, so the new item has the same key, title, type and stored text as
        /// the source.
        /// </summary>
        public AdditionPropertyItem(AdditionPropertyItem src)
        {
            this.PropertyKey = src.PropertyKey;
            this.PropertyTitle = src.PropertyTitle;
            this.PropertyType = src.PropertyType;
            this.PropertyValue = src.PropertyValue;
        }

        public int GetInt()
        {
            if (PropertyType != EnumPropertyType.Int && PropertyType != EnumPropertyType.GroupID)
            {
                return 0;
            }
            // GroupID values take this path too; they are stored as plain decimal text.
            return int.Parse(PropertyValue);
        }

        public int GetGroupID()
        {
            return GetInt();
        }
        public void SetInt(int val)
        {
            if (PropertyType != EnumPropertyType.Int && PropertyType != EnumPropertyType.GroupID)
            {
                return;
            }
            PropertyValue = val.ToString();
        }

        public void SetGroupID(int val)
        {
            SetInt(val);
        }

        public bool GetBool()
        {
            if (PropertyType != EnumPropertyType.Boolean)
            {
                return false;
            }
            return bool.Parse(PropertyValue);
        }

        public void SetBool(bool val)
        {
            if (PropertyType != EnumPropertyType.Boolean)
            {
                return;
            }
            PropertyValue = val.ToString();
        }

        public float GetFloat()
        {
            if (PropertyType != EnumPropertyType.Float)
            {
                return 0;
            }
            return float.Parse(PropertyValue);
        }

        public void SetFloat(float val)
        {
            if (PropertyType != EnumPropertyType.Float)
            {
                return;
            }
            PropertyValue = val.ToString();
    }

        public string GetString()
        {
            if (PropertyType != EnumPropertyType.String)
            {
                return "";
            }
            return PropertyValue;
        }

        public void SetString(string val)
        {
            if (PropertyType != EnumPropertyType.String)
            {
                return;
            }
            PropertyValue = val;
        }

        public Vector3 GetVector3()
        {
            if (PropertyType != EnumPropertyType.Vector3)
            {
                return Vector3.zero;
            }
            // Expects the "x,y,z" form written by SetVector3. For example, "1.5,0,-2" gives (1.5,
            // 0, -2). Parts after the third are ignored, and fewer than three parts throws.
            var splits = PropertyValue.Split(',');
            return new Vector3(float.Parse(splits[0], CultureInfo.InvariantCulture), float.Parse(splits[1], CultureInfo.InvariantCulture), float.Parse(splits[2], CultureInfo.InvariantCulture));
        }

        public void SetVector3(Vector3 val)
        {
            if (PropertyType != EnumPropertyType.Vector3)
            {
                return;
            }
            // Stored as "x,y,z"; components are written with the invariant culture so the
            // decimal separator never collides with the comma delimiter.
            PropertyValue = val.x.ToString(CultureInfo.InvariantCulture) + "," + val.y.ToString(CultureInfo.InvariantCulture) + "," + val.z.ToString(CultureInfo.InvariantCulture);
        }
    }
}
