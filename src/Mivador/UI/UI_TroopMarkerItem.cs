/*
 * Keeps a marker on the UI canvas pinned to a troop. Each frame it projects the troop's position
 * and clamps the result to the canvas edge. It shows the troop's icon only while the troop is
 * off-screen or behind the camera. Init picks the icon matching the captain's kill-count key and
 * starts a scale effect. The marker destroys itself once its troop is gone and leaves its
 * controller's list on destroy.
 */
using System.Collections;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.UI
{
    public class UI_TroopMarkerItem : MonoBehaviour
    {
        public float InitSize = 1f;
        public float Radius = 2f;
        public int Lasting = 10;

        public RectTransform rt;
        [System.Serializable]
        public class ItemIcon
        {
            public string Key;
            public GameObject Icon;
        }
        public List<ItemIcon> ListIcons = new List<ItemIcon>();
        public RectTransform ImgArrow;
        public Troop MarkingTroop;

        public GameObject _ActiveIcon;
        public UI_TroopMarkerController _Controller;
        bool _init = false;

        void Awake()
        {
            if (rt == null)
            {
                rt = GetComponent<RectTransform>();
            }
            foreach (var item in ListIcons)
            {
                item.Icon.SetActive(false);
            }
        }
        // Update is called once per frame
        void Update()
        {
            if(MarkingTroop == null)
            {
                Destroy(gameObject);
                return;
            }
            if(MarkingTroop.transform.position.y < -10)
            {
                return;
            }
            // If Init never started the effect, the first Update starts it; the coroutine sets
            // _init before its first yield, so it starts only once.
            if (!_init)
            {
                StartCoroutine(CoHighlighting());
            }
            Vector3 pos = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.WorldToScreenPoint(MarkingTroop.transform.position) : Camera.main.WorldToScreenPoint(MarkingTroop.transform.position);
            // A negative z means the troop is behind the camera, where the projected point comes
            // out mirrored; forceSetPosIntoRect then puts the marker on the opposite edge, and it
            // is always shown.
            bool enable = pos.z < 0;
            bool show = enable;
            Vector2 localPos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(_Controller.GOCanvas, pos, null, out localPos);
            if (enable)
            {
                localPos = forceSetPosIntoRect(_Controller.GOCanvas.rect, localPos);
            }
            else
            {
                show = SetPosIntoRect(_Controller.GOCanvas.rect, localPos, out localPos);
            }
            if (_ActiveIcon != null)
            {
                _ActiveIcon.SetActive(show);
            }
            rt.anchoredPosition = localPos;
        }

        public void Init(Troop troop)
        {
            try
            {
                MarkingTroop = troop;
                if(MarkingTroop == null)
                {
                    return;
                }
                // Find returns null when no key matches, so reading Icon throws and the empty
                // catch swallows it; the effect then starts from Update instead.
                var go = ListIcons.Find(i => i.Key == troop.CaptainUnit?.UnitKillCountKey).Icon;
                if(go != null)
                {
                    _ActiveIcon = go;
                }
                StartCoroutine(CoHighlighting());
            }
            catch { 
            }
        }

        /// <summary>
        /// Moves pos onto the rect edge, inset by Radius, along the line from the rect centre, and
        /// returns whether pos lay outside the rect. Example: for a rect from (-400,-300) sized 800
        /// by 600, Radius 2 and pos (800,300), the horizontal-edge candidate lands near x 795,
        /// outside the rect, so the point near (398,149) is used and true is returned.
        /// </summary>
        bool SetPosIntoRect(Rect rect, Vector2 pos, out Vector2 retPos)
        {
            Vector2 center = rect.position + rect.size / 2;
            Vector2 dir = center - pos;
            dir.Normalize();
            Vector2 vA = center - dir * ((rect.height / 2 - Radius) / Mathf.Abs(dir.y));
            Vector2 vB = center - dir * ((rect.width / 2 - Radius) / Mathf.Abs(dir.x));
            if (vA.x > rect.x && vA.x < rect.x + rect.width)
            {
                retPos = vA;
            }
            else
            {
                retPos = vB;
            }
            bool result = false;
            if(pos.x>rect.width+rect.x)
            {
                result = true;
            }
            if(pos.y>rect.height+rect.y)
            {
                result = true;
            }
            if(pos.x < rect.x)
            {
                result = true;
            }
            if (pos.y < rect.y)
            {
                result = true;
            }
            return result;
        }
        
        /// <summary>
        /// Same edge projection with the direction flipped, so the marker goes to the edge opposite
        /// pos; there is no visibility test.
        /// </summary>
        Vector2 forceSetPosIntoRect(Rect rect, Vector2 pos)
        {
            Vector2 center = rect.position + rect.size / 2;
            Vector2 dir = center - pos;
            dir.Normalize();
            Vector2 vA = center + dir * ((rect.height / 2 - Radius) / Mathf.Abs(dir.y));
            Vector2 vB = center + dir * ((rect.width / 2 - Radius) / Mathf.Abs(dir.x));
            if (vA.x > rect.x && vA.x < rect.x + rect.width)
            {
                return vA;
            }
            return vB;
        }
        void OnDestroy()
        {
            _Controller?.ListItems?.Remove(this);
            StopAllCoroutines();
        }
        IEnumerator CoHighlighting()
        {
            _init = true;
            for (int i = Lasting; i >= 0; --i)
            {
                // Scale moves linearly from InitSize to 1 over Lasting + 1 frames; InitSize 3 with
                // Lasting 10 gives 3, 2.8 and so on down to 1.
                rt.localScale = Vector3.one * (InitSize * i / Lasting + (float)(Lasting - i) / Lasting);
                yield return null;
            }
        }
    }
}
