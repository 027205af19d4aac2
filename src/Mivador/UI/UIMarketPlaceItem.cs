/*
 * One tile in the market or inventory list, showing a price, a count and an icon. It colours the
 * price by whether its budget covers it. Pointer drags become a floating copy of the icon plus
 * calls to callbacks added by the list's controller. A drag is acted on only while the budget
 * covers the cost.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Mivador.UI
{
    public class UIMarketPlaceItem : MonoBehaviour, IUIMarketPlaceItem, IDragHandler, IEndDragHandler, IBeginDragHandler
    {
        public Text TxtCount;
        public Text TxtCost;
        public Image ImgIcon;

        public GameObject GoDrag;

        /// <summary>
        /// Setting Cost re-applies the stored budget, so the price colour follows the new cost.
        /// </summary>
        public int Cost
        {
            get => _cost;
            set
            {
                _cost = value;
                Budget = _budget;
                this.TxtCost?.SetText(value.ToString());
            }
        }

        public int OrgCost { get; set; } = 100; // 出售折价之前的价格
        /// <summary>
        /// Write-only. The price shows white when the budget covers the cost and red otherwise; for
        /// example, a budget of 40 against a cost of 50 turns red.
        /// </summary>
        public int Budget
        {
            set
            {
                _budget = value;
                this.TxtCost?.SetColor(_budget >= _cost ? Color.white : Color.red);
            }
        }

        public int Count
        {
            get => _count;
            set
            {
                _count = value;
                this.TxtCount?.SetText(value.ToString());
            }
        }

        public Image Icon => ImgIcon;

        protected Action<PointerEventData> _onDragEnd;
        protected Action<PointerEventData> _onDragBegin;
        protected Action<PointerEventData> _onDragging;

        protected bool _isDragMode = false;
        protected int _cost = 100;
        protected int _budget;
        protected int _count = 1;

        public GameObject Go => gameObject;
        public string ID { get; set; }

        public void AddDragEndListener(Action<PointerEventData> callbackFunc)
        {
            _onDragEnd += callbackFunc;
        }

        public void AddDragListener(Action<PointerEventData> callbackFunc)
        {
            _onDragging += callbackFunc;
        }

        public void AddDragBeginListener(Action<PointerEventData> callbackFunc)
        {
            _onDragBegin += callbackFunc;
        }

        public void CancelDrag()
        {
            _isDragMode = false;
        }

        /// <summary>
        /// Checked at the start of a drag, on each move and at the end. An unaffordable tile
        /// therefore never shows the floating icon or fires its callbacks.
        /// </summary>
        private bool CanDrag => this._budget >= this._cost && _isDragMode;

        public void OnBeginDrag(PointerEventData eventData)
        {
            _isDragMode = true;

            if (!CanDrag)
            {
                return;
            }

            // The floating GoDrag copies this tile's sprite and starts at the pointer position.
            GoDrag?.SetActive(true);
            GoDrag.GetComponent<Image>().sprite = ImgIcon.sprite;
            GoDrag.transform.position = eventData.position;

            _onDragBegin?.Invoke(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!CanDrag)
            {
                return;
            }
            GoDrag.transform.position = eventData.position;
            _onDragging?.Invoke(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!CanDrag)
            {
                return;
            }

            // The floating icon is hidden before the controller's drop callback runs, and then
            // drag mode ends.
            GoDrag?.SetActive(false);
            _onDragEnd?.Invoke(eventData);
            _isDragMode = false;
        }
    }
}
