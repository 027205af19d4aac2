/*
 * Runs one draggable troop card. Setup wires it to a DragAndDrop control, shows the troop portrait
 * and cost, and builds a hidden preview copy of the troop. While the card is dragged, the preview
 * follows the ground point under the pointer and turns translucent outside the army's placement
 * range. Select and deselect notify the shared drag receiver and dim or undim the screen. A drop
 * is handed to the owning TroopSpawnUI to spawn the troop, and each frame the card is draggable
 * only when its cost is affordable and no other UI object holds the selection.
 */
#pragma warning disable 0649

using UnityEngine;
using UnityEngine.UI;
using Mivador;
using Mivador.Unit;
using UnityEngine.EventSystems;

namespace LORVIRA.Mobile.UI
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(DragAndDrop))]
    public class TroopDispatchUI : MonoBehaviour, IDropAcceptor
    {
        /// <summary>
        /// Shader property IDs are resolved once for all cards and reused by every property-block
        /// call.
        /// </summary>
        static TroopDispatchUI()
        {
            matColorPropId = Shader.PropertyToID("_Color");
            texturePropId = Shader.PropertyToID("_MainTex");
        }

        /// <summary>
        /// Shared by all cards; when it is null, drag begin and end go unreported.
        /// </summary>
        public static IDragEventReceiver DragEventReceiver { get; set; }

        private DragAndDrop dragDrop;
        private TroopResCostUI resCost;
        private TroopSpawnUI spawnUI;

        private Transform preview;
        [SerializeField] private Material previewMaterial;

        private Renderer[] renderers;

        private static readonly int matColorPropId;
        private static readonly int texturePropId;
        /// <summary>
        /// One block is reused by every card during drags and cleared before each read, so dragging
        /// allocates no new block after the first.
        /// </summary>
        private static MaterialPropertyBlock block;

        /// <summary>
        /// Runs on each drag update with screen point e. A ground hit is snapped by
        /// NormalizePositionV3 and tested against the placement range. On a miss the preview stays
        /// where it last was but is still shown.
        /// </summary>
        private void OnDragEvent(object sender, Vector2 e)
        {
            if (spawnUI.ScreenPointToWorld(e, out var pos))
            {
                pos = GameUtility.NormalizePositionV3(pos);
                var avaiable = TroopMgr.shared.Army.InPlacementRange(pos);

                for (var i = 0; i < renderers.Length; i++)
                {
                    var r = renderers[i];
                    // CreatePreview gives every preview renderer a block, so all of them pass this
                    // check.
                    if (r.HasPropertyBlock())
                    {
                        if (block == null)
                        {
                            block = new MaterialPropertyBlock();
                        }
                        else
                        {
                            block.Clear();
                        }

                        r.GetPropertyBlock(block);
                        var val = block.GetColor(matColorPropId);
                        // Keeps the stored colour and sets only its alpha: 1 inside the placement
                        // range, 0.2 outside.
                        val.a = avaiable ? 1f : 0.2f;
                        block.SetColor(matColorPropId, val);

                        r.SetPropertyBlock(block);
                    }
                }

                preview.position = pos;
            }

            preview.gameObject.SetActive(true);
        }

        /// <summary>
        /// If no receiver is set yet, the parent map loader's OnMapReady is called first. BeginDrag
        /// is then skipped if the receiver is still null.
        /// </summary>
        private void OnSelectEvent(object sender, System.EventArgs a)
        {
            if (DragEventReceiver == null)
            {
                var mapLoader = GetComponentInParent<MapLoader_TroopPlacement>();
                if (mapLoader)
                {
                    mapLoader.OnMapReady(null, null);
                }
            }

            DragEventReceiver?.BeginDrag(sender as DragAndDrop);

            var radius = TroopMgr.shared.Army.GetDropRadius();
            // The screen is dimmed only when the army's drop radius is positive.
            MessageCenter.shared.SendMessage("WM.YSY.DIMSCREEN", radius > 0, null);
        }

        private void OnDeselectEvent(object sender, System.EventArgs a)
        {
            // Hides the preview and always clears the dim, whatever was sent on select.
            preview.gameObject.SetActive(false);
            DragEventReceiver?.EndDrag(sender as DragAndDrop);
            MessageCenter.shared.SendMessage("WM.YSY.DIMSCREEN", false, null);
        }

        /// <summary>
        /// Setup must have run first, since dragDrop and resCost are assigned there. While another
        /// card or control holds EventSystem selection, this card can't be dragged.
        /// </summary>
        private void Update()
        {
            var interactable = true;
            var enventSystem = EventSystem.current;
            if (enventSystem)
            {
                var s = enventSystem.currentSelectedGameObject;
                interactable = s == null || s == gameObject;
            }
            dragDrop.interactable = resCost.Interactable && interactable;
        }

        private void OnDisable()
        {
            // Update doesn't run while the card is disabled, so it stays non-draggable until
            // re-enabled; game end disables cards this way.
            dragDrop.interactable = false;
        }

        /// <summary>
        /// Builds the preview from a real troop instance. Units move under a new inactive root and
        /// lose pathfinding and NavMeshAgent so they stay put. Each renderer's current colour and
        /// main texture are then copied into a property block before its material is swapped to
        /// previewMaterial, which keeps the look under the shared material.
        /// </summary>
        private void CreatePreview(TroopDataConfig cfg)
        {
            var troop = cfg.InstantiateTroop(-1, Vector3.zero);
            var pre = new GameObject(troop.name + " - PREVIEW");
            pre.SetActive(false);
            preview = pre.transform;
            preview.position = troop.transform.position;
            foreach (var u in troop.Units)
            {
                var t = u.transform;
                t.SetParent(preview);
                // Destroy is deferred to the end of the frame, and only components are removed, so
                // the units themselves remain.
                Destroy(u.GetComponent<UnitPathFinding>());
                Destroy(u.GetComponent<UnityEngine.AI.NavMeshAgent>());
            }
            renderers = pre.GetComponentsInChildren<Renderer>(true);
            foreach (var r in renderers)
            {
                var mat = r.sharedMaterial;
                if (mat == null)
                {
                    // A renderer without a material gets a Sprites/Default one, so the colour and
                    // texture reads below have a material to query.
                    mat = new Material(Shader.Find("Sprites/Default"));
                    r.sharedMaterial = mat;
                }
                var discolor = r.GetComponent<TroopUnitColor>();
                if (discolor)
                {
                    // Applies the unit's colouring once, then removes the component so it can't
                    // change the preview later.
                    discolor.Update();
                    Destroy(discolor);
                }
                var block = new MaterialPropertyBlock();

                // The colour comes from the existing block, else from the material, and stays
                // white when the material has no _Color.
                Color color = Color.white;
                if (mat.HasColor(matColorPropId))
                {
                    if (r.HasPropertyBlock())
                    {
                        r.GetPropertyBlock(block);
                        color = block.GetColor(matColorPropId);
                    }
                    else
                    {
                        color = mat.GetColor(matColorPropId);
                    }
                }

                block.SetColor(matColorPropId, color);

                Texture texture = Texture2D.whiteTexture;
                if (mat.HasTexture(texturePropId))
                {
                    texture = mat.GetTexture(texturePropId);
                }

                // The material's texture may be null; in that case the block gets no texture
                // entry.
                if (texture)
                {
                    block.SetTexture(texturePropId, texture);
                }

                r.sharedMaterial = previewMaterial;
                r.SetPropertyBlock(block);
            }

            // The units were reparented above, so destroying the troop root leaves the preview
            // intact.
            Destroy(troop.gameObject);
        }

        public bool AcceptDrop(DragAndDrop ctrl, Vector2 pos)
        {
            // True only when TrySpawn found ground and the army accepted the spawn.
            return spawnUI.TrySpawn(resCost.Config, pos);
        }

        /// <summary>
        /// TroopSpawnUI calls this right after instantiating the card, before its first Update. The
        /// portrait is generated on demand when missing.
        /// </summary>
        public void Setup(TroopSpawnUI owner, TroopDataConfig cfg)
        {
            spawnUI = owner;
            dragDrop = GetComponent<DragAndDrop>();
            dragDrop.Handler = this;
            dragDrop.OnDragEvent += OnDragEvent;
            dragDrop.OnSelectEvent += OnSelectEvent;
            dragDrop.OnDeselectEvent += OnDeselectEvent;

            var image = cfg.Data.CustomizedPortrait.TPortrait;
            if(image == null)
            {
                cfg.Data.CustomizedPortrait.GeneratePortrait();
                image = cfg.Data.CustomizedPortrait.TPortrait;
            }

            dragDrop.SetContent(image);

            resCost = GetComponentInChildren<TroopResCostUI>();
            resCost.Config = cfg;

            CreatePreview(cfg);
        }
    }
}
