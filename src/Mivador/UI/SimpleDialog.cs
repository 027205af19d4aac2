/*
 * Shows a dialog with a title and body, either hidden again after a timeout or given a row of
 * pooled buttons that each run their item's callback and close the dialog. Both Show overloads
 * bump _showVersion, and a timed hide fires only while its captured version is still current, so
 * reopening the dialog before the timer ends keeps it open. Button objects are instantiated from
 * PrefabButton only when more are needed than already exist; after that they are reused, and any
 * not needed are hidden.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class SimpleDialog : CurrentBaseT<SimpleDialog>
    {
        public GameObject PrefabButton;
        public RectTransform RootButton;
        public Text Title, Content;
        /// <summary>
        /// Pool of buttons created so far; it never shrinks, and button i always maps to
        /// _listButtonItems[i].
        /// </summary>
        List<Button> _listButtons = new List<Button>();

        /// <summary>
        /// Copy of the caller's list for the current Show, read by index when a button is clicked.
        /// </summary>
        List<DialogButtonItem> _listButtonItems = new List<DialogButtonItem>();

        public GameObject Dialog;

        /// <summary>
        /// Incremented by every Show call; each pending timed hide compares its captured value
        /// against it.
        /// </summary>
        int _showVersion;

        /// <summary>
        /// Timed notice: hides the dialog after duration seconds through an LORVIRAEase finish
        /// callback; the null check covers a dialog destroyed before the callback runs.
        /// </summary>
        public void Show(string title, string content, float duration = 1f)
        {
            Title.text = title;
            Content.text = content;
            Dialog.SetActive(true);
            
            var version = ++_showVersion;
            var ease = new LORVIRAEase();
            ease.OnFinish += ()=> {
                if (this.Dialog != null && version == _showVersion) this.Dialog.SetActive(false);
            };
            ease.StartEasing(duration);
        }

        public void Show(string title, string content, List<DialogButtonItem> listButtonItems)
        {
            Title.text = title;
            Content.text = content;

            _showVersion++;
            _listButtonItems.Clear();
            _listButtonItems.AddRange(listButtonItems);
            
            // Grows the pool to the needed count and keeps existing buttons; with 2 pooled and 3
            // items, one button is made and gets index 2.
            while ( _listButtons.Count < listButtonItems.Count ) {
                var btnY = Instantiate(PrefabButton);
                btnY.transform.SetParent(RootButton);
                btnY.transform.localScale = Vector3.one;

                var btn = btnY.GetComponentInChildren<Button>();
                _listButtons.Add(btn);
                // A fresh local on each pass, so each listener captures its own slot rather than
                // the final count.
                int index = _listButtons.Count - 1;
                btn.onClick.AddListener(() => { OnBtnClick(index); });
            }

            // Hides every pooled button first, so the loop below shows only the first
            // listButtonItems.Count of them.
            _listButtons.ForEach(e => e.gameObject.SetActive(false));
            
            for (var i = 0; i < listButtonItems.Count; i++) {
                _listButtons[i].GetComponentInChildren<Text>(true).text = listButtonItems[i].BtnTxt;

                // colors is a struct copy, so it is changed and then assigned back.
                var c = _listButtons[i].colors;
                c.normalColor = listButtonItems[i].Clr;
                _listButtons[i].colors = c;

                _listButtons[i].gameObject.SetActive(true);
            }
            
            Dialog.SetActive(true);
        }

        void OnBtnClick(int index)
        {
            // The bounds check skips a click on a slot that holds no item; the dialog closes
            // either way, also when the item has no callback.
            if (index >= 0 && index < _listButtonItems.Count) {
                _listButtonItems[index].Callback?.Invoke();
            }

            Dialog.SetActive(false);
        }
    }

    [System.Serializable]
    public class DialogButtonItem
    {
        public string BtnTxt;
        public Color Clr;
        public System.Action Callback;
    }
}
