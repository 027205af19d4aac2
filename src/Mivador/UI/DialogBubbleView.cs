/*
 * Shows queued dialog lines in a bubble one at a time, each for its own countdown, and hides the
 * root once the queue is empty. AddDialog enqueues a line, activates the root and returns a
 * progress object for that line. Update ticks the current line and advances through NextDialog and
 * LoadDialog. String overloads set each duration to length times TimePerChar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Mivador.UI
{
    public class DialogBubbleView : BaseBubbleView
    {
        public class DialogItem
        {
            public string Content;
            public float CountDown;

            public DialogItem(string c, float t)
            {
                this.Content = c;
                this.CountDown = t;
            }
        }
        public Text TxtBubbleContent;
        public Text TxtSizeController;
        public float TimePerChar = 1;
        public float MaxLength = 0;

        private DialogItem currentItem;
        public Queue<DialogItem> DialogQueue;

        /// <summary>
        /// False when no root is set; otherwise true while the root is active in the hierarchy,
        /// which stops being the case once NextDialog hides it.
        /// </summary>
        public bool IsDialogActive {
            get {
                if (GORoot == null)
                    return false;
                return GORoot.activeInHierarchy;
            }
        }

        protected void Update()
        {
            // Positioning runs first and may destroy the bubble once no unit remains.
            base.Update();

            // With no current line, one is pulled from the queue; an empty queue hides the root.
            if (currentItem == null)
            {
                NextDialog();
                return;
            }

            currentItem.CountDown -= Time.deltaTime;

            // The test is strictly below zero, so a line with CountDown 0 shows for one frame
            // before advancing.
            if (currentItem.CountDown < 0)
            {
                NextDialog();
            }
        }

        public void LoadDialog(DialogItem item)
        {
            if (item == null)
                return;
            currentItem = item;
            TxtBubbleContent.text = item.Content;
            TxtSizeController.text = item.Content + "\n\n\n";
        }

        public void NextDialog()
        {
            if(DialogQueue != null && DialogQueue.Count > 0)
            {
                var newItem = DialogQueue.Dequeue();
                LoadDialog(newItem);
            }
            else {
                // The expired line stays in currentItem. After AddDialog reactivates the root, its
                // negative countdown makes the next Update advance to the new line.
                GORoot.SetActive(false);
            }
        }

        public AsyncProgress AddDialog(DialogItem item)
        {
            bool needUpdate = false;

            if(DialogQueue == null)
            {
                DialogQueue = new Queue<DialogItem>();
            }

            // Update runs at once only when the queue was empty, so a finished or missing line is
            // replaced in the same call; a line still running loses one extra deltaTime.
            if(DialogQueue.Count == 0)
            {
                needUpdate = true;
            }

            DialogQueue.Enqueue(item);
            GORoot.SetActive(true);

            if (needUpdate)
            {
                Update();
            }
            AsyncProgress asyncWait = null;
            if (item != null)
            {
                // Progress is the remaining fraction, read live through the captured item:
                // CountDown 4 falls to 0.75 after 1 second. Max(…, 0.01) avoids dividing by zero
                // for empty content. The wait completes once the countdown goes negative.
                float originalValue = item.CountDown;
                asyncWait = new AsyncProgress(
                    () => { float v = item.CountDown / Mathf.Max(originalValue, 0.01f); return v; },
                    () => { return item.CountDown < 0; }
                );
            }
            return asyncWait;
        }

        public AsyncProgress AddDialog(string content)
        {
            // Example: "Hello" with TimePerChar 1 stays for 5 seconds.
            DialogItem dialog = new DialogItem(content, content.Length * TimePerChar);
            return AddDialog(dialog);
        }
        /// <summary>
        /// Returns only the last line's progress, which finishes last in the queue, so waiting on
        /// it covers the whole set; an empty array returns null.
        /// </summary>
        public AsyncProgress AddDialogSet(params DialogItem[] item)
        {
            AsyncProgress asyncWait = null;
            foreach(var i in item)
            {
                asyncWait = AddDialog(i);
            }
            return asyncWait;
        }
        public AsyncProgress AddDialogSet(params string[] content)
        {
            AsyncProgress asyncWait = null;
            foreach (var c in content)
            {
                asyncWait = AddDialog(c);
            }
            return asyncWait;
        }
    }
}
