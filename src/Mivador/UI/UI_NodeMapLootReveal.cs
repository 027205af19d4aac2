/*
 * A loot reveal panel reached through CurrentBaseT's current instance. OnNewLootGet queues items
 * and opens the panel if it is closed, and each key press outside an animation shows the next
 * queued item, or closes the panel once the queue is empty. The open and close coroutines play
 * Animator states and wait until ExitTime runs out in unscaled time, or until OnPanelOpened or
 * OnPanelClosed clears their flag. They also switch the campaign status to Event and back to Idle.
 * IsPanelClosed is polled by the event dialog before it moves to the next event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Campaign;

namespace Mivador.UI
{
    public class UI_NodeMapLootReveal : CurrentBaseT<UI_NodeMapLootReveal>
    {
        public GameObject GORoot;

        public Image ImgLootIcon;
        public Text TxtLootPrefix;
        public Text TxtLootSuffix;

        public Animator PanelController;

        public Sprite SprFoodIcon;
        public Sprite SprCoinIcon;
        public Sprite SprUnitIcon;

        /// <summary>
        /// The longest time, in unscaled seconds, that each open or close coroutine waits.
        /// </summary>
        public float ExitTime = 1f;
        private float _timerOpen;
        private float _timerClose;

        private Coroutine CoAnimation;

        private bool _PanelOpening;
        private bool _PanelClosing;
        private bool _PanelClosed;

        public Queue<LootRevealItem> QueueLootReveal;

        public bool IsPanelClosed
        {
            get
            {
                // True only once a close has been requested and no open or close coroutine is
                // still running.
                return _PanelClosed && (CoAnimation == null);
            }
        }

        private void Awake()
        {
            base.Awake();

            if (GORoot == null) {
                GORoot = this.gameObject;
            }

            QueueLootReveal = new Queue<LootRevealItem>();

            // Closing without animation hides the panel and sets the closed flag, so the first
            // incoming loot opens it.
            ClosePanel(false);
        }

        private void Update()
        {
            // Key presses are ignored while a panel animation is running.
            if (_PanelClosing || _PanelOpening)
            {
                return;
            }
            if (Input.anyKeyDown)
            {
                NextLoot();
            }
        }

        private void OnDisable()
        {
            base.StopAllCoroutines();
            // Clearing the handle lets later open or close calls start a coroutine and lets
            // IsPanelClosed report true.
            CoAnimation = null;
        }

        public void NextLoot()
        {
            if (QueueLootReveal.Count > 0)
            {
                UpdateUI(QueueLootReveal.Dequeue());
            }
            else
            {
                ClosePanel();
            }
        }

        public void UpdateUI(LootRevealItem item)
        {
            TxtLootPrefix.text = item.StrLootPrefix;
            TxtLootSuffix.text = item.StrLootSuffix;
            ImgLootIcon.sprite = item.SprLootIcon;
        }

        public void ClosePanel(bool animation = true)
        {
            // The closed flag is set at once, but IsPanelClosed stays false until the close
            // coroutine finishes; a repeated call while a coroutine runs starts nothing new.
            _PanelClosed = true;
            if (animation)
            {
                if (CoAnimation == null)
                {
                    CoAnimation = StartCoroutine(CoClosePanel());
                }
            }
            else
            {
                GORoot.SetActive(false);
                CoAnimation = null;
            }
        }

        public void OpenPanel(bool animation = true)
        {
            // Only a running close animation is cancelled; a running open animation is left to
            // finish.
            if (CoAnimation != null && _PanelClosing)
            {
                StopCoroutine(CoAnimation);
                CoAnimation = null;
                _PanelClosing = false;
            }
            GORoot.SetActive(true);
            _PanelClosed = false;
            // The first queued item is shown as soon as the panel appears.
            NextLoot();
            if (animation && CoAnimation == null)
            {
                CoAnimation = StartCoroutine(CoOpenPanel());
            }
        }

        public IEnumerator CoOpenPanel() {
            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Event;
            GORoot.SetActive(true);
            PanelController.Play("OpenPanel");
            _PanelOpening = true;
            _timerOpen = ExitTime;
            while (_PanelOpening && (_timerOpen > 0))
            {
                _timerOpen -= Time.unscaledDeltaTime;
                yield return null;
            }
            _PanelOpening = false;

            Debug.Log("Loot Panel opened.");
            CoAnimation = null;
        }


        public void OnPanelOpened()
        {
            // Clearing this flag ends CoOpenPanel's wait before ExitTime runs out.
            _PanelOpening = false;
        }

        public IEnumerator CoClosePanel() {
            PanelController.Play("ClosePanel");
            _PanelClosing = true;
            _timerClose = ExitTime;
            while (_PanelClosing && (_timerClose > 0))
            {
                _timerClose -= Time.unscaledDeltaTime;
                yield return null;
            }
            _PanelClosing = false;

            Debug.Log("Loot Panel closed.");
            GORoot.SetActive(false);

            MapNodeMgr.CurrentStatus = EnumCampaignStatus.Idle;
            CoAnimation = null;
        }

        public void OnPanelClosed()
        {
            // Clearing this flag ends CoClosePanel's wait before ExitTime runs out.
            _PanelClosing = false;
        }

        public void OnNewLootGet(LootRevealItem item)
        {
            if (item == null)
            {
                return;
            }
            if (QueueLootReveal == null)
            {
                QueueLootReveal = new Queue<LootRevealItem>();
            }
            QueueLootReveal.Enqueue(item);

            // While the panel is open, a new item simply waits in the queue for a key press.
            if (_PanelClosed)
            {
                OpenPanel();
            }
        }

        public class LootRevealItem
        {
            public Sprite SprLootIcon;
            public string StrLootPrefix;
            public string StrLootSuffix;

            public LootRevealItem(string prefix, string suffix, Sprite icon)
            {
                SprLootIcon = icon;
                StrLootPrefix = prefix;
                StrLootSuffix = suffix;
            }
        }
    }
}
