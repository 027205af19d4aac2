/*
 * Builds and keeps the map-editor preview of a troop spawn point: TroopCount copies of a unit
 * model, laid out in formation under GOMark. SetSpawnMark and SetSpawnMarkWithCompare follow the
 * same path. Each clears the old copies and resolves the unit and hero prefabs. It then builds a
 * temporary scaled template from each prefab's UnitMesh, clones the templates onto formation
 * positions and destroys the templates. CoSetSpawnMark waits a number of frames, runs that build
 * and then moves the whole mark. Every copy is recorded in ListUnits, which SetHighlight,
 * SetSelect, ToggleFlash and ClearSpawnMark walk to light, flash or destroy the copies.
 */
using Mivador.Unit;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MapEditTroopSpawnMarkController : MonoBehaviour, IMapEditWidget
    {
        /// <summary>
        /// When true, the position given to CoSetSpawnMark is normalized with height adjustment
        /// enabled before the mark root is moved there.
        /// </summary>
        public bool AutoUpdateHeight = true;
        /// <summary>
        /// Spacing handed to TroopFormation.CalculateTroopFormation. Unless CustomUnitGap is set,
        /// each build overwrites it with the troop prefab's UnitsGapScaled, and that last value
        /// stays for later builds.
        /// </summary>
        public Vector2 UnitGap = new Vector2(0.4f, 0.4f);
        /// <summary>
        /// Parent of every spawned copy, so deactivating it hides the whole mark. Awake sets it to
        /// this transform when it is left empty.
        /// </summary>
        public Transform GOMark;
        public GameObject PrefabDefaultUnit;
        public GameObject PrefabUnitCollider;

        /// <summary>
        /// When true and PrefabUnitCollider is set, SetSpawnMark places a collider copy inside each
        /// template, so every clone carries one. SetSpawnMarkWithCompare does not read this flag.
        /// </summary>
        public bool AddCollider = false;

        [HideInInspector]
        public List<UnitMarkInstance> ListUnits;
        public bool CustomUnitGap = false;
        private LORVIRA.UI.ConfirmUI confirmUI;
        /// <summary>
        /// MapEditWidgetController compares this key against its focused-key set to decide whether
        /// this mark is shown.
        /// </summary>
        string IMapEditWidget.WidgetKey { get { return "Troop"; } }

        /// <summary>
        /// Highlight and select both drive the same UnitHighlight flag, so each is stored on its
        /// own and either one being on keeps the units lit.
        /// </summary>
        private bool _highlight;
        private bool _select;
        [Serializable]
        public class UnitMarkInstance
        {
            public GameObject UnitGO;
            public TroopUnitColor UnitColor;
        }
        /// <summary>
        /// Called through MapEditWidgetController whenever focus changes. An unfocused mark is
        /// hidden by deactivating GOMark.
        /// </summary>
        public void SetItemUnfocused(bool unfocused)
        {
            if (GOMark != null)
                GOMark.gameObject.SetActive(!unfocused);
        }
        private void Awake()
        {
            //修複組成prefab且手動有填值下會被過濾
            if (GOMark == null)
                GOMark = transform;

            confirmUI = GetComponentInParent<LORVIRA.UI.ConfirmUI>();
        }
        private void OnDestroy()
        {
            // Halts any CoSetSpawnMark that is still waiting out its frame delay.
            StopAllCoroutines();
        }
        public void SetHighlight(bool highlight)
        {
            // The raw request is stored before the select state is ORed in. While _select is true,
            // passing false still leaves the units lit until SetSelect(false) is also called.
            _highlight = highlight;
            if (_select)
                highlight = true;
            if (ListUnits != null)
            {
                foreach (var instance in ListUnits)
                {
                    // Entries whose copy has no TroopUnitColor are skipped.
                    if (instance?.UnitColor != null)
                        instance.UnitColor.UnitHighlight = highlight;
                }
            }
        }
        public void ToggleFlash(bool on)
        {
            if (ListUnits != null)
            {
                foreach (var instance in ListUnits)
                {
                    // Unity's implicit bool conversion also skips color components whose object
                    // has been destroyed.
                    if (instance.UnitColor)
                        instance.UnitColor.ToggleFlash(on);
                }
            }
        }
        public void SetSelect(bool select)
        {
            // Same OR rule as SetHighlight with the roles swapped: passing false keeps the units
            // lit while _highlight is set.
            _select = select;
            if (_highlight)
                select = true;
            if (ListUnits != null)
            {
                foreach (var instance in ListUnits)
                {
                    if (instance?.UnitColor != null)
                        instance.UnitColor.UnitHighlight = select;
                }
            }
        }
        public void ClearSpawnMark()
        {
            if (ListUnits == null)
                return;
            foreach (var item in ListUnits)
            {
                // DestroyImmediate removes the copies at once, so they are gone before a rebuild
                // in the same call adds new ones under GOMark.
                DestroyImmediate(item.UnitGO);
            }
            ListUnits.Clear();
            // The flags are reset, so the copies from a rebuild start unlit and are not
            // highlighted again on their own.
            _select = false;
            _highlight = false;
        }
        /// <summary>
        /// With frameDelay 1 the coroutine waits one frame; with 0 or less it builds on its first
        /// step. The mark is built before the root is moved, so each copy keeps its formation-local
        /// offset.
        /// </summary>
        public System.Collections.IEnumerator CoSetSpawnMark(WFCTroopSpawnConfig conf, Vector3 pos, GameObject OverrideTroopUnit = null, GameObject OverrideHeroUnit = null, bool setDefaultEquipment = true, int frameDelay = 1)
        {
            while (frameDelay-- > 0)
            {
                yield return null;
            }
            SetSpawnMark(conf, OverrideTroopUnit, OverrideHeroUnit, setDefaultEquipment);
            transform.position = GameUtility.NormalizePositionV3(pos, AutoUpdateHeight);
        }
        /// <summary>
        /// Turns an instantiated model into a static marker: it enables the animators, disables the
        /// death drop items and sets the config's GroupID on the TroopUnitColor. When a
        /// TroopSpawnMarkHelper is present, its cached component lists replace the hierarchy
        /// searches. Returns the same object it was given.
        /// </summary>
        public GameObject UnitObjectToSpawnMark(GameObject unit_object, WFCTroopSpawnConfig conf = null, bool setDefaultEquipment = true)
        {
            var helper = unit_object.GetComponentInChildren<TroopSpawnMarkHelper>();
            if (helper == null)
            {
                var animators = unit_object.GetComponentsInChildren<Animator>();
                //開animator
                if (animators != null)
                {
                    foreach (var anim in animators)
                    {
                        anim.enabled = true;
                    }
                }
                //關掉死亡掉落物
                var dropItems = unit_object.GetComponentsInChildren<TroopUnitDropItemsAfterDeath>(true);
                // The components are fetched with inactive children included, so drop items on
                // hidden parts are switched off as well.
                foreach (var item in dropItems)
                {
                    item.enabled = false;
                    item.IgnoreNullTroopUnit = true;
                }

                //設定GroupID
                if (conf != null)
                {
                    var tc = unit_object.GetComponentInChildren<TroopUnitColor>();
                    // This path tags only the first TroopUnitColor it finds, while the helper path
                    // tags every cached one.
                    tc?.SetOverrideGroupID(conf.GroupID);
                }
            }
            else
            {
                //開啟動畫
                foreach (var anim in helper.List_CachedAnimators)
                {
                    anim.enabled = true;
                }
                //關掉死亡掉落物
                foreach (var item in helper.List_CachedDropItems)
                {
                    item.enabled = false;
                    item.IgnoreNullTroopUnit = true;
                }
                //設定顏色
                if (conf != null)
                {
                    foreach (var tc in helper.List_CachedTroopUnitColor)
                    {
                        tc.SetOverrideGroupID(conf.GroupID);
                    }
                }
            }

            return unit_object;
        }
        /// <summary>
        /// Prefab order for the unit: OverrideTroopUnit, then conf.PrefabTroopUnit, then the troop
        /// data for the unit type, then PrefabDefaultUnit. Prefab order for the hero:
        /// OverrideHeroUnit, then OverrideTroopUnit, then conf.PrefabHeroUnit. The hero is replaced
        /// from troop data when the unit had to be looked up there. Returns with no copies when
        /// conf is null or no unit prefab resolves.
        /// </summary>
        public void SetSpawnMark(WFCTroopSpawnConfig conf, GameObject OverrideTroopUnit = null, GameObject OverrideHeroUnit = null, bool setDefaultEquipment = true)
        {
            if (ListUnits == null)
            {
                ListUnits = new List<UnitMarkInstance>();
            }
            else
            {
                // Clearing an existing list also resets highlight and select.
                ClearSpawnMark();
            }
            if (conf == null)
                return;

            int count = conf.TroopCount;

            //自定义部队间距
            if (!CustomUnitGap)
            {
                var defaultTroopData = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(conf.UnitType);
                if (defaultTroopData != null)
                {
                    if (defaultTroopData.PrefabTroop != null)
                    {
                        var prefabTroop = defaultTroopData.PrefabTroop.GetComponent<Troop>();
                        if (prefabTroop)
                        {
                            UnitGap = prefabTroop.UnitsGapScaled;
                        }
                    }
                }
            }

            var unitPrefab = OverrideTroopUnit;
            if (unitPrefab == null)
                unitPrefab = conf.PrefabTroopUnit;
            var heroPrefab = OverrideHeroUnit;
            if (heroPrefab == null)
                heroPrefab = OverrideTroopUnit;
            if (heroPrefab == null)
                heroPrefab = conf.PrefabHeroUnit;
            if (unitPrefab == null)
            {
                string unit_type = conf.UnitType;
                // While the tiled map editor is running, the unit key comes from the map's
                // customized-unit entry whose UnitID matches conf._TroopUnitPrefabID, instead of
                // conf.UnitType.
                if (TestTiledMapEdit.current != null)
                {
                    unit_type = TestTiledMapEdit.current.CurrentMapData.ListCustomizedUnit.Find(i => i.UnitID == conf._TroopUnitPrefabID).UnitKey;
                }

                unitPrefab = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(unit_type).PrefabTroopUnit;
                // Without the hero flag, the hero slot reuses the unit prefab, so the first copy
                // looks like the others.
                if (conf.HasHeroUnit)//勾選英雄單位
                {
                    heroPrefab = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(unit_type).PrefabHero;
                }
                else
                {
                    heroPrefab = unitPrefab;
                }

            }
            if (unitPrefab == null)
            {
                unitPrefab = PrefabDefaultUnit;
            }
            if (unitPrefab == null)
                return;

            // Formation slots are computed from the gap now in effect; positions[i] becomes the
            // local position of copy i.
            var positions = TroopFormation.CalculateTroopFormation(UnitGap, count);
            // Only the UnitMesh of each prefab's TroopUnit is cloned, not the whole prefab. A
            // prefab without a TroopUnit gives no mesh and therefore no template of that kind.
            var unit_mesh = unitPrefab?.GetComponent<TroopUnit>()?.UnitMesh;
            var hero_mesh = heroPrefab?.GetComponent<TroopUnit>()?.UnitMesh;

            bool heroNeedDestroy = false;
            bool unitNeedDestroy = false;

            // Scale and equipment come from save data. The order is the config's override, then
            // data generated by CustomUnitData, then, when setDefaultEquipment is true, fresh data
            // initialized for conf.UnitType.
            HeroSaveData ov_hero = conf.OverrideHeroSaveData;
            if (ov_hero == null)
                ov_hero = CustomUnitData.GenerateHeroSaveData(conf);
            if (ov_hero == null && setDefaultEquipment)
            {
                ov_hero = new HeroSaveData();
                ov_hero.InitData(conf.UnitType, "", 0, "", 0, -1);
            }

            // Rotation counts quarter turns about Y: Rotation 3 gives 270 degrees.
            int ov_dir = conf.Rotation * 90;
            var ov_dirV3 = Vector3.up * ov_dir;

            if (unit_mesh != null)
            {
                // The mesh is wrapped in a new empty parent that takes the prefab root's scale;
                // cloning the mesh alone would lose that root scale. This parent becomes the
                // template that every copy is cloned from.
                var tmpObj = new GameObject(unit_mesh.name);
                var parent = tmpObj;
                tmpObj = Instantiate(unit_mesh, tmpObj.transform);
                parent.transform.localScale = unitPrefab.transform.localScale;
                unit_mesh = parent;
                if (AddCollider && PrefabUnitCollider != null)
                {
                    // The collider sits inside the template at its origin with unit scale, so each
                    // clone gets one.
                    var col = Instantiate(PrefabUnitCollider, parent.transform);
                    col.transform.localScale = Vector3.one;
                    col.transform.localPosition = Vector3.zero;
                    col.SetActive(true);
                }

                unitNeedDestroy = true;
                var scaler = unit_mesh.GetComponentInChildren<IUnitScaler>();
                if (scaler != null)
                {
                    scaler.ApplyScaler(ov_hero.UnitScaler);
                }
                else
                {
                    // Without an IUnitScaler, the scale is multiplied per axis: a root scale of
                    // (2,2,2) times a UnitScaler of (1,1.5,1) gives (2,3,2).
                    unit_mesh.transform.localScale = Vector3.Scale(unit_mesh.transform.localScale, ov_hero.UnitScaler);
                }


                // Facing is set on the template so every clone starts with it.
                unit_mesh.transform.eulerAngles = ov_dirV3;

                // Animators, drop items and group color are set once on the template and carried
                // into each clone.
                UnitObjectToSpawnMark(unit_mesh, conf);

                if (CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current != null)
                {
                    // The flag is false for the unit template and true for the hero template
                    // below.
                    CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current.UpdatePreviewEquipmentAppearance(unit_mesh, ov_hero, false);
                }
            }
            // The hero template goes through the same steps, using HeroScaler instead of
            // UnitScaler.
            if (hero_mesh != null)
            {

                var tmpObj = new GameObject(hero_mesh.name);
                var parent = tmpObj;
                tmpObj = Instantiate(hero_mesh, tmpObj.transform);
                parent.transform.localScale = heroPrefab.transform.localScale;
                hero_mesh = parent;

                if (AddCollider && PrefabUnitCollider != null)
                {
                    var col = Instantiate(PrefabUnitCollider, parent.transform);
                    col.transform.localScale = Vector3.one;
                    col.transform.localPosition = Vector3.zero;
                    col.SetActive(true);
                }

                heroNeedDestroy = true;
                var scaler = hero_mesh.GetComponentInChildren<IUnitScaler>();
                if (scaler != null)
                {
                    scaler.ApplyScaler(ov_hero.HeroScaler);
                }
                else
                {
                    hero_mesh.transform.localScale = Vector3.Scale(hero_mesh.transform.localScale, ov_hero.HeroScaler);
                }

                hero_mesh.transform.eulerAngles = ov_dirV3;

                UnitObjectToSpawnMark(hero_mesh, conf);

                if (CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current != null)
                {
                    CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current.UpdatePreviewEquipmentAppearance(hero_mesh, ov_hero, true);
                }
            }

            for (int i = 0; i < count; ++i)
            {
                GameObject spawnObj;
                GameObject meshObj = null;
                // Copy 0 uses the hero template when a hero prefab resolved; if that prefab had no
                // mesh, the unit template stands in. For example, TroopCount 5 with a hero gives
                // one hero copy and four unit copies.
                if (i == 0 && heroPrefab != null)
                    meshObj = hero_mesh;
                if (meshObj == null)
                    meshObj = unit_mesh;

                // With neither template there is nothing to clone, so the loop skips and ListUnits
                // stays empty.
                if (meshObj == null)
                    continue;

                spawnObj = Instantiate(meshObj, GOMark);


                TroopUnitColor tc = spawnObj.GetComponentInChildren<TroopUnitColor>();
                // Update is called directly, so the color component runs once at creation instead
                // of waiting for Unity's first frame call.
                if (tc != null)
                    tc.Update();

                UnitMarkInstance uitem = new UnitMarkInstance();
                uitem.UnitGO = spawnObj;
                uitem.UnitColor = tc;
                ListUnits.Add(uitem);

                spawnObj.transform.localPosition = positions[i];
            }

            // The templates only served as sources for cloning. Destroy removes them at the end of
            // the frame, after all copies exist.
            if (heroNeedDestroy)
            {
                Destroy(hero_mesh.gameObject);
            }
            if (unitNeedDestroy)
            {
                Destroy(unit_mesh.gameObject);
            }
        }

        /// <summary>
        /// Same build as SetSpawnMark, for a comparison preview. Scales come from the Vector3
        /// values below instead of a HeroSaveData, and compare_conf's save data goes to the
        /// equipment preview together with conf's. No collider, rotation or immediate color update
        /// is applied.
        /// </summary>
        public void SetSpawnMarkWithCompare(WFCTroopSpawnConfig conf, WFCTroopSpawnConfig compare_conf, GameObject OverrideTroopUnit = null, GameObject OverrideHeroUnit = null)
        {
            if (ListUnits == null)
            {
                ListUnits = new List<UnitMarkInstance>();
            }
            else
            {
                ClearSpawnMark();
            }
            if (conf == null)
                return;

            int count = conf.TroopCount;

            //自定义部队间距
            if (!CustomUnitGap)
            {
                var defaultTroopData = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(conf.UnitType)?.PrefabTroop;
                var prefabTroop = defaultTroopData?.GetComponent<Troop>();
                if (prefabTroop)
                {
                    UnitGap = prefabTroop.UnitsGapScaled;
                }
            }

            var unitPrefab = OverrideTroopUnit;
            if (unitPrefab == null)
                unitPrefab = conf.PrefabTroopUnit;
            var heroPrefab = OverrideHeroUnit;
            if (heroPrefab == null)
                heroPrefab = OverrideTroopUnit;
            if (heroPrefab == null)
                heroPrefab = conf.PrefabHeroUnit;
            if (unitPrefab == null)
            {
                string unit_type = conf.UnitType;
                if (TestTiledMapEdit.current != null)
                {
                    unit_type = TestTiledMapEdit.current.CurrentMapData.ListCustomizedUnit.Find(i => i.UnitID == conf._TroopUnitPrefabID).UnitKey;
                }
                // The gap is read again from the troop type found through the customized unit, and
                // can replace the value taken from conf.UnitType above.
                if (!CustomUnitGap)
                {
                    var defaultTroopData = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(unit_type)?.PrefabTroop;
                    var prefabTroop = defaultTroopData?.GetComponent<Troop>();
                    if (prefabTroop)
                    {
                        UnitGap = prefabTroop.UnitsGapScaled;
                    }
                }

                unitPrefab = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(unit_type).PrefabTroopUnit;
                if (conf.HasHeroUnit)//勾選英雄單位
                {
                    heroPrefab = CurrentBaseT<TroopDataMgr>.current.TroopDataByName(unit_type).PrefabHero;
                }
                else
                {
                    heroPrefab = unitPrefab;
                }

            }
            if (unitPrefab == null)
            {
                unitPrefab = PrefabDefaultUnit;
            }
            if (unitPrefab == null)
                return;

            var positions = TroopFormation.CalculateTroopFormation(UnitGap, count);
            var unit_mesh = unitPrefab?.GetComponent<TroopUnit>()?.UnitMesh;
            var hero_mesh = heroPrefab?.GetComponent<TroopUnit>()?.UnitMesh;

            bool heroNeedDestroy = false;
            bool unitNeedDestroy = false;

            // Both scales default to one. Without hero save data, OverrideUnitData sets both
            // scales and OverrideHeroData then replaces the hero scale. For example, unit data
            // (1,2,1) with hero data (3,3,3) gives unit (1,2,1) and hero (3,3,3).
            var ov_unit_scaler = Vector3.one;
            var ov_hero_scaler = Vector3.one;

            // When hero save data exists, the unit gets UnitScaler and the hero gets HeroScaler,
            // as in SetSpawnMark.
            if (conf.OverrideHeroSaveData != null)
            {
                ov_unit_scaler = conf.OverrideHeroSaveData.UnitScaler;
                ov_hero_scaler = conf.OverrideHeroSaveData.HeroScaler;
            }
            else
            {
                if (conf.OverrideUnitData != null)
                {
                    ov_unit_scaler = conf.OverrideUnitData.UnitScaler;
                    ov_hero_scaler = conf.OverrideUnitData.UnitScaler;
                }
                if (conf.OverrideHeroData != null)
                {
                    ov_hero_scaler = conf.OverrideHeroData.UnitScaler;
                }
            }

            if (unit_mesh != null)
            {
                var tmpObj = new GameObject(unit_mesh.name);
                var parent = tmpObj;
                tmpObj = Instantiate(unit_mesh, tmpObj.transform);
                parent.transform.localScale = unitPrefab.transform.localScale;
                unit_mesh = parent;
                unitNeedDestroy = true;
                var scaler = unit_mesh.GetComponentInChildren<IUnitScaler>();
                if (scaler != null)
                {
                    scaler.ApplyScaler(ov_unit_scaler);
                }
                else
                {
                    unit_mesh.transform.localScale = Vector3.Scale(unit_mesh.transform.localScale, ov_unit_scaler);
                }

                UnitObjectToSpawnMark(unit_mesh, conf);
                if (CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current != null)
                {
                    // compare_conf's save data is passed as the extra argument; the hero template
                    // below does the same with the flag set to true.
                    CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current.UpdatePreviewEquipmentAppearance(unit_mesh, conf.OverrideHeroSaveData, false, compare_conf.OverrideHeroSaveData);
                }
            }
            if (hero_mesh != null)
            {
                var tmpObj = new GameObject(hero_mesh.name);
                var parent = tmpObj;
                tmpObj = Instantiate(hero_mesh, tmpObj.transform);
                parent.transform.localScale = heroPrefab.transform.localScale;
                hero_mesh = parent;
                heroNeedDestroy = true;
                var scaler = hero_mesh.GetComponentInChildren<IUnitScaler>();
                if (scaler != null)
                {
                    scaler.ApplyScaler(ov_hero_scaler);
                }
                else
                {
                    hero_mesh.transform.localScale = Vector3.Scale(hero_mesh.transform.localScale, ov_hero_scaler);
                }

                UnitObjectToSpawnMark(hero_mesh, conf);

                if (CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current != null)
                {
                    CurrentBaseT<LORVIRA.Equipment.EquipmentAppearanceMgr>.current.UpdatePreviewEquipmentAppearance(hero_mesh, conf.OverrideHeroSaveData, true, compare_conf.OverrideHeroSaveData);
                }
            }

            for (int i = 0; i < count; ++i)
            {
                GameObject spawnObj;
                GameObject meshObj = null;
                if (i == 0 && heroPrefab != null)
                    meshObj = hero_mesh;
                if (meshObj == null)
                    meshObj = unit_mesh;

                if (meshObj == null)
                    continue;

                // The copy is instantiated without a parent and then reparented through
                // transform.parent, which keeps its world rotation and scale. Its localPosition is
                // then set to the formation slot.
                spawnObj = Instantiate(meshObj);
                spawnObj.transform.parent = GOMark;

                TroopUnitColor tc = spawnObj.GetComponentInChildren<TroopUnitColor>();
                UnitMarkInstance uitem = new UnitMarkInstance();
                uitem.UnitGO = spawnObj;
                uitem.UnitColor = tc;
                ListUnits.Add(uitem);

                spawnObj.transform.localPosition = positions[i];
            }

            if (heroNeedDestroy)
            {
                Destroy(hero_mesh.gameObject);
            }
            if (unitNeedDestroy)
            {
                Destroy(unit_mesh.gameObject);
            }
        }
    }
}
