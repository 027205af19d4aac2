/*
 * Represents one palette brush. InitItem stores the group, type and properties, starts the icon
 * coroutine and keys a tutorial target. LoadSoundTypeAsync resolves the placement sound type,
 * which DoChangeBrush turns into the stone-tile flag. Each item registers with the MessageCenter
 * in Awake, so the brush-change message sent by any item reaches all of them, and SetHLIcon
 * highlights only the item whose group matches.
 */
using System.Collections;
using System.Collections.Generic;
using Mivador.UI;
using LORVIRA;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditBrushItem : MonoBehaviour
    {
        [SerializeField] private string _TileGroup;
        public string TileGroup
        {
            get => _TileGroup;
            private set => _TileGroup = value;
        }
        public Image ImageContainer;
        public bool IsAddition;
        public GameObject PrefabTileIconGenerator;
        /// <summary>
        /// Icon generator instance shared by all items. It is created on demand and destroyed by
        /// whichever item finishes an icon.
        /// </summary>
        public static GameObject GoTig;
        public GameObject GOHighlight;
        public EnumMapEditBrushType ItemBrushType;
        public MapEditBrushProperty BrushProperty;

        public Button BtnItem;

        public bool HideButton;
        
        /// <summary>
        /// Sound config shared by all items, loaded by the first call that finds it missing.
        /// </summary>
        private static WFCTilePlaceSound cfg;
        
        /// <summary>
        /// Stays at its default until LoadSoundTypeAsync finishes, so DoChangeBrush before then
        /// uses that default.
        /// </summary>
        private PlaceSoundType placeSoundType;

        public void InitItem(GameObject GO, string group, EnumMapEditBrushType brushType, MapEditBrushProperty brushProperty, bool isAddition)
        {
            TileGroup = group;

            IsAddition = isAddition;
            
            ItemBrushType = brushType;

            BrushProperty = brushProperty;

            StartCoroutine(SetIcon(GO, group));


            var target = GetComponentInChildren<UI_TutorialButtonFocusTarget>(true);

            if (target == null)
            {
                // If no Button is found, the target goes on this item's root object.
                target = (BtnItem == null? gameObject: BtnItem.gameObject).AddComponent<UI_TutorialButtonFocusTarget>();
            }
            
            target.UpdateTargetKey("EDITOR_BRUSH_"+group.ToUpper());
            
        }

        public async void LoadSoundTypeAsync(string tileGroup, PlaceSoundType type)
        {
            if (!cfg)
            {
                cfg = await Utility.LoadAssetAsync<WFCTilePlaceSound>("Assets/Games/Scripts/SoundMgr/WFCTile Place Sound.asset");
            }

            if (cfg)
            {
                // A non-blank group is looked up in the config; additions pass a null group and
                // keep their own type. If loading fails, placeSoundType is left unchanged.
                placeSoundType = string.IsNullOrWhiteSpace(tileGroup) ? type : cfg.GetSoundType(tileGroup);
            }
        }

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
            
            // Falls back to the first Button among the children when none is assigned.
            if(BtnItem == null)
                BtnItem = GetComponentInChildren<Button>();
            
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        public IEnumerator SetIcon(GameObject go, string tileGroup)
        {
            Texture2D tex = null;

            UI_TileIconGenerate IconGenetate = null;

            if (PrefabTileIconGenerator != null)
            {
                if (GoTig == null)
                {
                    GoTig = GameObject.Instantiate(PrefabTileIconGenerator);
                    
                }

                IconGenetate = GoTig.GetComponent<UI_TileIconGenerate>();

            }

            // Polls once per frame until the generator returns a texture. If another item has
            // destroyed the shared generator, Unity's null check sends this branch to instantiate
            // a new one.
            while (tex == null)
            {
                yield return null;
                if (IconGenetate == null && PrefabTileIconGenerator != null)
                {
                    if (GoTig == null)
                    {
                        GoTig = GameObject.Instantiate(PrefabTileIconGenerator);
                    }

                    IconGenetate = GoTig.GetComponent<UI_TileIconGenerate>();
                }
                if (IconGenetate != null)
                {
                    tex = IconGenetate.GenerateTileIcon(go, tileGroup);
                }
            }

            // Destroying the shared generator here means the next item that needs one instantiates
            // it again.
            if (GoTig != null)
            {
                GameObject.Destroy(GoTig);
            }

            if (ImageContainer != null)
            {
                // The sprite covers the whole texture, with its pivot at the bottom-left corner.
                ImageContainer.sprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), Vector2.zero);
            }
        }

        public void ChangeBrush()
        {
            AudioMgr.CriPlayUISound("UI_Sandbox", "UI_Sandbox_Click_2D");
            DoChangeBrush();
        }

        public void DoChangeBrush()
        {
            // Anything other than Natural counts as a stone tile.
            BrushParam param = new BrushParam() { TileGroup = TileGroup, IsAddition = IsAddition, IsStoneTile = placeSoundType != PlaceSoundType.Natural};
            // Every registered item, this one included, receives this in SetHLIcon.
            Share<MessageCenter>.shared.SendMessage("WM_MAP_EDITOR_BRUSH_CHANGE", param);
        }

        [OnMessage("WM_MAP_EDITOR_BRUSH_CHANGE")]
        public void SetHLIcon(object w, object a)
        {
            var param = w as BrushParam;

            if (param == null) return;

            // Items compare by group name only, so a tile and an addition with equal names would
            // both highlight.
            GOHighlight?.SetActive(TileGroup == param.TileGroup);
            
            if (BtnItem != null && HideButton)
            {
                var color = Color.white;
                if (TileGroup == param.TileGroup)
                {
                    // With HideButton, the selected item's button image becomes fully transparent;
                    // all others are reset to opaque white.
                    color.a = 0;
                }

                BtnItem.image.color = color;
            }
        }
    }
}
