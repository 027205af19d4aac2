/*
 * Lays a ladder that was spawned already pointing at a building attach point, then manages the
 * units walking on it. On the client in charge of the PhotonView, Start calls Init, which runs
 * CoLayLadder through a scene-lifetime coroutine runner. The ladder first tilts, then slides to
 * the bottom attach point. Only after that are its NavMeshLink endpoints and the high and low
 * marker transforms set, and the building group told. Units crossing the link are registered
 * through GameObjectOnLink and GameObjectOffLink into a shared set. OnDetach, guarded to run once,
 * releases those units, disables the links and hands off the drop item and the bound object.
 */
using Mivador.Unit;
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
namespace Mivador.Building
{
    public class LadderSimpleReverse : MonoBehaviour, IBuildingAttachment
    {
        [Header("挂载点（仅手动配置需要设置）")]
        public BuildingAttacher Attacher;
        public GameObject DestroyGameObjectAfterDeath;
        public Transform t_HighPos;
        public Transform t_LowPos;
        /// <summary>
        /// Objects currently registered as on this ladder's link. DealWithUnitOnLadder iterates a
        /// copy and empties it on detach, and AllGameObjectsOnLink exposes this same set, not a
        /// copy.
        /// </summary>
        private readonly HashSet<GameObject> m_hashGameObjectOnLink = new HashSet<GameObject>();
        TroopUnitDropItemsAfterDeath _dropItem;
        /// <summary>
        /// Set by the first OnDetach so that later calls return at once; nothing in this class
        /// resets it.
        /// </summary>
        protected bool m_detachFlag;
        void Start()
        {
            // Clients not in charge of the view return here, so the lay animation, link setup and
            // building notification run only on the owning client.
            var pv = GetComponentInParent<PhotonView>();
            if (!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(pv))
            {
                return;
            }

            Init();
        }

        public void Init()
        {
            // Angle in degrees between the ladder's current up axis and the bottom-to-top attach
            // direction. CoLayLadder subtracts it from the x Euler angle to stand the ladder along
            // that line.
            float angle = Vector3.Angle(transform.up, (Attacher.TopAttachTransform.position - Attacher.BottomAttachTransform.position).normalized);
            _dropItem = GetComponentInChildren<TroopUnitDropItemsAfterDeath>(true);
            // Runs on a shared scene-lifetime coroutine runner rather than on this component, and
            // the lay takes 1.5 seconds.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoLayLadder(Attacher.BottomAttachTransform.position, angle, 1.5f, this.Attacher), EnumLifeTime.LIFETIME_SCENE);
        }

        IEnumerator CoLayLadder(Vector3 bottom, float angle, float duration, BuildingAttacher ba)
        {
            float timer = 0;
            float startAngle = this.transform.eulerAngles.x;
            float targetAngle = this.transform.eulerAngles.x - angle;
            var startPosition = this.transform.position;
            var tgtPosition = ba.BottomAttachTransform.position;
            var position = this.transform.position;
            // Only x changes inside the loop; y and z keep their values from the start.
            var eulerAngles = this.transform.eulerAngles;
            while (timer < duration)
            {
                // Rotation uses the first third of the duration and movement the remaining two
                // thirds. With duration 1.5 and timer 0.75, ratio is 0.5, ratioA is 1 (the tilt is
                // finished) and ratioP is (0.5 - 1/3) * 1.5 = 0.25.
                float ratio = (timer > duration ? duration : timer) / duration;
                float ratioA = ratio * 3 > 1 ? 1 : ratio * 3;
                float ratioP = (ratio - 0.33333334f) * 3 / 2 < 0 ? 0 : (ratio - 0.33333334f) * 3 / 2;
                eulerAngles.x = Mathf.Lerp(startAngle, targetAngle, ratioA);
                // Squaring ratioP eases the slide in, so at ratioP 0.25 the ladder has covered
                // only 6.25 percent of the way to the bottom attach point.
                position = Vector3.Lerp(startPosition, tgtPosition, ratioP * ratioP);
                timer += Time.deltaTime;
                this.transform.eulerAngles = eulerAngles;
                this.transform.position = position;
                yield return null;
            }
            var link=GetComponentInChildren<NavMeshLink>();
            if (link != null)
            {
                // With identity rotation the link's local axes match the world axes, so the
                // world-space offsets below can be used directly as its start and end points.
                link.transform.rotation = Quaternion.identity;
                link.startPoint = Attacher.BottomAttachTransform.position - link.transform.position;
                link.endPoint = Attacher.TopAttachTransform.position - link.transform.position;
                // The high and low markers follow whichever link endpoint is actually higher,
                // whichever attach end lies higher in the world.
                if (link.startPoint.y > link.endPoint.y)
                {
                    t_HighPos.localPosition = link.startPoint;
                    t_LowPos.localPosition = link.endPoint;
                }
                else
                {
                    t_HighPos.localPosition = link.endPoint;
                    t_LowPos.localPosition = link.startPoint;
                }

                // Rebuilds the link after its endpoints change so that navigation uses the new
                // ones.
                link.UpdateLink();
            }
            //起点是一座建筑物
            try
            {
                //先获取起点建筑物
                TroopUnitBuilding _topBuilding = ba.GetComponentInParent<TroopUnitBuilding>();
                // The building is looked up from the attacher passed in, and its group is told
                // that an enemy ladder was raised against it. Any exception in this notification
                // is caught and ignored.
                if (_topBuilding != null)
                {
                    TroopBuildingGroup group = _topBuilding.GetComponentInParent<TroopBuildingGroup>();
                    if (group != null)
                    {
                        group.OnEnemyPutupLadder(_topBuilding.transform);
                    }
                }
            }
            catch { }
        }

