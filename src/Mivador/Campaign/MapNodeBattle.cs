/*
 * Holds the battle asset type, a record pairing a map node with the chess pieces met there, and
 * MapNodeBlock, a map tile that hides a group of nodes until it is revealed. The block registers
 * itself with the shared MapNodeMgr while enabled. Its reveal state and texture come from the
 * attached save item _Item when one is set, and otherwise from its own serialized fields.
 * Revealing runs as a coroutine: it marks the block revealed, shows it, points the camera at it,
 * drops the tile from RevealHeight to rest, refreshes its nodes and restores the previous camera
 * focus. AsyncRevealBlock wraps that coroutine in an AsyncProgress handle.
 */
using Mivador.UI;
using Mivador.Unit;
using LORVIRA.Equipment;
using System.Collections.Generic;
using UnityEngine;
using static Mivador.Unit.HeroKeys;

namespace Mivador.Campaign
{
    #region Class：MapNodeChessEncounterInfo 地图节点遭遇敌人的信息
    public class MapNodeChessEncounterInfo
    {
        /// <summary>遭遇节点</summary>
        public MapNode EncounterNode;

        /// <summary>遭遇的的棋子列表</summary>
        public List<MapChesspiece> EncounterChessList;
    }
    #endregion

    #region Class：MapNodeBattle 战斗ScriptableObject
    /// <summary>
    /// 战斗ScriptableObject
    /// </summary>
    [CreateAssetMenu(menuName = "Node Map/Node Battle")]
    public class MapNodeBattle : ScriptableObject
    {
        /// <summary>战斗数据</summary>
        public MapNodeBattleProfileItem Battle;
    }
    #endregion

    #region Class: MapNodeBlock
    /// <summary>
    /// 地图节点块
    /// </summary>
    public class MapNodeBlock : MonoBehaviour
    {
        #region Field
        /// <summary>镜头Focus</summary>
        public GameObject GOCameraFocus;

        /// <summary>地图块对象</summary>
        public GameObject GOBlock;

        /// <summary>揭开地图块的速度</summary>
        public float RevealSpeed = 0.3f;

        /// <summary>揭开地图块时地图块出现的高度</summary>
        public float RevealHeight = 20f;

        /// <summary>地图贴图精灵</summary>
        public SpriteRenderer SprBlockImage;

        /// <summary>地块ID</summary>
        public string BlockID;

        /// <summary>是否被揭露</summary>
        public bool BlockHidden = false;

        /// <summary>存入节点列表</summary>
        public List<MapNode> ListNodeInBlock;

        //数据部分
        [System.NonSerialized] public MapNodeMgr.ItemMapNodeBlock _Item;

        /// <summary>纹理数据</summary>
        public SerializableTexture _BlockTex;
        #endregion

        #region Property
        /// <summary>存档数据</summary>
        public SerializableTexture BlockTex { get { if (_Item != null) return _Item.BlockMainTex; else return _BlockTex; } }

        /// <summary>已经展出</summary>
        public bool Revealed
        {
            get
            {
                // Reads from the save item when one is attached, and otherwise falls back to the
                // inverse of BlockHidden.
                if (_Item != null) 
                    return _Item.Revealed;
                return !BlockHidden;
            }
            set
            {
                // Both stores are written, so BlockHidden still agrees with the save item if _Item
                // is later cleared.
                if (_Item != null) 
                    _Item.Revealed = value;
                BlockHidden = !value;
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// 更改贴图
        /// </summary>
        /// <param name="spr"></param>
        public void UpdateTex(Sprite spr)
        {
            // A null sprite leaves the current one in place, and any exception raised while
            // assigning is swallowed.
            if (spr == null)
                return;
            try
            {
                if (SprBlockImage != null)
                    SprBlockImage.sprite = spr;
            }
            catch { }
        }
        /// <summary>
        /// Registration with the shared MapNodeMgr lasts only while the component is enabled.
        /// </summary>
        private void OnEnable() => Share<MapNodeMgr>.shared.Register(this);
        private void OnDisable() => Share<MapNodeMgr>.shared.UnRegister(this);
        public void AddNodeToBlock(MapNode node)
        {
            if (node == null)
                return;
            // ListNodeInBlock must be non-null. A node already in the list is ignored, so this
            // method adds its ID to the save item's list at most once.
            if (ListNodeInBlock.Contains(node))
                return;
            ListNodeInBlock.Add(node);
            if (_Item != null)
                _Item.ListNodeInBlock.Add(node.NodeID);
        }
        /// <summary>
        /// 刷新可见性
        /// </summary>
        public void UpdateVisible()
        {
            if (GOBlock != null)
                GOBlock.SetActive(Revealed);
        }
        public void UpdateNodeVisible()
        {
            // Each node in the block refreshes its marker and its links. ListNodeInBlock must be
            // non-null.
            foreach (var node in ListNodeInBlock)
            {
                node.UpdateMarker();
                node.UpdateLink();
            }
        }
        public System.Collections.IEnumerator CoRevealBlock()
        {
            // An already revealed block only clears RevealPending, which tells AsyncRevealBlock
            // that the reveal has finished.
            if (Revealed)
            {
                RevealPending = false;
                yield break;
            }
            float InitHeight = RevealHeight;
            Revealed = true;
            UpdateVisible();
            // The current focus is saved here so it can be restored once the animation ends.
            var focus = NodeMapCameraController.current.CurrentFocus;
            NodeMapCameraController.SetFocus(GOCameraFocus);
            if (GOBlock != null)
            {
                // The tile drops by RevealSpeed units per frame. Starting at 20 with a speed of
                // 0.3, it takes 67 frames, the last at 0.2, before it snaps to zero. RevealSpeed
                // must be positive or the loop never ends.
                while(InitHeight > 0)
                {
                    GOBlock.transform.localPosition = Vector3.up * InitHeight;
                    InitHeight -= RevealSpeed;
                    yield return null;
                }
                GOBlock.transform.localPosition = Vector3.zero;
            }
            UpdateNodeVisible();
            NodeMapCameraController.SetFocus(focus);
            CoReveal = null;
            RevealPending = false;
        }
        public AsyncProgress AsyncRevealBlock()
        {
            // RevealPending is set before starting because StartCoroutine runs the body up to its
            // first yield at once. A block without GOBlock also finishes inside that call, and the
            // check below clears the handle in that case too.
            RevealPending = true;
            CoReveal = StartCoroutine(CoRevealBlock());
            if (!RevealPending)
                CoReveal = null;
            // Progress jumps from 0 to 1 with no steps in between. On an already revealed block
            // the coroutine ends during StartCoroutine, before CoReveal is assigned, so the handle
            // is cleared here instead.
            return new AsyncProgress(() => CoReveal != null ? 0f : 1f, () => CoReveal == null);
        }
        public void TestRevealBlock()
        {
            StartCoroutine(CoRevealBlock());
        }
        private Coroutine CoReveal;
        private bool RevealPending;
        #endregion
    }
    #endregion
}
