/*
 * While enabled, drives the shader float "_ColorLerp" on every material slot of the listed
 * renderers, ramping it from 0 to 1 and back over ColorTintTime seconds each way, without end.
 * OnEnable and OnDisable start and stop a single coroutine held in _current_color_tint. That
 * coroutine shares timecounter, lerp_value and tint_to_white, which ResetParameters clears at each
 * start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LORVIRA.Equipment 
{
    public class EquipmentMaterialTwitch : MonoBehaviour
    {
        public List<SkinnedMeshRenderer> SkinnedMeshRenderers = new List<SkinnedMeshRenderer>();
        public List<MeshRenderer> MeshRenderers = new List<MeshRenderer>();
        /// <summary>
        /// Seconds per half-cycle: at 1.0 the value climbs from 0 to 1 in about one second and
        /// falls back in another.
        /// </summary>
        public float ColorTintTime = 1.0f;

        bool tint_to_white = true;
        float timecounter = 0.0f;
        float lerp_value = 0.0f;

        // Basic colortint shader coroutine, lerp between color tint and white
        protected IEnumerator _current_color_tint;
        /// <summary>
        /// Writes the tint value into the given block and returns that same block so it can go
        /// straight into SetPropertyBlock.
        /// </summary>
        protected MaterialPropertyBlock GetColorTintMaterial(MaterialPropertyBlock property_block, float lerp_value)
        {
            property_block.SetFloat("_ColorLerp", lerp_value);
            return property_block;
        }
        protected IEnumerator Co_ColorTint()
        {
            // Each start begins at 0 heading toward 1 and waits one frame before the first write.
            ResetParameters();
            yield return null;

            while (true)
            {
                foreach (SkinnedMeshRenderer smr in SkinnedMeshRenderers)
                {
                    if (smr == null) { continue; }
                    for (int i = 0; i < smr.materials.Length; ++i)
                    {
                        if (smr.materials[i] == null) { continue; }
                        MaterialPropertyBlock property_block = new MaterialPropertyBlock();
                        // Reads the block already set on material slot i first, so other
                        // per-renderer overrides survive and only _ColorLerp is replaced; null
                        // slots are skipped.
                        smr.GetPropertyBlock(property_block, i);
                        smr.SetPropertyBlock(GetColorTintMaterial(property_block, lerp_value), i);
                    }
                }

                foreach (MeshRenderer smr in MeshRenderers)
                {
                    if (smr == null) { continue; }
                    List<Material> material_list = new List<Material>();
                    smr.GetMaterials(material_list);
                    for (int i = 0; i < material_list.Count; ++i)
                    {
                        if (material_list[i] == null) { continue; }
                        MaterialPropertyBlock property_block = new MaterialPropertyBlock();
                        smr.GetPropertyBlock(property_block, i);
                        smr.SetPropertyBlock(GetColorTintMaterial(property_block, lerp_value), i);
                    }
                }

                // The renderers above receive the value from the previous frame's update. Example
                // with ColorTintTime 1 and 0.25 s frames: 0.25, 0.5, 0.75, 1.0; at 1.25 the value
                // clamps to 1, the counter exceeds the time, resets and the direction flips.
                // Unscaled time keeps this running when timeScale is 0.
                if (tint_to_white)
                {
                    timecounter += Time.unscaledDeltaTime;
                    lerp_value = Mathf.Lerp(0, 1, Mathf.Clamp01(timecounter / ColorTintTime));
                    if (timecounter > ColorTintTime) { timecounter = 0.0f; tint_to_white = false; }
                }
                else
                {
                    timecounter += Time.unscaledDeltaTime;
                    lerp_value = Mathf.Lerp(1, 0, Mathf.Clamp01(timecounter / ColorTintTime));
                    if (timecounter > ColorTintTime) { timecounter = 0.0f; tint_to_white = true; }
                }
                yield return null;
            }
        }
        protected void ResetParameters()
        {
            timecounter = 0.0f;
            tint_to_white = true;
            lerp_value = 0.0f;
        }
        public void StartColorTint()
        {
            // Stopping first ensures a restart never leaves two coroutines writing the same
            // properties.
            StopColorTint();
            _current_color_tint = Co_ColorTint();
            StartCoroutine(_current_color_tint);
        }
        public void StopColorTint()
        {
            if (_current_color_tint != null)
            {
                StopCoroutine(_current_color_tint);
                _current_color_tint = null;
            }
        }

        // Life cycle
        private void OnEnable()
        {
            StartColorTint();
        }
        private void OnDisable()
        {
            StopColorTint();
        }
    }
}
