/*
 * A radial selection wheel that opens at the mouse cursor. OnWakeUp receives a list of
 * GameObjects, shows the wheel, fills one UI_FloatWheelItem per entry through UpdateItemList and
 * records the mouse position as the centre. Update then turns the mouse angle around that centre
 * into a slice index. When the index changes, it highlights that slice and plays a rotate sound.
 * The selected index is static, so it carries over between openings and instances.
 */
using System.Collections.Generic;
using UnityEngine;
using LORVIRA;

namespace Mivador.UI
{
    public class UI_FloatWheelController : MonoBehaviour, IMVCCallback
    {
        [MVCMember]
        public UI_FloatWheelView _view;
        public Vector3 MousePosRec = Vector3.zero;
        public static int SelectedIndex = 0;
        public int TotalItemCount = 0;

        /// <summary>
        /// The last highlighted slice, shared by all instances. UpdateItemList uses it to restore
        /// the highlight when the list is refilled.
        /// </summary>
        public static int CurrentSelectedIndex = 0;

        /// <summary>
        /// Chooses between the stone and the wood rotate sound. OnWakeUp sets it only when l is a
        /// bool; otherwise the previous value is kept.
        /// </summary>
        bool isCurrentTileStone;
        /// <summary>
        /// Loaded on the first sound request and reused afterwards.
        /// </summary>
        LORVIRA.WFCTilePlaceSound config;
        public void OnMVCReady()
        {
            Init();
        }

        public void Init()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// The item pool only grows. Surplus items are deactivated rather than destroyed, so with 5
        /// pooled items and 3 requested, 3 are initialised and 2 are hidden. Nothing happens if the
        /// view has no prefab.
        /// </summary>
        public void UpdateItemList(List<GameObject> goList)
        {
            if(_view.PrefabItem == null)
            {
                return;
            }
            TotalItemCount = goList.Count;
            int subCount = TotalItemCount - _view.ListGOItems.Count;
            // 如果已经没有足够的item可用，而需要生成
            for (int i = 0; i < subCount; i++)
            {
                GameObject itemGO = Instantiate(_view.PrefabItem);
                UI_FloatWheelItem item = itemGO.GetComponent<UI_FloatWheelItem>();
                itemGO.transform.SetParent(this.transform);
                itemGO.transform.localPosition = Vector3.zero;
                _view.ListGOItems.Add(itemGO);
                _view.ListItems.Add(item);
            }

            for (int i = 0; i < _view.ListGOItems.Count; i++)
            {
                // 对于新的list中的go，活跃并初始化
                bool gotFill = (i < TotalItemCount);
                _view.ListGOItems[i].SetActive(gotFill);
                if (gotFill)
                {
                    _view.ListItems[i].Init(TotalItemCount, i, goList[i]);
                    _view.ListItems[i].SetHighLight(CurrentSelectedIndex == i);
                }
            }
        }

        void Update()
        {
            // The angle is measured clockwise from straight up. Acos of the normalised y gives 0
            // to π, and the mirror 2π − r covers the left half.
            var cm = Input.mousePosition - MousePosRec;
            var cmIdx = cm.normalized.x;
            float r = Mathf.Acos(cm.normalized.y);
            if(cmIdx < 0)
            {
                r = Mathf.PI * 2 -r;
            }
            // With 4 items, a mouse directly right of the centre gives r = π/2 and index 1, and
            // directly left gives 3π/2 and index 3. A mouse exactly at the centre normalises to
            // zero, which gives r = π/2. This matches the slice layout in UI_FloatWheelItem.
            int accIdx = Mathf.FloorToInt(TotalItemCount * (r / (Mathf.PI * 2)));
            {
                // update selection
                if (accIdx != CurrentSelectedIndex)
                {
                    // play selection sound
                    CurrentSelectedIndex = accIdx;
                    for (int i = 0; i < TotalItemCount; i++)
                    {
                        _view.ListItems[i].SetHighLight(accIdx == i);
                    }
                    PlayWheelSoundAsync();
                }
            }
        }


        /// <summary>
        /// w must be a non-empty List&lt;GameObject&gt;; otherwise the wheel stays as it is. The
        /// raw screen mouse coordinates are written straight into anchoredPosition.
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_WAKEUP_SELECTION_WHEEL")]
        public void OnWakeUp(object w, object l)
        {
            var goList = w as List<GameObject>;
            if (goList == null || goList.Count == 0) return;
            if (l is bool)
            {
                isCurrentTileStone = (bool)l;
            }
            this.gameObject.SetActive(true);
            UpdateItemList(goList);
            var rt = GetComponent<RectTransform>();
            MousePosRec = Input.mousePosition;
            if (rt != null)
            {
                rt.anchoredPosition = new Vector2(MousePosRec.x, MousePosRec.y);
            }
        }

        [OnMessage("WM_MAP_EDITOR_CLOSE_SELECTION_WHEEL")]
        public void OnClose(object w, object l)
        {

            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// async void, so the caller does not wait. The sound plays only after the config asset has
        /// loaded; the asset itself is used only to check that the load worked.
        /// </summary>
        async void PlayWheelSoundAsync()
        {
            if (config == null)
                config = await Utility.LoadAssetAsync<LORVIRA.WFCTilePlaceSound>("Assets/Games/Scripts/SoundMgr/WFCTile Place Sound.asset");
            if (config)
            {
                var name = isCurrentTileStone ? "UI_Sandbox_Build_Stone_Rotate_2D" : "UI_Sandbox_Build_Wood_Rotate_2D";
                AudioMgr.CriPlayUISound("UI_Sandbox", name);
            }
        }
    }
}
