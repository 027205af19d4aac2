/*
 * Renders a tile-based minimap from the level pieces under every MiniMapCollection and registers
 * walkable cells with MapMgr. Awake buckets each Ground or BackGround child into a cell key and
 * keeps one piece per cell. For each cached cell in the 21 by 21 block around the origin, it picks
 * a tile from the neighbours that join, adds a blocked sprite or a MapMgr height entry, and
 * overlays any MiniMapIcon. Two frames after Start it sends MiniMapReady, clears its camera's
 * target texture and destroys itself along with every sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.UI
{
    public class MiniMapGenerator : MonoBehaviour
    {
        public Sprite NotWalkable;
        public List<Sprite> ListTiles = new List<Sprite>();
        Dictionary<string, GameObject> _dictCache = new Dictionary<string, GameObject>();
        void Awake()
        {
            Singleton<MapMgr>.shared.Clear();
            // Removes the MiniMap layer from the main camera so the generated sprites don't show
            // in the game view.
            Camera.main.cullingMask &= ~LayerMask.GetMask("MiniMap");
            _dictCache.Clear();
            var collections = FindObjectsOfType<MiniMapCollection>();
            if (collections == null || collections.Length == 0)
            {
                Destroy(gameObject);
                return;
            }

            foreach (var collec in collections)
            {
                foreach (Transform child in collec.transform)
                {
                    if (child.GetComponent<MiniMapCollection>() != null)
                    {
                        continue;
                    }
                    // Positions are rounded and then integer-divided by 2, which truncates toward
                    // zero. For example, x 5.4 and z -3.6 round to 5 and -4, giving the key
                    // "2--2".
                    var key = string.Format("{0}-{1}", Mathf.RoundToInt(child.position.x) / 2, Mathf.RoundToInt(child.position.z) / 2);
                    if (child.gameObject.layer == LayerMask.NameToLayer("Ground") || child.gameObject.layer == LayerMask.NameToLayer("BackGround"))
                    {
                        // Within a cell the highest piece wins; at equal or lower height, a piece
                        // carrying a MiniMapIcon replaces one without.
                        if (_dictCache.ContainsKey(key))
                        {
                            if (_dictCache[key].transform.position.y < child.gameObject.transform.position.y)
                            {
                                _dictCache[key] = child.gameObject;
                            }
                            else if (_dictCache[key].GetComponentInChildren<MiniMapIcon>() == null && child.GetComponentInChildren<MiniMapIcon>() != null)
                            {
                                _dictCache[key] = child.gameObject;
                            }
                        }
                        else
                        {
                            _dictCache[key] = child.gameObject;
                        }
                    }
                }
            }
            for (int i = -10; i <= 10; ++i)
            {
                for (int j = -10; j <= 10; ++j)
                {
                    CreateMiniMapSprite(i, j);
                }
            }
            
        }
        /// <summary>
        /// Tells whether the neighbour cell at x,y joins the centre piece go of height heightBase.
        /// A missing neighbour never joins and a BackGround centre always joins. A Ground centre
        /// never joins a BackGround neighbour, and two Ground pieces join unless the neighbour is
        /// 0.9 or more lower. Example: a centre at 2.0 joins a neighbour at 1.2 but not one at 1.0.
        /// </summary>
        private bool CheckGrid(int x, int y, float heightBase, GameObject go)
        {
            var key = string.Format("{0}-{1}", x, y);
            if (!_dictCache.ContainsKey(key))
            {
                return false;
            }
            var cached = _dictCache[key];
            if (cached.layer != go.layer)
            {
                if (go.layer == LayerMask.NameToLayer("Ground"))
                {
                    return false;
                }
                else if (go.layer == LayerMask.NameToLayer("BackGround"))
                {
                    return true;
                }
            }
            else
            {
                if (go.layer == LayerMask.NameToLayer("BackGround"))
                {
                    return true;
                }
            }
            return cached.transform.position.y >= heightBase || Mathf.Abs(cached.transform.position.y - heightBase) < 0.9f;
        }

        private GameObject CreateSprite(int x, int y, Sprite sprite)
        {
            var gsprite = new GameObject();
            gsprite.AddComponent<SpriteRenderer>().sprite = sprite;
            gsprite.layer = LayerMask.NameToLayer("MiniMap");
            gsprite.transform.SetParent(transform);
            // Each cell is 0.64 local units apart, all at z = 1; icon sprites at the same spot
            // draw over the tile through their higher sorting order.
            gsprite.transform.localPosition = new Vector3(x * 0.64f, y * 0.64f, 1f);
            gsprite.transform.localRotation = Quaternion.identity;
            return gsprite;
        }
        void CreateMiniMapSprite(int x, int y)
        {
            int index = 0;
            var key = string.Format("{0}-{1}", x, y);
            if (!_dictCache.ContainsKey(key))
            {
                return;
            }
            var center = _dictCache[key];
            var heightBase = center.transform.position.y;
            // Each joining neighbour sets one bit (up 1, right 2, down 4, left 8), so index ranges
            // over 0..15 and ListTiles needs 16 entries; neighbours up and left give 9.
            index += CheckGrid(x, y + 1, heightBase, center) ? 1 : 0;
            index += CheckGrid(x + 1, y, heightBase, center) ? 2 : 0;
            index += CheckGrid(x, y - 1, heightBase, center) ? 4 : 0;
            index += CheckGrid(x - 1, y, heightBase, center) ? 8 : 0;
            // BackGround cells get the not-walkable sprite in addition to a tile; Ground cells are
            // recorded in MapMgr with their height.
            if (center.layer == LayerMask.NameToLayer("BackGround"))
            {
                CreateSprite(x, y, NotWalkable);
            }
            else
            {
                Singleton<MapMgr>.shared.Add(x, y, _dictCache[key].transform.position.y);
            }
            var icon = center.GetComponentInChildren<MiniMapIcon>();
            if (icon != null)
            {
                var gObj = CreateSprite(x, y, icon.Icon);
                gObj.GetComponent<SpriteRenderer>().sortingOrder = 1;
                Vector3 euler = Vector3.zero;
                // The icon turns with the piece's world yaw, applied as the sprite's z rotation.
                euler.z = center.transform.eulerAngles.y;
                gObj.transform.localEulerAngles = euler;
                // An icon that forbids unit placement takes the cell back out of MapMgr.
                if (!icon.CanPlaceUnit)
                {
                    Singleton<MapMgr>.shared.Remove(x, y);
                }
            }
            CreateSprite(x, y, ListTiles[index]);
        }

        IEnumerator Start()
        {
            // Two frames pass before the ready message is sent and the object, which parents every
            // generated sprite, is destroyed.
            yield return null;
            yield return null;
            Share<MessageCenter>.shared.SendMessage("MiniMapGenerator.MiniMapReady", null, null);
            GetComponent<Camera>().targetTexture = null;
            Destroy(gameObject);
        }
        void Update()
        {
        }
    }
}
