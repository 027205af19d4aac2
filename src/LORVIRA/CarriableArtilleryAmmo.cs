using Mivador;
using Mivador.Building;
using Mivador.UI;
using Mivador.Unit;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Serialization;

namespace LORVIRA {
    public class CarriableArtilleryAmmo : MonoBehaviour, IBuildResult, ICarryingItem {
        [SerializeField]
        private TroopAbilityDiscardLadder discard;

        public Sprite Icon;
        public int Count;
        public GameObject AmmoPrefab;
        public GameObject FakePrefab;

        /// <summary>
        /// Each read builds a new Ammo. Damage and DamageRadius stay 0.
        /// </summary>
        public Ammo Ammo => new Ammo {
            Icon = Icon,
            Count = Count,
            Prefab = AmmoPrefab,
            FakePrefab = FakePrefab
        };
        public Vector3 Offset = new Vector3(0, 1.5f, 0.3f);
        public float Scale = 1.25f;

        private List<ITroopAbility> abilities = new List<ITroopAbility>();
        private Troop troop;
        private bool troopNearArtillery;

        public Troop TroopConstruct {
            get => troop;
            set {
                // The setter unhooks the previous troop's death handler before subscribing, so
                // death is not handled twice. The value must not be null.
                if (troop) {
                    troop.OnUnitDeath -= OnUnitDead;
                }

                troop = value;
                troop.OnUnitDeath += OnUnitDead;
                Carry(troop.CaptainUnit);
            }
        }

        private void OnUnitDead(TroopUnit unit) {
            if (unit.CarryingItem is CarriableArtilleryAmmo ammo) {
                ammo.OnDrop();
            }
        }

        private void Carry(TroopUnit unit) {
            transform.SetParent(unit.transform);
            transform.localPosition = Offset;
            unit.CarryingItem = this;

            // 添加能力
            discard.CarryingItem = this;
            abilities.Add(discard);
            // The discard ability is added when carrying starts, and Destroy removes the same
            // list.
            troop.Add2CurrentListAbility(abilities);
        }

        public void OnDrop() {
            Destroy();
            PunDrop();
        }

        private IEnumerator CoFlashWhite(TroopUnitBattleArtillery artillery) {
            // 技能释放动画播放时间0.7秒
            yield return new WaitForSeconds(0.7f);
            artillery.FlashColor();
        }

        private void Update() {
            if (!troop || !troop.DesiredOprator) {
                return;
            }

            ITroopUnitBattle battle = troop.DesiredOprator.Battle;
            if (!(battle is TroopUnitBattleArtillery artillery)) {
                return;
            }

            var targetArtillery = troop.DesiredOprator.transform.position;
            var artilleryPos = GameUtility.HorizonOffset(transform.position, targetArtillery);
            // There are two phases. First, check whether the artillery accepts this ammo and the
            // path is reachable, then walk there. Once within 3.5 units, hand the ammo over.
            if (troopNearArtillery) { // 角色靠近，尚未向目标移动
                if (Vector3.Distance(troop.CaptainUnit.transform.position, targetArtillery) < 3.5f) {
                    //使用
                    if (artillery.AmmoUI) {
                        artillery.AmmoUI.Show(1.5f);
                    }

                    Use(artillery.transform.position, () => {
                        //添加弹药
                        artillery.Artillery.AddAmmo(Ammo);
                        artillery.SyncAmmo();
                    });
                    StartCoroutine(CoFlashWhite(artillery));

                    // Disabling stops Update from re-triggering the handover while the tween runs.
                    enabled = false;
                    //角色立即向目标点移动
                    troop.CaptainUnit.ExecuteCommand(TroopCommandEnum.MOVE, troop.transform.position, null);
                    troop.CaptainUnit.BattleMgr.StartBattle(); // 移动时使用移动的动画
                    // Clearing DesiredOprator stops later frames from retargeting the artillery.
                    troop.DesiredOprator = null;
                }
            } else if (artillery.Artillery.AcceptAmmo(Ammo)) { // 炮台有相同弹药时可添加
                // Movement only starts when the navmesh path is complete, so unreachable artillery
                // is retried every frame.
                if (troop.Agent.pathStatus == NavMeshPathStatus.PathComplete) { // 目标可达
                    troopNearArtillery = true;
                    troop.ExecuteCommand(TroopCommandEnum.NONE, targetArtillery, null);
                    troop.CaptainUnit.BattleMgr.StopBattle(false);
                    troop.CaptainUnit.SetDestination(targetArtillery);
                }
            }
        }

        private void Destroy() {
            if (troop && troop.CaptainUnit) {
                troop.CaptainUnit.CarryingItem = null;
            }
            if (troop) {
                troop.RemoveCurrentListAbility(abilities);
            }
            troop = null;
        }

        //沿抛物线移动到目标点
        public void Use(Vector3 to, System.Action callback) {
            var from = transform.position;
            var mid = (from + to) * 0.5f + Vector3.up;
            Vector3[] path = { from, from, mid, to, to };
            // The endpoints are duplicated in the path, since a spline needs a control point
            // before the first waypoint and after the last.
            LeanTween.moveSpline(gameObject, path, 1.0f).setEaseInOutCubic()
                .setOnComplete(() => {
                    callback?.Invoke();
                    Destroy();
                    // Ammo is added in the callback before the object is destroyed through the
                    // network manager.
                    Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
                });
            // Detaching from the carrier makes the flight ignore troop movement.
            transform.SetParent(null);
        }

        public void PunDrop() {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer) {
                Internal_PunDrop();
            } else {
                var photon = GetComponent<PhotonView>();
                if (photon) {
                    // The RPC is sent to all clients, so each one runs the drop locally. Without a
                    // PhotonView, nothing drops.
                    photon.RPC("Internal_PunDrop", RpcTarget.All);
                }
            }
        }

        [PunRPC]
        public void Internal_PunDrop() {
            var after = GetComponentInChildren<TroopUnitDropItemsAfterDeath>();
            if (after) {
                after.DropItem(Random.onUnitSphere);
            }
        }

        public void SendTutorialMessage() {
            // The tutorial step is only completed if the tutorial has not already passed it.
            if (TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_AMMO_CHEST_CONFIRM) {
                MessageCenter.shared.SendMessage(
                    "WM_TUTORIAL_COMPLETE",
                    TutorialManager.TutorialType.MOUSE_AMMO_CHEST_CONFIRM);
            }
        }
    }
}
