/*
 * Loads tutorial prefabs from Resources and shows them one at a time through a queue. ShowTutorial
 * enqueues CurrentTutorialKey and shows it at once only when the queue was empty. When a shown
 * panel ends, its key is dequeued and the next queued key that has a prefab is shown.
 * AutoShowTutorial skips keys the panel manager already lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class UI_TutorialLoaderCurrent : CurrentBaseT<UI_TutorialLoaderCurrent>
    {
        public string TutorialPrefabPath;

        Dictionary<string, GameObject> DictTutorials;

        public Queue<string> QueueTutorials = new Queue<string>();

        public string CurrentTutorialKey;
        public void LoadTutorials()
        {
            if (DictTutorials == null)
            {
                DictTutorials = new Dictionary<string, GameObject>();
            }
            if (string.IsNullOrEmpty(TutorialPrefabPath))
            {
                return;
            }
            var items = Resources.LoadAll<UI_TutorialItem>(TutorialPrefabPath);
            UI_TutorialItem item;
            for (int i = 0; i < items.Length; ++i)
            {
                item = items[i];
                if (!string.IsNullOrWhiteSpace(item.TutorialKey))
                {
                    // Keys are trimmed, and a later prefab with the same key overwrites an earlier
                    // one; lookups use keys exactly as given.
                    DictTutorials[item.TutorialKey.Trim()] = item.TargetGO;
                }
            }
        }

        public bool AutoShowTutorial()
        {
            if (Share<UI_TutorialPanelMgr>.shared.ListTutorialStatus.Contains(CurrentTutorialKey))
            {
                return false;
            }
            return ShowTutorial();
        }
        public bool ShowNextTutorial(string tutorialKey)
        {
            if (DictTutorials == null)
            {
                return false;
            }
            if (DictTutorials.TryGetValue(tutorialKey, out var targetGO))
            {
                targetGO = Instantiate(targetGO, transform);
                var tutorialPanel = targetGO.GetComponent<UI_TutorialPanel>();
                tutorialPanel.ActiveTutorial();
                tutorialPanel.ActionOnTutorialEnd = () =>
                {
                    bool valid = false;
                    // The finished key sits at the head of the queue, so it is dequeued first.
                    // Keys without a prefab are then dequeued in turn until one shows or the queue
                    // empties. Example: with queue A, B, C and no prefab for B, C shows after A.
                    while (!valid)
                    {
                        QueueTutorials.Dequeue();
                        if (!QueueTutorials.TryPeek(out tutorialKey))
                        {
                            break;
                        }
                        valid = ShowNextTutorial(tutorialKey);
                    }
                };
                return true;
            }
            return false;
        }

        public bool ShowTutorial()
        {
            if (DictTutorials == null)
            {
                LoadTutorials();
            }

            if (QueueTutorials == null)
            {
                QueueTutorials = new Queue<string>();
            }
            QueueTutorials.Enqueue(CurrentTutorialKey);
            // A count above one means a tutorial is already showing, so this key waits its turn; a
            // key that fails to show at once is removed, and true is returned either way.
            if (QueueTutorials.Count == 1)
            {
                if (!ShowNextTutorial(CurrentTutorialKey))
                {
                    QueueTutorials.Dequeue();
                }
            }

            return true;
        }
    }
}
