/*
 * Shows a row of buttons above a unit by keeping a pool of BubbleButtonItem instances under
 * GOButtonContainer and binding the first ones to the given items.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Mivador.Unit;

namespace Mivador.UI
{
    // 掛在 Unit 身上顯示按鍵的泡泡 Component。
    public partial class ButtonBubbleView : BaseBubbleView
    {
        public GameObject PrefabButtonItem;         // 按鍵物件
        public Transform GOButtonContainer;         // 會在角色上顯示的按鍵物件（lifebar）相對角色的位置
        public List<BubbleButtonItem> _ListItem;

        public void UpdateButtons(List<ButtonItem> items)
        {
            if (items == null)
            {
                return;
            }

            // The pool only grows, and the prefab must carry BubbleButtonItem because the
            // component is used unchecked. Example: 3 pooled and 5 items creates 2; a later call
            // with 2 items hides the last 3. A null list changes nothing and an empty one hides
            // all.
            while (this._ListItem.Count < items.Count)
            {
                var go = GameObject.Instantiate(this.PrefabButtonItem, this.GOButtonContainer);
                var item = go.GetComponent<BubbleButtonItem>();

                this._ListItem.Add(item);
            }

            for (int i = 0; i < this._ListItem.Count; i++)
            {
                var item = this._ListItem[i];

                if (i < items.Count)
                {
                    var param = items[i];
                    item.gameObject.SetActive(true);
                    item.Init(param);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
        }
    }
}
