/*
 * Renders equipment preview models to PNG files and is run from inspector context menus. For each
 * item, GenerateSnapShotForEquipment picks the item's generic model prefab and spawns it under a
 * transform that GetSpawnParent chooses from the item's first type, its subtype and the view. It
 * then disables each DropItemAfterDeathList entry and optionally applies outline properties.
 * TransferTextureToTexture2D renders SnapshotCamera, and GetFilePath names the output file.
 * TestGeneration handles TestEquipment alone, while StartGenerateSnapshotForDB runs a coroutine
 * over every database entry of each filtered type. The latest spawned model is kept in
 * spawn_equipment_object so that either path can destroy it afterward.
 */
using Cinemachine;
using Mivador;
using Mivador.Unit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace LORVIRA.Equipment
{
    public class EquipmentSnapShotSpawnMgr : MonoBehaviour
    {
        [ContextMenuItem("Test Snapshot generation for one equipment", "TestGeneration")]
        public EquipmentBaseData TestEquipment;
        /// <summary>
        /// Delay in seconds before TestGeneration destroys its model; the database run destroys
        /// without delay.
        /// </summary>
        public float DestroyTime = 0.2f;
        /// <summary>
        /// Gates destruction in both paths; when false, every spawned model stays in the scene
        /// under its spawn transform.
        /// </summary>
        public bool AutoDestroy;

        [Header("Equipment DB")]
        [ContextMenuItem("Generate Snapshot for DB with filter", "StartGenerateSnapshotForDB")]
        public EquipmentDataDB EquipmentDB;

        [Header("Snapshot Type")]
        public SnapShotType GenerationSnapShotType = SnapShotType.FullView;
        public enum SnapShotType
        {
            FullView,
            FocusView
        }

        [Header("Equipment Type Filter")]
        public List<EquipmentBase.EquipmentType> EquipmentTypeFilter = new List<EquipmentBase.EquipmentType>();

        [Header("Render Parameter")]
        public bool SetRender;
        public Color OutlineColor;
        public float OutlineWidth;
        public float OutlinePercent;

        [Header("Snapshot Camera and Texture Settings")]
        public Camera SnapshotCamera;
        public CinemachineVirtualCamera VirtualCamera_Focus;
        public CinemachineVirtualCamera VirtualCamera_Full;
        public RenderTexture SnapshotRenderTexture_Focus;
        public RenderTexture SnapshotRenderTexture_Full;

        [Header("Focus Spawn Pos")]
        public Transform T_Focus_Armor_BodyArmor;
        public Transform T_Focus_Armor_Helmet;
        public Transform T_Focus_Shield;
        public Transform T_Focus_Weapon_Bow;
        public Transform T_Focus_Weapon_Crossbow;
        public Transform T_Focus_Weapon_Flail;
        public Transform T_Focus_Weapon_Greatsword;
        public Transform T_Focus_Weapon_HandAxe;
        public Transform T_Focus_Weapon_Javelin;
        public Transform T_Focus_Weapon_Maul;
        public Transform T_Focus_Weapon_Spear;
        public Transform T_Focus_Weapon_Sword;
        public Transform T_Focus_Mount_Horse;

        [Header("Full Spawn Pos")]
        public Transform T_Full_Armor_BodyArmor;
        public Transform T_Full_Armor_Helmet;
        public Transform T_Full_Shield;
        public Transform T_Full_Weapon_Bow;
        public Transform T_Full_Weapon_Crossbow;
        public Transform T_Full_Weapon_Flail;
        public Transform T_Full_Weapon_Greatsword;
        public Transform T_Full_Weapon_HandAxe;
        public Transform T_Full_Weapon_Javelin;
        public Transform T_Full_Weapon_Maul;
        public Transform T_Full_Weapon_Spear;
        public Transform T_Full_Weapon_Sword;
        public Transform T_Full_Mount_Horse;


        /// <summary>
        /// The most recently spawned instance; it is overwritten on each generation and read by
        /// both destroy paths.
        /// </summary>
        private GameObject spawn_equipment_object;

        /// <summary>
        /// Returns an empty string for null. Otherwise, for example, a FullView sword resolves to
        /// .../Snapshot/Weapon/Sword/{EquipmentID}_FullView.png. Types outside the switch get no
        /// subfolders and land directly in the Snapshot folder.
        /// </summary>
        protected string GetFilePath(IEquipmentBase equipment, SnapShotType snapshot_type)
        {
            if (equipment == null)
            { Debug.LogError("Can't get file path, equipment is Null"); return string.Empty; }
            string path = Application.dataPath + "/_3dModel/_Sylaria/Equipment/Snapshot/";
            string name = equipment.EquipmentID + "_" + snapshot_type.ToString() + ".png";

            // Only the first Type entry decides the folder, so Type must hold at least one entry.
            // The as-casts below assume the item implements the interface that matches that entry.
            switch (equipment.Type[0])
            {
                case EquipmentBase.EquipmentType.Armor:
                    path += EquipmentBase.EquipmentType.Armor.ToString() + "/";
                    IEquipmentArmor ia = equipment as IEquipmentArmor;
                    path += ia.ArmorType.ToString() + "/";
                    break;
                case EquipmentBase.EquipmentType.Weapon:
                    path += EquipmentBase.EquipmentType.Weapon.ToString() + "/";
                    IEquipmentWeapon iw = equipment as IEquipmentWeapon;
                    path += iw.WeaponType.ToString() + "/";
                    break;
                case EquipmentBase.EquipmentType.Mount:
                    path += EquipmentBase.EquipmentType.Mount.ToString() + "/";
                    IEquipmentMount im = equipment as IEquipmentMount;
                    path += im.MountType.ToString() + "/";
                    break;
                case EquipmentBase.EquipmentType.Shield:
                    // Shields are filed under Armor/Shield even though Shield is its own equipment
                    // type.
                    path += EquipmentBase.EquipmentType.Armor.ToString() + "/";
                    path += EquipmentBase.EquipmentType.Shield.ToString() + "/";
                    break;
            }

            return path + name;
        }

        /// <summary>
        /// Maps the first type, the subtype and the view to one of the inspector transforms; any
        /// view other than FocusView gets the Full transform. Subtypes without a transform here,
        /// such as Fist, LightHammer or the weapon Shield type, reach the error log and return
        /// null.
        /// </summary>
        protected Transform GetSpawnParent(IEquipmentBase equipment, SnapShotType snapshot_type)
        {
            if (equipment == null)
            { Debug.LogError("Can't get matching spawn position, equipment is Null."); return null; }

            switch (equipment.Type[0])
            {
                case EquipmentBase.EquipmentType.Armor:
                    EquipmentArmor.ArmorType armor_type = (equipment as IEquipmentArmor).ArmorType;
                    switch (armor_type)
                    {
                        case EquipmentArmor.ArmorType.Helmet:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Armor_Helmet; }
                            else { return T_Full_Armor_Helmet; }
                        case EquipmentArmor.ArmorType.BodyArmor:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Armor_BodyArmor; }
                            else { return T_Full_Armor_BodyArmor; }
                    }
                    // Armor subtypes other than Helmet and BodyArmor fall through to the error
                    // below.
                    break;
                case EquipmentBase.EquipmentType.Weapon:
                    EquipmentWeapon.WeaponType weapon_type = (equipment as IEquipmentWeapon).WeaponType;
                    switch (weapon_type)
                    {
                        case EquipmentWeapon.WeaponType.Bow:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Bow; }
                            else { return T_Full_Weapon_Bow; }
                        case EquipmentWeapon.WeaponType.Crossbow:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Crossbow; }
                            else { return T_Full_Weapon_Crossbow; }
                        case EquipmentWeapon.WeaponType.Flail:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Flail; }
                            else { return T_Full_Weapon_Flail; }
                        case EquipmentWeapon.WeaponType.Greatsword:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Greatsword; }
                            else { return T_Full_Weapon_Greatsword; }
                        case EquipmentWeapon.WeaponType.Handaxe:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_HandAxe; }
                            else { return T_Full_Weapon_HandAxe; }
                        case EquipmentWeapon.WeaponType.Javelin:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Javelin; }
                            else { return T_Full_Weapon_Javelin; }
                        case EquipmentWeapon.WeaponType.Maul:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Maul; }
                            else { return T_Full_Weapon_Maul; }
                        case EquipmentWeapon.WeaponType.Spear:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Spear; }
                            else { return T_Full_Weapon_Spear; }
                        case EquipmentWeapon.WeaponType.Sword:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Weapon_Sword; }
                            else { return T_Full_Weapon_Sword; }
                    }
                    break;
                case EquipmentBase.EquipmentType.Mount:
                    EquipmentMount.MountType mount_type = (equipment as IEquipmentMount).MountType;
                    switch (mount_type)
                    {
                        case EquipmentMount.MountType.Horse:
                            if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Mount_Horse; }
                            else { return T_Full_Mount_Horse; }
                    }
                    break;
                case EquipmentBase.EquipmentType.Shield:
                    if (snapshot_type == SnapShotType.FocusView) { return T_Focus_Shield; }
                    else { return T_Full_Shield; }
            }

            Debug.LogError("No matching spawn position, equipment id is " + equipment.EquipmentID);
            return null;
        }

        /// <summary>
        /// Writes the three outline values into the given block and returns that same block.
        /// </summary>
        protected MaterialPropertyBlock GetMaterial(MaterialPropertyBlock property_block)
        {
            property_block.SetColor("_OutlineColor", OutlineColor);
            property_block.SetFloat("_Outline", OutlineWidth);
            property_block.SetFloat("_Percent", OutlinePercent);
            return property_block;
        }

        /// <summary>
        /// Only the size, depth and anti-aliasing of org_tex are used. The camera renders again
        /// into a new ARGB32 sRGB texture of that shape, ReadPixels copies it into a Texture2D, and
        /// the camera's previous target is then restored.
        /// </summary>
        protected Texture2D TransferTextureToTexture2D(RenderTexture org_tex)
        {
            RenderTexture prev_render_texture = SnapshotCamera.targetTexture;
            RenderTexture cvt_texture = new RenderTexture(org_tex.width, org_tex.height, org_tex.depth, RenderTextureFormat.ARGB32, RenderTextureReadWrite.sRGB);
            cvt_texture.antiAliasing = org_tex.antiAliasing;
            Texture2D result = new Texture2D(org_tex.width, org_tex.height, TextureFormat.ARGB32, false);

            SnapshotCamera.targetTexture = cvt_texture;
            SnapshotCamera.Render();

            // ReadPixels copies from RenderTexture.active, so this must be set before the read; it
            // still points at cvt_texture afterward.
            RenderTexture.active = cvt_texture;
            result.ReadPixels(new Rect(0, 0, cvt_texture.width, cvt_texture.height), 0, 0);
            result.Apply();

            SnapshotCamera.targetTexture = prev_render_texture;
            return result;
        }

        protected void GenerateSnapShotForEquipment(IEquipmentBase equipment, SnapShotType shot_type)
        {
            // Load prefab.. get vis equipment model
            GameObject prefab = null;
            // Takes the first appearance whose UnitType is Undefine, the model not bound to a hero
            // type; without one, nothing is spawned.
            foreach (var app in equipment.AppearanceDatas)
            {
                if (app.UnitType == HeroKeys.HeroType.Undefine)
                { prefab = app.ModelPrefab; break; }
            }
            if (prefab == null) { Debug.LogError("No appearance model on equipment, equipment id is " + equipment.EquipmentID); return; }

            Transform spawn_parent = GetSpawnParent(equipment, shot_type);
            if (spawn_parent == null)
            { Debug.LogError("Spawn parent find result is null, stop generate snap shot, equipment id is " + equipment.EquipmentID); return; }

            // Spawned as a child of the spawn transform so it takes that transform's position and
            // rotation.
            spawn_equipment_object = Instantiate(prefab, spawn_parent);
            // The prefab root must carry EquipmentAppearanceUnit, because its lists are used below
            // without a null check.
            EquipmentAppearanceUnit eau = spawn_equipment_object.GetComponent<EquipmentAppearanceUnit>();

            // Get trail off..
            foreach (var trail in eau.DropItemAfterDeathList)
            {
                trail.enabled = false;
                trail.IgnoreNullTroopUnit = true;
            }

            // Render settings
            if (SetRender)
            {
                foreach (SkinnedMeshRenderer smr in eau.SkinnedMeshRenderers)
                {
                    for (int i = 0; i < smr.materials.Length; ++i)
                    {
                        if (smr.materials[i] == null) { continue; }
                        MaterialPropertyBlock property_block = new MaterialPropertyBlock();
                        // Keeps the existing block values for each material slot and overrides
                        // only the outline properties; null slots are skipped.
                        smr.GetPropertyBlock(property_block, i);
                        smr.SetPropertyBlock(GetMaterial(property_block), i);
                    }
                }

                foreach (MeshRenderer smr in eau.MeshRenderers)
                {
                    List<Material> material_list = new List<Material>();
                    smr.GetMaterials(material_list);
                    for (int i = 0; i < material_list.Count; ++i)
                    {
                        if (material_list[i] == null) { continue; }
                        MaterialPropertyBlock property_block = new MaterialPropertyBlock();
                        smr.GetPropertyBlock(property_block, i);
                        smr.SetPropertyBlock(GetMaterial(property_block), i);
                    }
                }
            }

            // Snapshot
            var bytes = TransferTextureToTexture2D(SnapshotCamera.targetTexture).EncodeToPNG();
            // File.WriteAllBytes overwrites any existing file but throws if the folder is missing,
            // so each type and subtype folder must already exist.
            string path = GetFilePath(equipment, shot_type);
            File.WriteAllBytes(path, bytes);
            Debug.Log("Output Complete, File:" + path);
        }

        /// <summary>
        /// Holds the running database coroutine so a new start can stop it. It is not cleared when
        /// the coroutine ends, so every later start logs the message in StartGenerateSnapshotForDB.
        /// </summary>
        protected IEnumerator current_generation_process;
        protected IEnumerator CoGenerateSnapshotForDB()
        {
            foreach (var type in EquipmentTypeFilter)
            {
                List<EquipmentBaseData> equipment_list = new List<EquipmentBaseData>();
                switch (type)
                {
                    case EquipmentBase.EquipmentType.Weapon:
                        equipment_list.AddRange(EquipmentDB.WeaponEquipments); break;
                    case EquipmentBase.EquipmentType.Armor:
                        equipment_list.AddRange(EquipmentDB.ArmorEquipments); break;
                    case EquipmentBase.EquipmentType.Mount:
                        equipment_list.AddRange(EquipmentDB.MountEquipments); break;
                    case EquipmentBase.EquipmentType.Shield:
                        equipment_list.AddRange(EquipmentDB.ShieldEquipments); break;
                }

                foreach (var item in equipment_list)
                {
                    GenerateSnapShotForEquipment(item, GenerationSnapShotType);
                    // Each item takes two frames: one after rendering and one after Destroy, which
                    // Unity carries out at the end of the frame. This way the next item spawns
                    // into a scene without the previous model.
                    yield return null;
                    // If generation returned early, the field still refers to the previous item's
                    // instance, which Unity's null check reports as null once destroyed, so
                    // nothing is destroyed twice.
                    if (spawn_equipment_object != null && AutoDestroy) { Destroy(spawn_equipment_object); }
                    yield return null;
                }
            }
        }

        /// <summary>
        /// Restarting mid-run stops the old coroutine and begins a fresh pass from the first filter
        /// entry, without resuming where the old one stopped.
        /// </summary>
        protected void StartGenerateSnapshotForDB()
        {
            if (current_generation_process != null)
            {
                Debug.LogError("Previous generation is not complete yet. Force stop previous generation.");
                StopCoroutine(current_generation_process);
            }
            current_generation_process = CoGenerateSnapshotForDB();
            StartCoroutine(current_generation_process);
        }

        /// <summary>
        /// Renders TestEquipment alone and, with AutoDestroy, removes the model after DestroyTime
        /// seconds; after an early return it removes whatever was spawned last.
        /// </summary>
        protected void TestGeneration()
        {
            GenerateSnapShotForEquipment(TestEquipment, GenerationSnapShotType);
            if(AutoDestroy) { Destroy(spawn_equipment_object, DestroyTime); };
        }
    }
}
