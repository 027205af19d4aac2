/*
 * Draws unit markers on a radar minimap. Three MiniMapUnitData pools hold marker objects for the
 * local player's units, for allies and for enemies. Each LateUpdate rewinds every pool, takes one
 * marker for each living non-building unit from the troop and special hero collections, and then
 * hides the markers left over. The radar camera renders into a small render texture shown by a
 * child RawImage. The whole view stays at zero scale until the game start message arrives.
 */
using Mivador.Unit;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
    public class MiniMapV2 : MonoBehaviour
    {
        private readonly List<MiniMapUnitData> m_listData = new List<MiniMapUnitData>();
        public static MiniMapV2 current;
        public GameObject Local;
        public GameObject Ally;
        public GameObject Enemy;
        public GameObject RadarBorder;
        public GameObject RadarCamera;

        private Transform m_root;

        private void Awake()
        {
            current = this;
            var tmp = new GameObject();
            m_root = tmp.transform;

            // Order matters: index 0 is local, 1 is ally and 2 is enemy, matching the type chosen
            // in ShowUnitOnMiniMap.
            m_listData.Add(MiniMapUnitData.Create(Local, m_root));
            m_listData.Add(MiniMapUnitData.Create(Ally, m_root));
            m_listData.Add(MiniMapUnitData.Create(Enemy, m_root));

            Share<MessageCenter>.shared.Register(this, true);
            // Zero scale hides the minimap until WM.GAME.START, and WM.GAME.RESETSCENE hides it
            // again.
            transform.localScale = Vector3.zero;

            CreateRenderTexture();
        }

        RenderTexture texture;
        private void CreateRenderTexture()
        {
            var rawImage = GetComponentInChildren<UnityEngine.UI.RawImage>();
            if (rawImage)
            {
                // A 256 by 256 texture with 16-bit colour and no depth buffer.
                var dect = new RenderTextureDescriptor(256, 256, RenderTextureFormat.ARGB4444, 0, 0);
                texture = new RenderTexture(dect);
                rawImage.texture = texture;


                var camera = RadarCamera.GetComponent<Camera>();
                if (camera)
                {
                    camera.targetTexture = texture;
                }
            }
        }

        private void OnDestroy()
        {
            if (texture)
            {
                // The texture is created in code, so its memory is released when this object is
                // destroyed.
                texture.Release();
            }
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.GAME.START")]
        private void OnGameStart(object w, object l)
        {
            transform.localScale = Vector3.one;
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        public void OnMsgGameReset(object w, object l)
        {
            transform.localScale = Vector3.zero;
        }
        void LateUpdate()
        {
            // 把隐藏的拿出来
            foreach (var item in m_listData)
            {
                // Rewinding the index lets the markers from the last frame be reused instead of
                // instantiated again.
                item.Reset();
            }

            // 除了雇佣兵, 其他人都在这里
            foreach (var troop in TroopMgr.shared.AllTroops)
            {
                if (null == troop)
                { continue; }

                foreach (var u in troop.Units)
                {
                    ShowUnitOnMiniMap(u);
                }
            }

            // 雇佣兵也集中在一起
            foreach (var hero in TroopUnitMgr.shared.HashSpecialHero)
            {
                ShowUnitOnMiniMap(hero);
            }

            //把没有用到的隐藏
            foreach (var item in m_listData)
            {
                // Markers past the index were not claimed this frame, so they are deactivated.
                item.HideRest();
            }

            // The border turns around Z to follow the radar camera's yaw.
            RadarBorder.transform.localEulerAngles = new Vector3(0f, 0f, RadarCamera.transform.localEulerAngles.y);
        }

        private void ShowUnitOnMiniMap(TroopUnit tu)
        {
            if (null == tu || !tu.IsUnitAlive)
            { return; }

            if (tu is TroopUnitBuilding)
            {
                return;
            }
            // Example: a unit from another group on the local player's team gets 1, and a unit
            // from another team keeps 2.
            int type = 2; // 认为是敌人
            if (tu.GroupID == SWSNetworkManager.shared.LocalPlayerGroupID)
            {
                type = 0;
            }
            else if (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) == TroopTeamMgr.GetTeamByGroupID(SWSNetworkManager.shared.LocalPlayerGroupID))
            {
                type = 1;
            }

            var go = m_listData[type].Get();
            go.transform.position = tu.transform.position + Vector3.up;
        }
    }

    /// <summary>
    /// Pool of marker instances whose list only grows: m_index counts the markers handed out since
    /// the last Reset.
    /// </summary>
    public class MiniMapUnitData
    {
        public GameObject Prefab;
        public Transform Root;

        public int m_index;
        public List<GameObject> List = new List<GameObject>();

        public static MiniMapUnitData Create(GameObject prefab, Transform root)
        {
            var mud = new MiniMapUnitData() { Prefab = prefab, Root = root};
            return mud;
        }

        /// <summary>
        /// Example: with 3 pooled markers and m_index 3, a fourth call instantiates a new marker
        /// under Root and returns it, leaving m_index at 4.
        /// </summary>
        public GameObject Get()
        {
            if (m_index >= List.Count)
            {
                var go = UnityEngine.Object.Instantiate(Prefab, Root);
                List.Add(go);
            }

            GameObject ret = List[m_index];
            ret.SetActive(true);

            ++m_index;
            return ret;
        }
        
        public void Reset()
        {
            m_index = 0;
        }

        public void HideRest()
        {
            for (int i = m_index; i < List.Count; ++i)
            {
                List[i].SetActive(false);
            }
        }
    }
}
