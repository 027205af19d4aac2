using System;
using System.Collections.Generic;
using Mivador.UI;
using Mivador.Unit;
using static Mivador.Unit.HeroKeys;
using UnityEngine;
using UnityEngine.Serialization;

namespace Mivador
{
    /// <summary>
    /// Editor-side settings for units: icon colours and sprites, portrait and snapshot tweaks per
    /// hero type, body shapes, battle data ranges and starting stats.
    /// </summary>
    [CreateAssetMenu(menuName = "Utilities/Unit Management Preferences", fileName = "UnitManagementPreferences")]
    [DefaultLocationAttribute("Preferences/UnitManagementPreferences")]
    public class UnitManagementPreferences : MapEditPreferencesBase<UnitManagementPreferences>
    {
        #region 编辑器中的数据

        [Header("编辑器数据")] public List<Color> ListSetIconColors;
        public List<Sprite> ListSetIconSprites;

        public Sprite DefaultIconSprite;

        //编辑器的单位肖像预览偏移
        public List<UnitPortraitPreviewConfig> ListPortraitPreviewConfig;

        /// <summary>
        /// Filled by Init from ListPortraitPreviewConfig, keyed by UnitType. Until then it stays
        /// null and lookups search the list instead.
        /// </summary>
        public Dictionary<HeroType, UnitPortraitPreviewConfig> _dictPortraitPreviewConfig;

        //编辑器的单位肖像预览的缩放
        public List<UnitSnapshotConfig> ListSnapshotConfig;
        public Dictionary<HeroType, UnitSnapshotConfig> _dictSnapshotConfig;

        public Color DefaultIconColor = Color.white;

        public List<UnitBodyShapeConfig> ListBodyShape;

        public UnitBattleDataItem BattleDataItem;

        [Serializable]
        public class UnitPropertyConfig
        {
            public HeroType UnitType;

            [Header("攻击力")] public ScrollValueInputSetting AtkConfig;
            [Header("生命")] public ScrollValueInputSetting HPConfig;
            [Header("击倒")] public ScrollValueInputSetting KDConfig;
            [Header("抗击倒")] public ScrollValueInputSetting KDRConfig;
            [Header("速度")] public ScrollValueInputSetting SPDConfig;
            [Header("击杀经验")] public ScrollValueInputSetting KillExpConfig;
            [Header("击杀金币")] public ScrollValueInputSetting KillCoinConfig;
        }

        [Serializable]
        public class UnitPortraitPreviewConfig
        {
            public HeroType UnitType;
            public Vector2 Offset;
            /// <summary>
            /// 1 leaves the portrait preview at its normal size.
            /// </summary>
            public float Scale = 1;
        }

        [Serializable]
        public class UnitSnapshotConfig
        {
            public HeroType UnitType;
            /// <summary>
            /// 1 leaves the snapshot unscaled.
            /// </summary>
            public float Scaler = 1;
        }

        [Serializable]
        public class UnitBattleDataItem
        {
            [Header("雷达范围")] public ScrollValueInputSetting SettingRadarRange;
            [Header("攻击间隔")] public ScrollValueInputSetting SettingAttackInterval;
            [Header("战斗活动范围(逃离距离)")] public ScrollValueInputSetting SettingStalemateDistance;
            [Header("战斗活动速度(对峙/逃离速度)")] public ScrollValueInputSetting SettingStalemateSpeed;
            [Header("敏捷")] public ScrollValueInputSetting SettingAgile;
            [Header("勇猛")] public ScrollValueInputSetting SettingBravery;
            [Header("箭矢速度")] public ScrollValueInputSetting SettingArrowSpeed;
            [Header("箭矢散布")] public ScrollValueInputSetting SettingArrowDistribution;
            [Header("箭矢风阻")] public ScrollValueInputSetting SettingWindage;
            [Header("闪躲时间(逃离时间)")] public ScrollValueInputSetting SettingStalemateDuration;
        }

        [Serializable]
        public class UnitBodyShapeConfig
        {
            public Sprite ShapeIcon;
            public Vector3 IconScale = Vector3.one;
            public Vector3 ShapeScale = Vector3.one;
        }

        #endregion

        #region !!!根据编辑器数据生成的数据!!!

        [Serializable]
        public class BuildInSetConfig
        {
            public string SetName;
            public bool EditorOnly;
        }

        /// <summary>
        /// Editor-only sets in ListBuildInSets must be filtered out before the list is shown in the
        /// editor.
        /// </summary>
        [Header("内置单位集合列表")] public bool HideEditorOnly = false;

        //这套配置是所有的集合,筛选掉editoronly的以后才能在编辑器中显示
        public List<BuildInSetConfig> ListBuildInSets;

        #endregion

        [Header("单位初始数据")]
        public List<UnitPropertyConfig> ListUnitConfig;

        /// <summary>
        /// Starting stats used for a unit type that has no entry in ListUnitConfig.
        /// </summary>
        [Space(20)] public UnitPropertyConfig DefaultConfig;

        public override  void Init()
        {
            base.Init();
            // The dictionaries are rebuilt on every Init. If two entries share a UnitType, the
            // later one wins.
            _dictPortraitPreviewConfig = new Dictionary<HeroType, UnitPortraitPreviewConfig>();
            foreach (var pc in ListPortraitPreviewConfig)
            {
                _dictPortraitPreviewConfig[pc.UnitType] = pc;
            }
            _dictSnapshotConfig = new Dictionary<HeroType, UnitSnapshotConfig>();
            foreach (var pc in ListSnapshotConfig)
            {
                _dictSnapshotConfig[pc.UnitType] = pc;
            }
        }

        /// <summary>
        /// Returns null when the type has no entry. After Init the lookup uses the dictionary (last
        /// duplicate wins). Before Init it scans the list, so the first duplicate wins instead.
        /// </summary>
        public UnitSnapshotConfig GetSnapshotConfig(HeroType unitType)
        {
            UnitSnapshotConfig r = null;
            if(_dictSnapshotConfig!=null)
            { 
                _dictSnapshotConfig.TryGetValue(unitType, out r);
                return r;
            }
            r = ListSnapshotConfig.Find((i) => { return i.UnitType == unitType; });
            return r;
        }

        /// <summary>
        /// Same lookup rules as GetSnapshotConfig: null when the type is missing, dictionary after
        /// Init, list scan before it.
        /// </summary>
        public UnitPortraitPreviewConfig GetPortraitConfig(HeroType unitType)
        {
            UnitPortraitPreviewConfig r = null;
            if(_dictPortraitPreviewConfig!=null)
            {
                _dictPortraitPreviewConfig.TryGetValue(unitType, out r);
                return r;
            }
            r = ListPortraitPreviewConfig.Find((i) => { return i.UnitType == unitType; });
            return r;
        }
    }
}
