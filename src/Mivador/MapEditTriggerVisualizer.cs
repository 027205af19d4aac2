/*
 * Draws one trigger as a box: it turns two corners, a collider or a center and size into a
 * grid-snapped minimum and maximum corner. It places the object at the minimum corner and scales a
 * child visual and its own BoxCollider to match, so the box can be raycast. It also sets the
 * emission colour for the normal, highlighted and selected states.
 */
using UnityEngine;

namespace Mivador
{
    public class MapEditTriggerVisualizer : MonoBehaviour
    {
        public GameObject GOVisualizer;
        public float Bleeding = 0.1f;
        public Color Normal;
        public Color Highlighted;
        public Color Selected;
        // container center
        private Vector3 _TriggerCenter;
        public Vector3 TriggerPos;
        public Vector3 TriggerSize;
        public ItemTriggerInfo Info;
        bool _IsSelected = false;

        public bool HasTriggerInfo => Info != null;
        public Vector3 TriggerCenter => _TriggerCenter + TriggerPos;
        public float Height => _TriggerCenter.y * 2;

        public Vector3 AnchorNE => TriggerPos + 2 * (_TriggerCenter.x0z());
        /// <summary>
        /// AnchorSW is the minimum corner; the other anchors add parts of twice _TriggerCenter,
        /// which is TriggerSize, to reach the other footprint corners.
        /// </summary>
        public Vector3 AnchorNW => TriggerPos + 2 * (_TriggerCenter._00z());
        public Vector3 AnchorSE => TriggerPos + 2 * (_TriggerCenter.x00());
        public Vector3 AnchorSW => TriggerPos;

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                RefreshColor();
            }
        }

        /// <summary>
        /// Sorts the two corners per axis and spans from y 0 to MaxHeight, so p1=(3,5,1),
        /// p2=(1,0,4), MaxHeight=2 gives Lp=(1,0,1), Rp=(3,2,4).
        /// </summary>
        public void SetVisualizer(Vector3 p1, Vector3 p2, float MaxHeight)
        {
            // use Maxheight
            if (GOVisualizer == null)
            {
                return;
            }
            Vector3 Lp = new Vector3(Mathf.Min(p1.x, p2.x), 0, Mathf.Min(p1.z, p2.z));
            Vector3 Rp = new Vector3(Mathf.Max(p1.x, p2.x), MaxHeight, Mathf.Max(p1.z, p2.z));
            _SetVisualizer(Lp, Rp);
        }
        public void SetVisualizer(BoxCollider collider)
        {
            // Adds the collider's center to its transform's position and uses its size as is.
            var pos = collider.center + collider.transform.position;
            var size = collider.size;
            Vector3 Lp = pos - size / 2;
            Vector3 Rp = pos + size / 2;

            if (GOVisualizer == null)
            {
                return;
            }
            _SetVisualizer(Lp, Rp);
        }

        public void SetVisualizer(Vector3 center, Vector3 size)
        {
            // Shrinks size by one grid cell before halving; the half-cell padding added later in
            // _SetVisualizer restores the outer edges horizontally.
            Vector3 Lp = center - (size - GameUtility.GridSize) / 2;
            Vector3 Rp = center + (size - GameUtility.GridSize) / 2;
            if (GOVisualizer == null)
            {
                return;
            }
            _SetVisualizer(Lp, Rp);
        }

        private void _SetVisualizer(Vector3 Lp, Vector3 Rp)
        {
            Lp = GameUtility.NormalizePositionV3(Lp, false);
            Lp = Lp - GameUtility.GridSize.x0z() / 2;

            Rp = GameUtility.NormalizePositionV3(Rp, false);
            Rp = Rp + GameUtility.GridSize.x0z() / 2;

            TriggerSize = Rp - Lp;
            // Bleeding enlarges every axis slightly, by 0.1 with the default value.
            GOVisualizer.transform.localScale = TriggerSize + Bleeding * Vector3.one;
            _TriggerCenter = (Rp - Lp) / 2;
            GOVisualizer.transform.localPosition = _TriggerCenter;

            // The collider gets the same enlarged box so mouse raycasts hit what is drawn.
            var col = GetComponent<BoxCollider>();
            if(col != null)
            {
                // just same as visualier
                var scale = TriggerSize + Bleeding* Vector3.one;
                col.size = scale;
                col.center = _TriggerCenter;
            }
            transform.position = Lp;
            TriggerPos = Lp;
        }

        public void SetHeightLighted(bool Highlight = true)
        {
            if (GOVisualizer == null)
            {
                return;
            }
            // The selected colour takes priority, so removing the highlight from a selected box
            // keeps it selected-coloured.
            if (Highlight && !IsSelected)
            {
                var Mr = GOVisualizer.GetComponent<Renderer>();
                Mr.material.SetColor("_EmissionColor", Highlighted);
            }
            else if(IsSelected)
            {
                var Mr = GOVisualizer.GetComponent<Renderer>();
                Mr.material.SetColor("_EmissionColor", Selected);
            }
            else
            {
                var Mr = GOVisualizer.GetComponent<Renderer>();
                Mr.material.SetColor("_EmissionColor", Normal);
            }
        }
        public void RefreshColor()
        {
            if (IsSelected)
            {
                var Mr = GOVisualizer.GetComponent<Renderer>();
                Mr.material.SetColor("_EmissionColor", Selected);
            }
            else
            {
                var Mr = GOVisualizer.GetComponent<Renderer>();
                Mr.material.SetColor("_EmissionColor", Normal);
            }
        }
    }
}
