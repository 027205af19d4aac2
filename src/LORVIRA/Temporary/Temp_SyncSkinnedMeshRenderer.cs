/*
 * Retargets a SkinnedMeshRenderer onto another skeleton. It indexes every transform under
 * TargetParentBone by name, then builds TargetSMR's bone array by replacing each of OriginalSMR's
 * bones with the same-named transform from that index. The method is run from the component's
 * context menu.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LORVIRA.Temporary
{
    public class Temp_SyncSkinnedMeshRenderer : MonoBehaviour
    {
        public SkinnedMeshRenderer TargetSMR;
        public SkinnedMeshRenderer OriginalSMR;
        public Transform TargetParentBone;

        /// <summary>
        /// Keyed by transform name. Dictionary.Add throws if two transforms under TargetParentBone
        /// share a name.
        /// </summary>
        private Dictionary<string, Transform> dict_target_bones = new Dictionary<string, Transform>();

        [ContextMenu("Sync bones between Skinned Mesh Renderer")]
         public void SyncSMR()
        {
            dict_target_bones.Clear();
            // Passing true includes inactive bones, and the result also contains TargetParentBone
            // itself.
            var comp_trans = TargetParentBone.GetComponentsInChildren<Transform>(true);
            if (comp_trans == null)
            {
                return;
            }

            foreach (var item in comp_trans)
            {
                dict_target_bones.Add(item.name, item);
            }

            var source_bones = OriginalSMR.bones;
            var target_bones = new List<Transform>();
            // Source bones with no same-named target keep the source bone, so the result keeps
            // the same length and order as the source array.
            foreach (var item_ref in source_bones)
            {
                Transform comp;
                if (dict_target_bones.TryGetValue(item_ref.name, out comp))
                {
                    target_bones.Add(comp);
                }
                else
                {
                    target_bones.Add(item_ref);
                }
            }

            TargetSMR.bones = target_bones.ToArray();
            // The root bone is copied from the original renderer as is, not looked up by name.
            TargetSMR.rootBone = OriginalSMR.rootBone;
        }
    }

}
