/*
 * Reparents this object onto a nearby wall building when the game starts. While enabled, it is
 * registered with MessageCenter for "WM.GAME.START", and Start runs the same handler directly if
 * the game service already reports a started game. The handler box-tests around WallDetection and
 * takes the first hit whose parent building has the "FirmBuildingWall" property and at least one
 * replacement. It then parents this object under that replacement's building, hides the detector
 * and removes this component.
 */
using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// 跟附着的墙绑定。脚本要跟梯子一块放，这样梯子就能跟墙绑定父级了。
    /// </summary>
    public class WallLadderSetParent : MonoBehaviour
    {
        public GameObject WallDetection;
        public bool DestroyIfFail = false;

        protected void Start()
        {
            var ggsms = CurrentBaseT<GameServiceMgr>.current;
            if (ggsms?.bGameStart ?? false)
            {
                OnMsgStart(null, null);
            }
        }


        protected void OnEnable()
        {
            Share<MessageCenter>.shared.Register(this, true);
        }

        protected void OnDisable()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        [OnMessage("WM.GAME.START")]
        void OnMsgStart(System.Object w, System.Object l)
        {
            if (null != WallDetection)
            {
                // Half extents of 0.5 make an axis-aligned box one unit on each side.
                var colliders = Physics.OverlapBox(WallDetection.transform.position, Vector3.one * 0.5f, Quaternion.identity, LayerMask.GetMask("Ground", "BuildingRayCast"));
                // suc only records whether anything was hit, so hits without a matching wall
                // neither reparent the object nor trigger DestroyIfFail.
                bool suc = (null != colliders);
                if (null != colliders)
                {
                    suc &= colliders.Length > 0;
                    foreach (var collider in colliders)
                    {
                        var building = collider.GetComponentInParent<Mivador.Unit.TroopUnitBuilding>();
                        if (null != building && building.itemInfo.ContainProperty("FirmBuildingWall") && building.ListReplacement != null && building.ListReplacement.Count > 0)
                        {
                            this.gameObject.transform.SetParent(building.ListReplacement[0].Building.transform);
                            WallDetection.SetActive(false);
                            Destroy(this);
                            break;
                        }
                    }
                }

                if (!suc && DestroyIfFail)
                    UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
