/*
 * Describes one bubble button: its caption, icon, click action and owning troop, plus a disposal
 * event that reports that troop.
 */
using System;
using Mivador.Unit;
using UnityEngine;

namespace Mivador.UI
{
    public partial class ButtonBubbleView
    {
        [Serializable]
        public class ButtonItem : System.IDisposable
        {
            public Mivador.Unit.Troop SelectedTroop;                     // 正在選中的 Troop
            public Action ActOnButtonClick;                             // 點擊按鍵該執行的事項
            public string ItemTitle;                                    // 要顯示在按鍵上的文字
            public string ItemKey;                                      // 內部用的識別 key
            public Sprite SprButtonIcon;                                // 另外設定顯示在按鍵上的 icon
            public event Action<Mivador.Unit.Troop> OnDisposed;          // 訂閱用，Dispose 時執行的事件

            public void Dispose()
            {
                // Subscribers receive the troop first; both delegates are then cleared, so a
                // second Dispose fires nothing and the item no longer holds its handlers.
                OnDisposed?.Invoke(this.SelectedTroop);
                OnDisposed = null;
                ActOnButtonClick = null;
            }
        }
    }
}
