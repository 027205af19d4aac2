/*
 * A prefab-side component that attaches one equipment model to a unit or preview model.
 * WearAsPrototype treats this component's own object as a template. It finds the target's
 * EquipmentItemInfo points that match EquipmentKey, clears copies left there by an earlier wear,
 * and instantiates a fresh copy for each other point. Wear then re-binds the copy's skinned meshes
 * to the point's bones and registers its animators, after which the copy is placed beside the
 * point and the template is destroyed. Registered animators live in the target's AnimatorList;
 * they are added in OnEnable and removed in OnDisable, so they follow the copy's active state.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.Animation;
using Mivador.Unit;


namespace LORVIRA.Equipment
{
    /// <summary>
    /// 装备外观单位
    /// 单位外观类
    /// </summary>
    public class EquipmentAppearanceUnit : MonoBehaviour
    {
        /// <summary>
        /// Replace hides the matched attachment point when a copy is worn; Append leaves the point
        /// visible alongside the copy.
        /// </summary>
        public enum EnumWearType
        {
            Append = 0, Replace = 1,
        }

        /**开启日志输出**/
        public bool EnableDebug = false;
        /**装备唯一标识key**/
        public string EquipmentKey;

        /**装备穿戴方式，新增 or 替换**/
        public EnumWearType WearType = EnumWearType.Append;
        /**需对应到单位骨骼的SkinnedMesh列表**/
        [Header("需对应到单位骨骼的SkinnedMesh列表")]
        public List<SkinnedMeshRenderer> SkinnedObjects = new List<SkinnedMeshRenderer>();
        /**装备自身SkinnedMesh列表**/
        [Header("装备自身SkinnedMesh列表")]
        public List<SkinnedMeshRenderer> SkinnedMeshRenderers = new List<SkinnedMeshRenderer>();
        /**装备自身MeshRenderer列表**/
        [Header("装备自身MeshRenderer列表")]
        public List<MeshRenderer> MeshRenderers = new List<MeshRenderer>();
        /**同步动画对象（仅手动配置装备时配置）**/
        [Header("同步动画对象（仅手动配置装备时配置）")]
        public AnimatorList RecUnitAnimatorList;
        /**装备自身动画控制器列表**/
        [Header("装备自身动画控制器列表")]
        public List<Animator> EquipmentAnimators = new List<Animator>();
        /**装备自身掉落控制列表**/
        [Header("装备自身掉落控制列表")]
        public List<TroopUnitDropItemsAfterDeath> DropItemAfterDeathList = new List<TroopUnitDropItemsAfterDeath>();

        /// <summary>
        /// Editor context-menu helper that refills DropItemAfterDeathList with every drop component
        /// under this object, inactive ones included. When none are found, the existing list is
        /// kept as it is.
        /// </summary>
        [ContextMenu("Cache Drop Item Components")]
        protected void CacheAllDropItems()
        {
            TroopUnitDropItemsAfterDeath[] cache_troop_unit_drop_items = GetComponentsInChildren<TroopUnitDropItemsAfterDeath>(true);
            if (null != cache_troop_unit_drop_items && cache_troop_unit_drop_items.Length > 0)
            {
                DropItemAfterDeathList.Clear();
                DropItemAfterDeathList.AddRange(cache_troop_unit_drop_items);
            }
        }

        /// <summary>
        /// Works like the drop-item helper, but for skinned renderers; an empty search leaves the
        /// list unchanged. This list is later handed to the color tint component.
        /// </summary>
        [ContextMenu("Cache Skinned Mesh Renderers")]
        protected void CacheAllSkinnedMeshRenderer()
        {
            SkinnedMeshRenderer[] find_SkinnedMeshRenderers = GetComponentsInChildren<SkinnedMeshRenderer>(true);

            if (null != find_SkinnedMeshRenderers && find_SkinnedMeshRenderers.Length > 0)
            {
                SkinnedMeshRenderers.Clear();
                SkinnedMeshRenderers.AddRange(find_SkinnedMeshRenderers);
            }
        }

        /// <summary>
        /// Works like the other cache helpers, but for MeshRenderers, which are also handed to the
        /// tint component.
        /// </summary>
        [ContextMenu("Cache Mesh Renderer Components")]
        protected void CacheAllMeshRenderer()
        {
            MeshRenderer[] find_MeshRenderers = GetComponentsInChildren<MeshRenderer>(true);

            if (null != find_MeshRenderers && find_MeshRenderers.Length > 0)
            {
                MeshRenderers.Clear();
                MeshRenderers.AddRange(find_MeshRenderers);
            }
        }

        /// <summary>
        /// Returns the target's EquipmentItemInfo components, inactive ones included, whose
        /// ContainProperty accepts this component's EquipmentKey. It returns null when the target
        /// has no infos at all, and an empty list when none of them match.
        /// </summary>
        protected List<EquipmentItemInfo> OrgItems(GameObject troop_unit_object, string key)
        {
            EquipmentItemInfo[] find_items = troop_unit_object.GetComponentsInChildren<EquipmentItemInfo>(true);

            if (null == find_items || find_items.Length == 0)
            {
                return null;
            }

            List<EquipmentItemInfo> fetch_items = new List<EquipmentItemInfo>();

            foreach (EquipmentItemInfo item in find_items)
            {
                if (item.ContainProperty(EquipmentKey))
                {
                    fetch_items.Add(item);
                }
            }

            return fetch_items;
        }

        /// <summary>
        /// 外观文件解析穿戴
        /// </summary>
        public void WearAsPrototype(TroopUnit troop_unit, GameObject troop_unit_object, bool is_preview=false, bool color_tint=false)
        {
            // A null or empty result means there is no attachment point to copy onto, so the
            // template logs an error and destroys itself.
            List<EquipmentItemInfo> queue_org_items = OrgItems(troop_unit_object, EquipmentKey);

            /***无关的装备，直接格式/销毁***/
            if (null == queue_org_items || queue_org_items.Count == 0)
            {
                Debug.LogError("No match item place for equipment" + gameObject.name);
                GameObject.Destroy(gameObject);
                return;
            }

            // Copies inherit the template's component state, so disabling the drop components
            // here, before any cloning, makes every copy made for a preview or a unitless target
            // start with them disabled.
            if (null == troop_unit || is_preview)
            {
                /***移除对象的装备掉落机制***/
                foreach (TroopUnitDropItemsAfterDeath re_drop_item_mono in DropItemAfterDeathList)
                {
                    re_drop_item_mono.enabled = false;
                    re_drop_item_mono.IgnoreNullTroopUnit = true;
                }
            }




            /***确定对象激活状态与原始配件一致***/
            bool is_active_item = false;
            // All copies share one active flag, which is true when any matched point is active in
            // the hierarchy. Example: with two matched points, one active and one inactive, both
            // copies are made active.
            foreach (EquipmentItemInfo info in queue_org_items)
            {
                if (info.gameObject.activeInHierarchy)
                {
                    is_active_item = true;
                    break;
                }
            }


            // Points tagged with RootRuntimeInstantiated belong to a copy made by an earlier wear.
            // That copy is hidden at once, because Destroy only takes effect at frame end, and
            // then removed; no new copy is made for such a point.
            for (int i = queue_org_items.Count - 1; i >= 0; i--)
            {
                EquipmentItemInfo org = queue_org_items[i];
                
                if (null != org.RootRuntimeInstantiated)
                {
                    org.RootRuntimeInstantiated.gameObject.SetActive(false);
                    /***销毁旧外观物件***/
                    GameObject.Destroy(org.RootRuntimeInstantiated.gameObject);
                    continue;
                }

                /***为新索引创建外观装备***/
                GameObject appearance_object_as_process = GameObject.Instantiate(this.gameObject);


                // Instantiating runs the copy's Awake, which adds an EquipmentItemInfo when the
                // prefab has none. This gives the tagging step below at least one info to mark.
                EquipmentAppearanceUnit appearance_unit_as_process = appearance_object_as_process.GetComponent<EquipmentAppearanceUnit>();
                /***继承索引容器的激活状态,在后序操作可追加高效***/
                appearance_object_as_process.SetActive(is_active_item);

                appearance_unit_as_process.Wear(troop_unit, troop_unit_object, org);


                // The copy takes the point's parent and local pose, so it sits beside the point
                // rather than under it. A Replace wear has just hidden the point, and that would
                // also hide any child.
                appearance_object_as_process.transform.SetParent(org.transform.parent);
                appearance_object_as_process.transform.localPosition = org.transform.localPosition;
                appearance_object_as_process.transform.localRotation = org.transform.localRotation;
                appearance_object_as_process.transform.localScale = org.transform.localScale;

                // Inactive copies are not tinted; the EquipmentMaterialTwitch added here works on
                // the copy's own renderer lists.
                if(color_tint && appearance_object_as_process.activeSelf)
                {
                    EquipmentMaterialTwitch prototype_mat_twitch = appearance_object_as_process.AddComponent<EquipmentMaterialTwitch>();
                    prototype_mat_twitch.SkinnedMeshRenderers.AddRange(appearance_unit_as_process.SkinnedMeshRenderers);
                    prototype_mat_twitch.MeshRenderers.AddRange(appearance_unit_as_process.MeshRenderers);

                    prototype_mat_twitch.StartColorTint();
                }

                /***绑定实例化对象***/
                EquipmentItemInfo[] appearance_item_infos = appearance_object_as_process.GetComponentsInChildren<EquipmentItemInfo>(true);

                if (null != appearance_item_infos)
                {
                    foreach (EquipmentItemInfo appearance_item_info in appearance_item_infos)
                    {
                        // Tagging every info inside the copy with the copy's root lets a later
                        // wear that finds these infos remove this copy.
                        appearance_item_info.RootRuntimeInstantiated = appearance_object_as_process.transform;
                    }
                }

            }

            /***销毁当前通用装备***/
            GameObject.Destroy(this.gameObject);
        }


        /// <summary>
        /// Fits this copy to one attachment point. Skinned meshes in SkinnedObjects are re-bound to
        /// the point's bones by bone name, and equipment animators are registered with the target's
        /// AnimatorList; each step is skipped when its list is empty.
        /// </summary>
        public void Wear(TroopUnit troop_unit, GameObject troop_unit_object, EquipmentItemInfo org_item)
        {
            /***睡眠索引对象***/
            if (WearType == EnumWearType.Replace)
            {
                org_item.gameObject.SetActive(false);
            }

            if (null != SkinnedObjects && SkinnedObjects.Count > 0)
            {
                Dictionary<string, Transform> org_bones_dic = new Dictionary<string, Transform>();

                List<Transform> get_org_bones = new List<Transform>();
                /***已经缓存直接调用，否则重新缓存***/
                if (null == org_item.Bones || org_item.Bones.Count == 0)
                {
                    // CacheBones fills org_item.Bones once, and later wears on the same point
                    // reuse that list.
                    org_item.CacheBones();
                    get_org_bones = org_item.Bones;
                }
                else
                {
                    get_org_bones = org_item.Bones;
                }

                /***切换至使用装备索引装备的部件，通过名称匹配的方式***/
                if (null == get_org_bones)
                {
                    // Returning here also skips the animator step below.
                    Debug.LogError("Handle Equipment Appearance Skinned Mesh Failed. " + gameObject.name + " require Bone Parts but EquipmentInfo Root Bone is Invalid or Null");
                    return;
                }

                // Bone names must be unique under the point. On a duplicate name, the first
                // transform wins and an error is logged.
                foreach (Transform org_bone in get_org_bones)
                {
                    if (org_bones_dic.ContainsKey(org_bone.name))
                    {
                        Debug.LogError("Conflict Bone Key on Equiping " + gameObject.name);
                        continue;
                    }
                    org_bones_dic.Add(org_bone.name, org_bone);
                }

                /***对SkinnedMesh引用的骨骼执行重定向***/
                foreach (SkinnedMeshRenderer skinned in SkinnedObjects)
                {
                    /***检查有效性***/
                    if (null == skinned)
                    {
                        continue;
                    }
                    Transform[] old_bones = skinned.bones;
                    List<Transform> new_bones = new List<Transform>();

                    List<Transform> remain_new_bones = new List<Transform>();//保留骨骼
                    List<Transform> additional_bones = new List<Transform>();//新增骨骼


                    // Each bone keeps its array position, so the mesh's bone weights stay valid. A
                    // same-named bone is swapped for the unit's, and an unmatched bone stays as
                    // the equipment's own. Example: [Spine, Hand_R, Cape01], with the point having
                    // Spine and Hand_R, becomes [unit Spine, unit Hand_R, equipment Cape01].
                    foreach (Transform old_bone in old_bones)
                    {
                        Transform new_bone;
                        if (org_bones_dic.TryGetValue(old_bone.name, out new_bone))
                        {
                            new_bones.Add(new_bone);
                            remain_new_bones.Add(new_bone);
                        }
                        else
                        {
                            new_bones.Add(old_bone);
                            additional_bones.Add(old_bone);
                        }
                    }
                    skinned.bones = new_bones.ToArray();

                    Transform new_bone_rootbone;
                    // The root bone is swapped only when a same-named bone exists; otherwise the
                    // equipment keeps its own root.
                    if (org_bones_dic.TryGetValue(skinned.rootBone.name, out new_bone_rootbone))
                    {
                        skinned.rootBone = new_bone_rootbone;
                    }
                }
            }

            /***附加动画控制器***/
            if (null != EquipmentAnimators && EquipmentAnimators.Count > 0)
            {
                AnimatorList target_animator_list = null;
                // The TroopUnit's AnimatorList takes precedence, and the raw object is used only
                // when no unit is given. The list is remembered so that OnEnable and OnDisable can
                // keep it in step.
                if (null != troop_unit)
                {
                    target_animator_list = troop_unit.GetComponent<AnimatorList>();
                }
                else if (null != troop_unit_object)
                {
                    target_animator_list = troop_unit_object.GetComponent<AnimatorList>();
                }
                

                if (null != target_animator_list)
                {
                    RecUnitAnimatorList = target_animator_list;
                    foreach (Animator ector in EquipmentAnimators)
                    {
                        if (null == ector)
                        {
                            continue;
                        }
                        target_animator_list.Anims.Add(ector);
                    }
                }


            }
        }

        /// <summary>
        /// Makes sure the object carries an EquipmentItemInfo; when none exists, one is added on
        /// the root with UnitID set to EquipmentKey.
        /// </summary>
        private void Awake()
        {
            
            EquipmentItemInfo equip_info = GetComponentInChildren<EquipmentItemInfo>(true);
            if (null == equip_info)
            {
                equip_info = gameObject.AddComponent<EquipmentItemInfo>();
                equip_info.UnitID = EquipmentKey;
            }
        }



        void OnEnable()
        {
            // Re-adds this copy's animators when it becomes active again, skipping any already
            // listed so that repeated enables add no duplicates.
            if (null != RecUnitAnimatorList && null != EquipmentAnimators)
            {
                foreach (Animator anim_item in EquipmentAnimators)
                {
                    if (null == anim_item)
                    {
                        continue;
                    }

                    if (RecUnitAnimatorList.Anims.Contains(anim_item))
                    {
                        continue;
                    }

                    RecUnitAnimatorList.Anims.Add(anim_item);
                }
            }
        }

        private void Start()
        {
            try
            {
                // Only the shield key notifies the owning TroopUnit found up the hierarchy; any
                // exception raised here is swallowed.
                if (EquipmentKey == "Equipment_Shield")
                {
                    TroopUnit owner_unit = GetComponentInParent<TroopUnit>();
                    if (null != owner_unit)
                    {
                        owner_unit.OnEuqipmentUpdate(EquipmentKey, this.gameObject);
                    }
                }
            }
            catch
            {

            }
        }

        private void OnDisable()
        {
            // Removes the animators from the recorded AnimatorList, so an inactive copy is no
            // longer listed there.
            if (null != RecUnitAnimatorList && null != EquipmentAnimators)
            {
                foreach (Animator anim_item in EquipmentAnimators)
                {
                    if (null == anim_item)
                    {
                        continue;
                    }
                    RecUnitAnimatorList.Anims.Remove(anim_item);
                }
            }
        }
    }
}
