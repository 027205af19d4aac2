/*
 * Describes a named set of unit IDs, with a source kind, a display colour and an icon. Colour and
 * icon are chosen either from custom values or from the shared UnitManagementPreferences lists,
 * and DEFAULT sets always use the preference defaults unless a custom colour applies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class CustomUnitSetData : LocalDataBase
    {
        public enum EnumSetSource { 
            DEFAULT,//默认
            BUILD_IN,//内置
            DOWNLOAD, //下载
            CUSTOM, //自定义
            EDITOR, //编辑器内
        }

        public static readonly string _DefaultSetKey = "Default";
        /// <summary>
        /// Not serialized, so it is not kept when the set is saved.
        /// </summary>
        [NonSerialized]
        public bool SetHidden = false;

        [HideInInspector]
        public EnumSetSource SetSource;

        [HideInInspector]
        public string SetID;

        [HideInInspector]
        public int ColorID = 0;

        [Header("图标颜色")]
        public Color CustomColor;
        /// <summary>
        /// A negative ColorID returns CustomColor for any source; otherwise DEFAULT sets use the
        /// default colour and other sets index the preference list with clamping, so ColorID 7 with
        /// four colours picks index 3.
        /// </summary>
        public Color SetColor {
            get
            {
                if (ColorID < 0)
                {
                    return CustomColor;
                }
                else
                {
                    var pref = MapEditPreferencesBase<UnitManagementPreferences>.DefaultPreference;
                    if (SetSource == EnumSetSource.DEFAULT)
                    {
                        return pref.DefaultIconColor;
                    }
                    else
                    {
                        var l = pref.ListSetIconColors;
                        var idx = Mathf.Clamp(ColorID, 0, l.Count - 1);
                        return l[idx];
                    }
                }
            }
        }

        [HideInInspector]
        public int IconID = 0;

        [Header("集合图标")]
        public Sprite CustomIcon;
        /// <summary>
        /// Unlike SetColor, a negative IconID uses CustomIcon only when one is assigned; otherwise
        /// it falls through, and for a non-DEFAULT set the clamp turns -1 into index 0.
        /// </summary>
        public Sprite SetIcon {
            get
            {
                if (IconID < 0 && CustomIcon != null)
                {
                    return CustomIcon;
                }
                var pref = MapEditPreferencesBase<UnitManagementPreferences>.DefaultPreference;
                if (SetSource == EnumSetSource.DEFAULT)
                {
                    return pref.DefaultIconSprite;
                }
                var l = pref.ListSetIconSprites;
                var idx = Mathf.Clamp(IconID, 0, l.Count - 1);
                return l[idx];
                
            }
        }

        [Header("集合名")]
        public string SetName;

        [Header("集合描述")]
        [TextArea]
        public string SetDescription;

        [HideInInspector]
        public List<string> ListUnitID;

        /// <summary>
        /// Declared with new, so it hides the inherited field: code that holds this object as a
        /// LocalDataBase reads and writes the base field, not this one.
        /// </summary>
        [NonSerialized]
        public new FileInfo LocalFileInfo;

        /// <summary>
        /// The parameterless constructor gives the Default key and DEFAULT source, like
        /// GetDefaultData, but with different name text.
        /// </summary>
        public CustomUnitSetData()
        {
            SetID = CustomUnitSetData._DefaultSetKey;
            SetSource = EnumSetSource.DEFAULT;
            SetName = "Default_Set_Name";
            SetDescription = "";
            ListUnitID = new List<string>();
        }

        public CustomUnitSetData(string setID, string setName, string setDescription, EnumSetSource source = EnumSetSource.CUSTOM)
        {
            SetID = setID;
            SetSource = source;
            SetName = setName;
            SetDescription = setDescription;
            ListUnitID = new List<string>();
        }

        /// <summary>
        /// The stored name and description are used as lookup keys and replaced by the localized
        /// text. If a lookup throws, the error is logged and any field already replaced stays
        /// replaced.
        /// </summary>
        public void SetDataLocalize()
        {
            try
            {
                SetName = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", SetName);
                SetDescription = LocalizeUtil.GetLocalized("Data_Name", LocalizeUtil.Suffix, "KeyText", SetDescription);
            }
            catch
            {
                Debug.LogError("Set Localize Error!");
            }
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the ID list is rebuilt so that adding or removing IDs on
        /// the copy leaves the original untouched.
        /// </summary>
        public CustomUnitSetData Duplicate()
        {
            var result = MemberwiseClone() as CustomUnitSetData;
            result.ListUnitID = new List<string>();
            result.ListUnitID.AddRange(ListUnitID);
            result.CustomIcon = CustomIcon;
            return result;
        }

        public static CustomUnitSetData GetDefaultData()
        {
            return new CustomUnitSetData(_DefaultSetKey, "Default_Unset_Name", "Default_Unset_Description", EnumSetSource.DEFAULT);
        }

    }
}
