/*
 * Draws one tile of a map-editing area outline. It places itself at a grid cell, picks an edge
 * variant and a rotation from a 4-bit neighbor mask, and shows corner pieces from a corner mask.
 * While UpdateAlpha is on, Update eases the shown alpha toward the Alpha target each frame, and
 * SetAlpha pushes the result to every cached renderer through one property block. Awake must run
 * first, because it fills the renderer-to-color cache that SetAlpha reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

#pragma warning disable CS0168
#pragma warning disable CS0169
#pragma warning disable CS0649
#pragma warning restore CS0108
#pragma warning restore CS1570

namespace Mivador
{
    public class MapEditAvailableAreaIndicatorItem : MonoBehaviour
    {
        public GameObject GOItem;
        public GameObject GOCollider;
        public GameObject GOCornerNW;
        public GameObject GOCornerNE;
        public GameObject GOCornerSW;
        public GameObject GOCornerSE;
        public GameObject GOEdge01;
        public GameObject GOEdge02;
        public GameObject GOEdge03;
        public GameObject GOEdge05;
        public GameObject GOEdge06;
        public GameObject GOEdge07;

        /// <summary>
        /// Edge shapes matched against the rotated 4-bit adjacency mask; with rotation they cover
        /// every 4-bit value, and 15 also serves as the mask that keeps only the low four bits.
        /// </summary>
        public const int Case01 = 15;
        public const int Case02 = 7;
        public const int Case03 = 3;
        public const int Case05 = 5;
        public const int Case06 = 2;
        public const int Case07 = 0;

        private Animator animator;


        /// <summary>
        /// Each child mesh renderer mapped to its shared material color, read once in Awake and
        /// used as the base color whenever TintColor is unset.
        /// </summary>
        private Dictionary<MeshRenderer, Color> renders;
        private MaterialPropertyBlock mpb;

        /// <summary>
        /// Alpha currently shown; Update moves it toward the separate Alpha target property.
        /// </summary>
        [Range(0, 1)]
        [SerializeField]
        private float alpha;
        public float Alpha
        {
            get;
            set;
        }
        public bool UpdateAlpha
        {
            get;
            set;
        }

        public int Height
        {
            get;
            private set;
        }

        public Color? TintColor
        {
            get;
            set;
        }

        private void Awake()
        {
            // Without an assigned item, the component's own object is the one shown, hidden and
            // searched for renderers.
            if(GOItem == null)
            {
                GOItem = this.gameObject;
            }
            animator = GetComponent<Animator>();
            // Includes inactive children, so renderers under hidden edge or corner objects are
            // still faded when they appear.
            renders = GOItem.GetComponentsInChildren<MeshRenderer>(true)
               .ToDictionary(m => m, m => m.sharedMaterial.GetColor("_Color"));
        }

        private void Update()
        {
            // Nothing moves until UpdateAlpha is set, and movement stops once the shown alpha
            // reaches the target.
            if (!UpdateAlpha || Mathf.Approximately(alpha, Alpha))
                return;
            int dir = alpha < Alpha ? 1 : -1;
            // Moves 2 units per unscaled second, so a full fade from 0 to 1 takes half a second
            // even when time is scaled; e.g. shown 0.2, target 1 and a 0.1 s frame give 0.4.
            alpha = Mathf.Clamp01(alpha + Time.unscaledDeltaTime * 2f * dir);
            // Clamp the step so the shown alpha never passes the target in either direction.
            if (dir > 0)
            {
                if (alpha > Alpha)
                    alpha = Alpha;
            }
            else if (alpha < Alpha)
                alpha = Alpha;
            SetAlpha(alpha);
        }

        /// <summary>
        /// Drives the Highlight animator bool; does nothing if the object has no Animator.
        /// </summary>
        public void Highlight(bool isOn)
        {
            if (animator)
                animator.SetBool("Highlight", isOn);
        }

        private void SetAlpha(float alpha)
        {
            // At zero alpha the whole item is hidden instead of drawn transparent, and renderer
            // colors are left untouched until it reappears.
            if (Mathf.Approximately(alpha, 0f))
            {
                GOItem.SetActive(false);
                return;
            }
            else if (!GOItem.activeSelf)
            {
                GOItem.SetActive(true);
            }
            if (mpb == null)
                mpb = new MaterialPropertyBlock();
            foreach (var kvp in renders)
            {
                var render = kvp.Key;
                // TintColor, when set, replaces each renderer's own base color, and only the alpha
                // channel is scaled; e.g. a base alpha of 0.8 at alpha 0.5 draws 0.4.
                var c = TintColor ?? kvp.Value;
                c.a *= alpha;
                // Colors go through a property block, so the shared materials themselves stay
                // unchanged.
                mpb.SetColor("_Color", c);
                render.SetPropertyBlock(mpb);
            }
        }

        /// <summary>
        /// 计算单块的Tile
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="adjacencyMask"></param>
        /// <param name="cornerMask"></param>
        public void UpdateHeightAndTile(Vector3Int pos, int adjacencyMask, int cornerMask)
        {
            int rot = 0;
            // Only the low four bits count; higher bits of either mask are dropped.
            adjacencyMask = adjacencyMask & Case01;
            cornerMask = cornerMask & Case01;
            Height = pos.y;
            bool found = false;
            transform.localPosition = GameUtility.GridIndex2PositionV3(pos);
            // Rotates both masks together one quarter turn per pass until the adjacency mask
            // equals an edge case. Every value matches within four passes, so rot ends between 1
            // and 4; e.g. adjacency 1 becomes 8, then 4, then 2 (Case06) after three passes.
            while (rot < 5 && !found)
            {
                cornerMask = rotMaskClockwise(cornerMask);
                adjacencyMask = rotMaskClockwise(adjacencyMask);
                rot++;
                switch (adjacencyMask)
                {
                    case Case01: found = true; SetEdge(1); break;
                    case Case02: found = true; SetEdge(2); break;
                    case Case03: found = true; SetEdge(3); break;
                    case Case05: found = true; SetEdge(5); break;
                    case Case06:found = true; SetEdge(6); break;
                    case Case07: found = true; SetEdge(7); break;
                }
            }
            // The corner mask is passed already rotated, so its bits line up with the rotated
            // adjacency mask.
            SetCorner(adjacencyMask, cornerMask);
            // Turns the tile by -90 degrees about the up axis for each pass made; four passes give
            // a full turn.
            transform.localEulerAngles = transform.localEulerAngles.x0z() - 90 * rot * Vector3.up;
        }

        /// <summary>
        /// Shows only the edge variant with the given number; unassigned edge objects are skipped.
        /// </summary>
        private void SetEdge(int i)
        {
            if (GOEdge01 != null)
                GOEdge01.SetActive(i == 1);
            if (GOEdge02 != null)
                GOEdge02.SetActive(i == 2);
            if (GOEdge03 != null)
                GOEdge03.SetActive(i == 3);
            if (GOEdge05 != null)
                GOEdge05.SetActive(i == 5);
            if (GOEdge06 != null)
                GOEdge06.SetActive(i == 6);
            if (GOEdge07 != null)
                GOEdge07.SetActive(i == 7);
        }

        /// <summary>
        /// Each side with its adjacency bit clear marks its two neighboring corner bits. Each
        /// corner object then shows only while its bit stays clear; e.g. adjacency 7 with corner
        /// mask 0 gives 12, which hides NW and NE and shows SE and SW.
        /// </summary>
        private void SetCorner(int adjacencyMask, int cornerMask)
        {
            if ((adjacencyMask & 8) == 0)//南侧 有邻域空格
                cornerMask |= 12;
            if ((adjacencyMask & 4) == 0)//西侧
                cornerMask |= 6;
            if ((adjacencyMask & 2) == 0)//北侧
                cornerMask |= 3;
            if ((adjacencyMask & 1) == 0)//东侧
                cornerMask |= 9;
            if (GOCornerNW != null)
                GOCornerNW.SetActive((cornerMask & 8) == 0);
            if (GOCornerNE != null)
                GOCornerNE.SetActive((cornerMask & 4) == 0);
            if (GOCornerSE != null)
                GOCornerSE.SetActive((cornerMask & 2) == 0);
            if (GOCornerSW != null)
                GOCornerSW.SetActive((cornerMask & 1) == 0);
        }

        /// <summary>
        /// 把犄角角掩码顺时针旋转
        /// </summary>
        /// <param name="mask"></param>
        /// <returns></returns>
        private int rotMaskClockwise(int mask)
        {
            // Rotates the four bits right by one and wraps bit 0 to bit 3, so 7 becomes 11, then
            // 13, 14 and 7 again.
            return (mask >> 1 & Case01) | (mask << 3 & 8); ;
        }

        private int rotMaskCounterClockwise(int mask)
        {
            return (mask >> 3 & Case01) | (mask << 1 & 8);
        }
    }
}
