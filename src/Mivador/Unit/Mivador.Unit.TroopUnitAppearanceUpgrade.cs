/*
 * Fits an equipment piece onto a unit model. Wear picks a path based on the renderer under this
 * object, and both paths start from the unit's ItemInfo that carries EquipmentKey. For a skinned
 * mesh, the piece moves under that item's parent and rebinds its own bones to the item's bones by
 * name. For a plain mesh, it copies the item's local pose and hides the item. In both cases, a
 * TroopUnitColor is added to the renderer when absent and updated once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitAppearanceUpgrade : MonoBehaviour
    {
        public string EquipmentKey;

        /// <summary>
        /// Replace hides the matched part and Append leaves it visible; only the skinned path reads
        /// this.
        /// </summary>
        public enum EnumWearType
        {
            Append,
            Replace
        }

        public EnumWearType WearType;

        /// <summary>
        /// This piece's skinned renderer, set by WearSkinnedMeshrenderer.
        /// </summary>
        protected SkinnedMeshRenderer _smr;

        private void Awake()
        {
        }

        /// <summary>
        /// Returns the first ItemInfo under the unit, including inactive ones, whose
        /// ContainProperty accepts EquipmentKey, or null if none does. The match uses the
        /// EquipmentKey field.
        /// </summary>
        protected ItemInfo Item(GameObject unit, string key)
        {
            var items = unit.GetComponentsInChildren<ItemInfo>(true);

            if (items == null || items.Length == 0)
            {
                return null;
            }

            foreach (var item in items)
            {
                if (item.ContainProperty(EquipmentKey))
                {
                    return item;
                }
            }

            return null;
        }

        protected void WearMeshrenderer(GameObject unit)
        {
            var ii = Item(unit, EquipmentKey);

            if (null == ii)
            {
                return;
            }

            var iiTf = ii.transform;

            // Adopting the item's parent and local pose puts this piece exactly where the item
            // was.
            transform.SetParent(iiTf.parent);
            transform.localPosition = iiTf.localPosition;
            transform.localRotation = iiTf.localRotation;
            transform.localScale = iiTf.localScale;

            // Takes the first renderer of any kind under this object.
            var smr = GetComponentInChildren<Renderer>();

            if (null != smr &&
                null == smr.GetComponent<TroopUnitColor>())
            {
                smr.gameObject.AddComponent<TroopUnitColor>().Update();
            }

            // The plain-mesh path always hides the original item, whatever WearType says.
            iiTf.gameObject.SetActive(false);
        }

        protected void WearSkinnedMeshrenderer(GameObject unit)
        {
            _smr = GetComponentInChildren<SkinnedMeshRenderer>();

            var ii = Item(unit, EquipmentKey);

            if (null == ii)
            {
                return;
            }

            var smr = ii.GetComponent<SkinnedMeshRenderer>();

            if (null == smr)
            {
                return;
            }

            var smrTf = smr.transform;

            transform.SetParent(smrTf.parent);
            // Reset to the parent's origin at unit scale, since the bones, not this transform,
            // position the skinned mesh.
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;

            var bones = _smr.bones;
            // Maps the item's bones by name. Because the loop runs backwards, the lowest index
            // wins when names repeat.
            var dict = new Dictionary<string, Transform>();
            for (var i = smr.bones.Length - 1; i >= 0; --i)
            {
                dict[smr.bones[i].name] = smr.bones[i];
            }

            // Each of this mesh's bones with a matching name is swapped for the item's bone; bones
            // with no match keep their original transform.
            for (var i = bones.Length - 1; i >= 0; --i)
            {
                if (dict.ContainsKey(bones[i].name))
                {
                    bones[i] = dict[bones[i].name];
                }
            }

            _smr.bones = bones;
            _smr.rootBone = smr.rootBone;

            // 替换模式下隐藏原部件
            if ((EnumWearType.Replace == WearType))
            {
                smr.gameObject.SetActive(false);
            }

            if (null == _smr.GetComponent<TroopUnitColor>())
            {
                _smr.gameObject.AddComponent<TroopUnitColor>().Update();
            }
        }

        public void Wear(GameObject unit)
        {
            // Skinned meshes are checked first; with neither renderer type present, nothing
            // happens.
            if (null != GetComponentInChildren<SkinnedMeshRenderer>())
            {
                WearSkinnedMeshrenderer(unit);
            }
            else if (null != GetComponentInChildren<MeshRenderer>())
            {
                WearMeshrenderer(unit);
            }
        }
    }
}
