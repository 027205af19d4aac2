using Mivador.Unit;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Building
{
    /// <summary>
    /// 游戏开始时自动寻找周边可挂载的墙体，并生成梯子
    /// 必须引用障碍体
    /// </summary>
    public class AutoAttachLadderOnGameStart : MonoBehaviour
    {
        public GameObject PrefabLadder;
        public GameObject WallDetection;
        public GameObject LadderFake;

        [Tooltip("未自动找到可以挂载的梯子后，直接Destroy")]
        public bool DestroyIfFail;

        void Start()
        {
            if (CurrentBaseT<GameServiceMgr>.current?.bGameStart ?? false)
            {
                OnMsgStart(null, null);
            }
        }

        void OnEnable()
        {
            Share<MessageCenter>.shared.Register(this);
        }

        void OnDisable()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM.GAME.START")]
        void OnMsgStart(object w, object l)
        {
            BuildingAttacher targetAttacher = GetTargetAttacher();

            if (targetAttacher == null && DestroyIfFail)
            {
                Destroy(gameObject);
                return;
            }

            OnCreateLadder(targetAttacher);
        }

        public BuildingAttacher GetTargetAttacher()
        {
            BuildingAttacher targetAttacher = null;
            if(WallDetection == null)
            {
                WallDetection = gameObject;
            }
            if (null != WallDetection)
            {
                Collider[] cols = Physics.OverlapBox(WallDetection.transform.position, Vector3.one, Quaternion.identity, LayerMask.GetMask("Ground"));
                bool has_ground = cols != null;
                float distance = float.MaxValue;
                if (cols != null)
                {
                    has_ground &= cols.Length > 0;
#if SERVER_ON && !CLIENT_ON
                    has_ground = false;
#endif
                    foreach (Collider col in cols)
                    {
                        //support wall-type only
                        var tu = col.GetComponentInParent<TroopUnitBuilding>();
                        if (null != tu)
                        {
                            var attachers = tu.GetComponentsInChildren<BuildingAttacher>();
                            if (attachers != null)
                            {
                                foreach (var attacher in attachers)
                                {
                                    if (attacher.Attachment == null
                                        && attacher.ReservedForLadder == null)
                                    {
                                        var relativePosition = tu.transform.InverseTransformPoint(attacher.BottomAttachTransform.position);

                                        Vector3 attachPos = GameUtility.NormalizePositionExceptY(attacher.BottomAttachTransform.position);

                                        float dist = (transform.position - attachPos).sqrMagnitude;
                                        if (dist < distance)
                                        {
                                            distance = dist;
                                            Debug.LogErrorFormat("wall pos is {0} Ladder Target pos is {1}", tu.transform.position, attachPos);
                                            targetAttacher = attacher;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return targetAttacher;
        }

        public void OnCreateLadder(BuildingAttacher attacher)
        {
            Vector3 attachPos = LadderFake.transform.position;

            Vector3 targetDirection = Vector3.forward;

            if (attacher != null)
            {
                attachPos = attacher.BottomAttachTransform.position;
                targetDirection = GameUtility.HorizonOffset(attacher.TopAttachTransform.position, attacher.BottomAttachTransform.position);
            }

            GameObject goLadder = Singleton<SWSNetworkManager>.shared.InstantiateGameObject(PrefabLadder, attachPos, Quaternion.LookRotation(targetDirection));

            goLadder.transform.SetParent(this.transform.parent);
            var pv = goLadder.GetComponent<Photon.Pun.PhotonView>();

            if (attacher != null)
            {
                if (null != pv && Singleton<SWSNetworkManager>.shared.IsMultiPlayers)
                {
                    var pv_attachment_owner = attacher.GetComponentInParent<Photon.Pun.PhotonView>();
                    pv.RPC("PunLadderNetwork_Init", Photon.Pun.RpcTarget.Others, pv_attachment_owner.ViewID, attacher.Index);
                }

                goLadder.transform.position = attachPos;
                //localscale为缩放系数，不是实际scale。其实勾选了localscale fix也是自动转换了marrco的grid cell size
                goLadder.transform.localScale = Vector3.one;
                goLadder.transform.SetParent(BuildConstructing.GOConstructRoot);
                attacher.Attachment = goLadder.transform;
				//地板会随着梯子勾选localscale fix变大
				goLadder.transform.LookAt(attacher.TopAttachTransform.position + targetDirection);

				//fake ladder
				LadderSimple fakeLadder = goLadder.GetComponentInChildren<LadderSimple>();
				fakeLadder.Attacher = attacher;
				fakeLadder.LadderPlaceDuration = 0;
				LadderNetwork.AddFakeAttach(attacher, fakeLadder);

            }
            Destroy(gameObject);
        }

        public void OnDrawGizmosSelected()
        {
            Gizmos.color = Color.green;
            if (WallDetection != null)
            {
                Gizmos.DrawWireCube(WallDetection.transform.position, Vector3.one);
            }
        }
    }
}
