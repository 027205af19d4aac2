/*
 * Places an indicator beside every point on the map where a ladder can be attached, and shows
 * these indicators only while the selected troop carries a ladder. When the game-start camera
 * focus message arrives, Init moves this object to the map offset, destroys earlier indicators and
 * scans every floor cell in four directions. It creates one hidden indicator per distinct
 * BuildingAttacher. On each troop selection change, indicators become active if the troop carries
 * a ladder. Their animator bool is then set to whether that troop can attach at the indicator's
 * position and facing.
 */
using Mivador.Building;
using Mivador.Unit;

using UnityEngine;
using System.Collections.Generic;

namespace Mivador
{
    public class LadderIndicateController : MonoBehaviour
    {
        [SerializeField]
        private GameObject prefab;

        // 用于动画的变量名
        [SerializeField]
        private string animatorVariable = "active";

        /// <summary>
        /// Only CreateIndicator fills this list and only Init empties it. It holds each spawned
        /// indicator's Animator, so the prefab needs one.
        /// </summary>
        private readonly List<Animator> indicators = new();

        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.CAMERA.FOCUS.GAMESTART")]
        private void OnMapResize(object w, object a)
        {
            Init();
        }

        [OnMessage("WM.TROOP.SELECTCHANGED")]
        private void OnTroopSelected(object w, object a)
        {
            Troop troop = w as Troop;
            // A null troop gives false, so every indicator is hidden.
            bool carryLadder = troop && troop.IsCarryingLadder;

            foreach (Animator indicator in indicators)
            {
                indicator.gameObject.SetActive(carryLadder);
                if (carryLadder)
                {
                    // The indicator's facing is rounded back to an integer axis so it can be
                    // passed to IfCanAttach as a direction.
                    Vector3Int dir = Vector3Int.RoundToInt(indicator.transform.forward);
                    bool ifCanAttach = LadderBootLoader.IfCanAttach(
                        GameUtility.NormalizePositionV3(indicator.transform.position),
                        dir,
                        out var _,
                        true,
                        troop
                    );
                    indicator.SetBool(animatorVariable, ifCanAttach);
                }
            }
        }

        private void Init()
        {
            TestTiledMapEdit editor = TestTiledMapEdit.current;
            if (!editor || editor.CurrentMapData == null) return;

            this.transform.position = editor.MapOffset;
            // Running Init again rebuilds the indicators from scratch, so earlier ones are not
            // duplicated.
            if (indicators.Count > 0)
            {
                foreach (Animator indicator in indicators)
                {
                    Destroy(indicator.gameObject);
                }
                indicators.Clear();
            }
            TraverseMap(editor);
        }

        private void TraverseMap(TestTiledMapEdit editor)
        {
            Vector3Int mapSize = editor.CurrentMapData.FloorSize;

            //四个方向
            Vector3Int[] directions = new Vector3Int[]{
                Vector3Int.left,
                Vector3Int.right,
                Vector3Int.forward,
                Vector3Int.back
            };

            // One attacher can be reached from several cells or directions, and this set keeps a
            // single indicator per attacher.
            HashSet<BuildingAttacher> cache = new();

            // Only grid layer y = 0 is scanned: d walks depth (z) and w walks width (x).
            for (int d = 0; d < mapSize.z; d++)
            {
                for (int w = 0; w < mapSize.x; w++)
                {
                    Vector3 pos = GameUtility.GridIndex2PositionV3(new Vector3Int(w, 0, d));
                    pos = GameUtility.NormalizePositionV3(pos);
                    for (int i = 0; i < directions.Length; i++)
                    {
                        bool canAttach = LadderBootLoader.IfCanAttach(
                            pos,
                            directions[i],
                            out BuildingAttacher attacher
                        );

                        if (canAttach && !cache.Contains(attacher))
                        {
                            cache.Add(attacher);
                            // The indicator sits 30% of the way from the top attach point toward
                            // the bottom one.
                            Vector3 indicatorPos = Vector3.Lerp(
                                attacher.TopAttachTransform.position,
                                attacher.BottomAttachTransform.position,
                                0.3f
                            );
                            // Flattening y leaves the horizontal direction from top to bottom, so
                            // the indicator faces along the ladder's ground projection.
                            Vector3 forward = attacher.BottomAttachTransform.position - attacher.TopAttachTransform.position;
                            forward.y = 0;
                            CreateIndicator(indicatorPos, forward.normalized);
                        }
                    }
                }
            }
        }

        private void CreateIndicator(Vector3 pos, Vector3 dir)
        {
            GameObject go = Instantiate(prefab, transform);
            go.transform.position = pos;
            go.transform.forward = dir;
            // Indicators start hidden, and OnTroopSelected decides when to show them.
            go.SetActive(false);
            indicators.Add(go.GetComponent<Animator>());
        }
    }
}
