/*
 * Snaps a ScrollRect to its child items. After a drag ends or a target is requested,
 * UpdateTargetPos picks, for each axis separately, the item position nearest a given scroll
 * position. Update then eases the normalized scroll position toward it every frame while no drag
 * is in progress. Positions are in content pixels measured from the top-left with y growing
 * downward; GetRTAnchor and GetContentPos convert item anchors and the normalized position into
 * that shared space. UpdateContent must run after the content's children change, since the
 * candidate items are a snapshot of its active children. Keyboard or gamepad moves are only
 * reported through OnStep, as -1 or +1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Scroll_ElasticStep : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IMoveHandler
    {
        public event Action<int> OnStep;
        /// <summary>
        /// The scroll axes are copied from the ScrollRect once, in Init. Only these axes are
        /// snapped or range-checked.
        /// </summary>
        bool m_init, m_controlHorizontal, m_controlVertical;
        ScrollRect ScrollController;
        RectTransform RTTarget;
        LayoutGroup TargetLayout;
        RectTransform RTViewPort;
        bool m_dragging;

        [Range(0f, 1f)]
        public float maxSpeed = 1f;

        /// <summary>
        /// Normalized distance below which Update jumps straight to the target instead of easing
        /// toward it.
        /// </summary>
        float tolerance = 0.01f;
        List<RectTransform> ListContentItems = new List<RectTransform>();

        Vector2 ContentSize;
        /// <summary>
        /// TargetPos is the snap position in content pixels. TargetOffset holds the layout's left
        /// and top padding.
        /// </summary>
        Vector2 TargetPos, TargetOffset;


        [SerializeField] MoveDirection prevDir;
        [SerializeField] MoveDirection nextDir;


        public void OnBeginDrag(PointerEventData eventData)
        {
            m_dragging = true;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            m_dragging = false;
            UpdateTargetPos();
        }

        public void UpdateTargetPos()
        {
            // ContentSize is the scrollable range, the content size minus the viewport size: 1000
            // and 400 give 600. It must be set before GetContentPos, which scales by it.
            ContentSize = RTTarget.rect.size - RTViewPort.rect.size;
            UpdateTargetPos(GetContentPos());
        }

        public void UpdateTargetPos(Vector2 currentPos)
        {
            ContentSize = RTTarget.rect.size - RTViewPort.rect.size;
            if (TargetLayout != null)
            {
                // Removing the padding gives the first item position 0, so snapping to it reaches
                // the very start.
                TargetOffset = new Vector2(TargetLayout.padding.left, TargetLayout.padding.top);
            }

            if (ListContentItems.Count == 0)
            {
                TargetPos = Vector2.zero;
                return;
            }

            var nearestXDist = float.MaxValue;
            var nearestYDist = float.MaxValue;

            // x and y are chosen independently, so in a grid they may come from different items.
            foreach (var trans in ListContentItems)
            {
                var rtPos = GetRTAnchor(trans) - TargetOffset;
                var xDist = Mathf.Abs(rtPos.x - currentPos.x);
                var yDist = Mathf.Abs(rtPos.y - currentPos.y);
                // Items past the scrollable range on a controlled axis are skipped, because the
                // view cannot scroll far enough to align them. With a range of 600, an item at 700
                // is never a target.
                if ((rtPos.x <= ContentSize.x || !m_controlHorizontal) &&
                    (rtPos.y <= ContentSize.y || !m_controlVertical))
                {
                    if (xDist < nearestXDist)
                    {
                        nearestXDist = xDist;
                        TargetPos.x = rtPos.x;
                    }

                    if (yDist < nearestYDist)
                    {
                        nearestYDist = yDist;
                        TargetPos.y = rtPos.y;
                    }
                }
            }
        }

        public Vector2 GetRTAnchor(RectTransform rt)
        {
            var pos = rt.anchoredPosition + rt.rect.position.x0() - rt.rect.position._0y();
            // Negated so that items lower down get a larger y, matching the downward y used by
            // GetContentPos.
            pos.y = -pos.y;
            return pos;
        }

        private Vector2 GetContentPos()
        {
            // Vertical normalized position is 1 at the top, so y is measured down from the top
            // like item positions.
            var pos = ContentSize * ScrollController.normalizedPosition;
            pos.y = ContentSize.y - pos.y;
            return pos;
        }

        public void SetObjectInViewport(RectTransform target)
        {
            var contentPos = GetContentPos();
            var targetPos = GetRTAnchor(target);
            // The target is fully visible when the scroll position lies between minPosToView and
            // maxPosToView. At minPosToView the target's far edge meets the viewport's far edge;
            // at maxPosToView its near edge meets the near edge. A viewport of 400 and an item at
            // 1000 with height 100 give a range of 700 to 1000.
            Vector2 minPosToView = targetPos - RTViewPort.rect.size + target.rect.size;
            Vector2 maxPosToView = targetPos;

            var setPos = contentPos;
            // Clamping moves the view only as far as needed. UpdateTargetPos then snaps that
            // position to the nearest item.
            setPos.x = Mathf.Clamp(setPos.x, minPosToView.x, maxPosToView.x);
            setPos.y = Mathf.Clamp(setPos.y, minPosToView.y, maxPosToView.y);

            UpdateTargetPos(setPos);
        }

        public bool IsObjectInViewport(RectTransform target)
        {
            var contentPos = GetContentPos();
            var targetPos = GetRTAnchor(target);
            Vector2 minPosToView = targetPos - RTViewPort.rect.size + target.rect.size;
            Vector2 maxPosToView = targetPos;

            var setPos = contentPos;
            bool result = true;
            // An axis the ScrollRect does not scroll never makes the result false.
            if (m_controlHorizontal)
            {
                if (setPos.x < minPosToView.x || setPos.x > maxPosToView.x)
                    result = false;
            }

            if (m_controlVertical)
            {
                if (setPos.y < minPosToView.y || setPos.y > maxPosToView.y)
                    result = false;
            }

            return result;
        }

        /// <summary>
        /// 获取相关物件在当前视口中的相对位置
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        public Vector2 GetRelevantPosInViewport(RectTransform target)
        {
            var contentPos = GetContentPos();
            Vector2 minPosToView = contentPos;
            Vector2 maxPosToView = contentPos + RTViewPort.rect.size;
            var targetPos = GetRTAnchor(target);
            // Mathf.InverseLerp clamps to the range 0 to 1. 0 means at or before the viewport's
            // near edge and 1 means at or past its far edge. A view at 300, a viewport of 400 and
            // an item at 500 give 0.5.
            return new Vector2(
                Mathf.InverseLerp(minPosToView.x, maxPosToView.x, targetPos.x),
                Mathf.InverseLerp(minPosToView.y, maxPosToView.y, targetPos.y)
            );
        }

        private void Start()
        {
            Init();
        }

        void Init()
        {
            if (m_init)
                return;
            m_init = true;
            ScrollController = this.GetComponent<ScrollRect>();
            m_controlHorizontal = ScrollController.horizontal;
            m_controlVertical = ScrollController.vertical;

            RTTarget = ScrollController.content;
            TargetLayout = RTTarget.GetComponent<LayoutGroup>();
            RTViewPort = ScrollController.viewport;

            UpdateContent();
        }

        public void UpdateContent()
        {
            Init();
            if (RTTarget == null)
                return;
            // The layouts are rebuilt immediately so that the rect sizes and positions read
            // afterwards are current.
            LayoutRebuilder.ForceRebuildLayoutImmediate(RTTarget);
            LayoutRebuilder.ForceRebuildLayoutImmediate(RTViewPort);

            ListContentItems = new List<RectTransform>();

            for (int i = 0; i < RTTarget.childCount; i++)
            {
                var trans = RTTarget.GetChild(i);
                // Only active children become snap targets, kept in child order.
                if (trans.gameObject.activeSelf)
                    ListContentItems.Add(trans.GetComponent<RectTransform>());
            }
        }


        private void Update()
        {
            // While a drag is in progress, the ScrollRect is left alone so the snap does not fight
            // the user.
            if (m_dragging)
                return;

            Vector2 targetScrollPos = TargetPos / ContentSize;
            // Flipped because normalized y is 1 at the top, while TargetPos y grows downward.
            targetScrollPos.y = 1f - targetScrollPos.y;
            Vector2 currentScrollPos = ScrollController.normalizedPosition;
            // An axis with no scroll range is skipped, so a division by a zero size on that axis
            // is never applied.
            if (m_controlHorizontal && this.ContentSize.x > 0)
            {
                float x = targetScrollPos.x;

                // Each frame covers the fraction maxSpeed of the remaining gap. From 0.2 toward
                // 0.8 with maxSpeed 0.5, the position goes to 0.5 and then to 0.65. Within
                // tolerance, or with maxSpeed 1, it lands exactly on the target.
                if (Mathf.Abs(x - currentScrollPos.x) > tolerance)
                    x = Mathf.Lerp(currentScrollPos.x, targetScrollPos.x, maxSpeed);

                ScrollController.horizontalNormalizedPosition = x;
            }

            if (m_controlVertical && this.ContentSize.y > 0)
            {
                float y = targetScrollPos.y;

                if (Mathf.Abs(y - currentScrollPos.y) > tolerance)
                    y = Mathf.Lerp(currentScrollPos.y, targetScrollPos.y, maxSpeed);

                ScrollController.verticalNormalizedPosition = y;
            }
        }

        public void OnMove(AxisEventData eventData)
        {
            if (eventData.moveDir == prevDir)
                OnStep?.Invoke(-1);
            else if (eventData.moveDir == nextDir)
                OnStep?.Invoke(1);
            // The event is marked used for every direction, not only for the two step directions.
            eventData.Use();
        }
    }
}