        private void DealWithUnitOnLadder()
        {
            // Iterates a copy so that the loop is not broken if the set changes while units are
            // being released.
            var clone = new HashSet<GameObject>(m_hashGameObjectOnLink);
            foreach (GameObject go in clone)
            {
                if (null == go)
                {
                    continue;
                }
                var unit = go.GetComponentInChildren<TroopUnit>();
                // Only living units owned by this client and still recorded as on this ladder are
                // moved; all others are left alone.
                if (null == unit || false == unit.IsUnitAlive || false == unit.InChargeOfThisView || unit.UnitOnAttachment != this)
                {
                    continue;
                }
                Vector3 originalPos = unit.transform.position;
                var pathFinding = unit.UnitPathFindingRef;
                if (null != pathFinding)
                {
                    pathFinding.StopMoveAcrossNavMeshLink();
                }
                if (null != unit.Agent)
                {
                    // Resetting the path and completing the off-mesh link stop the agent
                    // mid-crossing. The position saved beforehand is restored after the agent is
                    // disabled, so the unit stays where it was on the ladder.
                    unit.Agent.ResetPath();
                    unit.Agent.CompleteOffMeshLink();
                    unit.Agent.enabled = false;
                    unit.transform.position = originalPos;
                }
                unit.UnitOnAttachment = null;

                Vector2Int v2i = GameUtility.Position2GridIndex(originalPos);
                var gridHeight = Singleton<MapGridMgr>.shared.GridHeight(v2i.x, v2i.y);
                //落到梯子上，直接当做从梯子起点落下，计算一次落地距离。
                //否则设置位置回到目标网格对应的高度。
                if (originalPos.y > gridHeight)
                {
                    unit.UnitFallAutoCalDistance(0);//落地的时候再计算
                }
                else
                {
                    unit.transform.position = new Vector3(originalPos.x, gridHeight, originalPos.z);
                    unit.UnitFallAutoCalDistance(0);
                }
            }
            // Clears the set once every entry has been handled, including the skipped ones.
            m_hashGameObjectOnLink.Clear();
        }

        public void OnDetach(GameObject go)
        {
            if (m_detachFlag)
            {
                return;
            }

            // Units are released before the flag is set and before the links are disabled.
            DealWithUnitOnLadder();

            this.m_detachFlag = true;

            // Disabling every child link keeps agents from pathing across the detached ladder.
            NavMeshLink[] links = this.GetComponentsInChildren<NavMeshLink>();
            if (links != null)
            {
                foreach (NavMeshLink link in links)
                {
                    if (link != null && null != link.gameObject)
                    {
                        link.gameObject.SetActive(false);
                    }
                }
            }
            if (Attacher != null)
            {
                // LadderWhenCarrying treats a non-null Attachment as taken, so clearing it frees
                // the attach point for another ladder.
                Attacher.Attachment = null;
                Attacher = null;
            }
            // The drop item is detached and enabled only while the scene is still loaded, not
            // during unload.
            if (base.gameObject.scene.isLoaded && null != _dropItem && null != _dropItem.transform)
            {
                _dropItem.transform.SetParent(null);
                _dropItem.enabled = true;
            }
            _dropItem = null;
            //销毁绑定的物体
            if (DestroyGameObjectAfterDeath != null)
            {
                DestroyGameObjectAfterDeath.transform.SetParent(null);
                // Only the client in charge of the bound object's view destroys it over the
                // network, but every client unparents it and drops the reference.
                if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(DestroyGameObjectAfterDeath.GetComponent<PhotonView>()))
                {
                    Singleton<SWSNetworkManager>.shared.Destroy(DestroyGameObjectAfterDeath);
                }
                DestroyGameObjectAfterDeath = null;
            }
        }
        /// <summary>
        /// Marks the unit inside go as standing on this ladder and records go; adding an object
        /// already in the set has no effect.
        /// </summary>
        public void GameObjectOnLink(GameObject go)
        {
            if (null != go)
            {
                var unit = go.GetComponentInChildren<TroopUnit>();
                if (null != unit)
                {
                    unit.UnitOnAttachment = this;
                }

                m_hashGameObjectOnLink.Add(go);
            }
        }

        public void GameObjectOffLink(GameObject go)
        {
            if (null != go)
            {
                var unit = go.GetComponentInChildren<TroopUnit>();
                // Clears the unit's attachment only if it still points at this ladder, so a unit
                // that has moved onto another attachment keeps that one.
                if (null != unit && unit.UnitOnAttachment == this)
                {
                    unit.UnitOnAttachment = null;
                }

                m_hashGameObjectOnLink.Remove(go);
            }
        }

        public IEnumerable<GameObject> AllGameObjectsOnLink
        {
            get
            {
                return m_hashGameObjectOnLink;
            }
        }
    }
}
