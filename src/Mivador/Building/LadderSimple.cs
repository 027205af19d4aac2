/*
 * A ladder set against a wall attacher. On the view owner it tilts over LadderPlaceDuration until
 * its up axis lies along the attacher's bottom-to-top line. It then points its NavMeshLink and
 * high/low markers at the attach points and tells the wall's building group. GameObjectOnLink and
 * GameObjectOffLink track units on the link and set or clear each unit's UnitOnAttachment.
 * OnDetach tears the ladder down once: it drops tracked units to the ground, disables links, frees
 * the attacher, releases the drop item and destroys the linked network object.
 */
using Mivador.Unit;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Building
{
    /// <summary>
    /// 建筑，可挂载在地图网格障碍上
    /// </summary>
    public class LadderSimple : MonoBehaviour, IBuildingAttachment
    {
        /// <summary>
        /// Seconds for the tilt. A value of 0 or less skips the animation and snaps straight to the
        /// final angle.
        /// </summary>
        [Header("摆放时间")]
        public float LadderPlaceDuration = 1;

        [Header("挂载点（仅手动配置需要设置）")]
        public BuildingAttacher Attacher;

        public GameObject DestroyGameObjectAfterDeath;

        public Transform t_HighPos;
        public Transform t_LowPos;

        TroopUnitDropItemsAfterDeath _dropItem;

        [Header("这是个假梯子，附属于某个建筑，无需程序执行放置函数")]
        public bool NotRealLadder;
        /// <summary>
        /// Objects currently on the ladder's link. Being a HashSet, it keeps one entry when the
        /// same object is added twice.
        /// </summary>
        readonly HashSet<GameObject> m_hashGameObjectOnLink = new HashSet<GameObject>();

        /// <summary>
        /// 避免多个动作同时调用OnDetach()
        /// </summary>
        protected bool m_detachFlag;

        private void Start()
        {
            var pv = GetComponentInParent<Photon.Pun.PhotonView>();
            // Only the owner of the view lays the ladder; other clients skip Init.
            if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(pv))
            {
                Init();
            }
        }

        public void Init() {
            // The drop item is found before the early returns, including inactive children, so
            // OnDetach can still release it when no attacher is set.
            _dropItem = GetComponentInChildren<TroopUnitDropItemsAfterDeath>(true);

            if (null == Attacher)
                return;

            if(NotRealLadder)
            {
                return;
            }

            // Angle between the ladder's current up axis and the attacher's direction. An upright
            // ladder against a vertical attacher gives 0 degrees; a ladder lying flat gives 90.
            var angle = Vector3.Angle(transform.up, (Attacher.TopAttachTransform.position - Attacher.BottomAttachTransform.position).normalized);

            // Runs on the shared coroutine runner with scene lifetime, not on this component.
            Singleton<CoroutineUtil>.shared.StartCoroutine(CoLayLadder(angle, LadderPlaceDuration, Attacher), EnumLifeTime.LIFETIME_SCENE);
        }

        IEnumerator CoLayLadder(float angle, float duration, BuildingAttacher ba)
        {
            float timer = 0;
            float startAngle = transform.eulerAngles.x;
            float targetAngle = transform.eulerAngles.x + angle;
            Vector3 euler = transform.eulerAngles;
            while (timer < duration)
            {
                euler.x = Mathf.Lerp(startAngle, targetAngle, timer / duration);
                timer += Time.deltaTime;
                transform.eulerAngles = euler;
                yield return null;
            }
            // Setting the target after the loop makes the ladder end exactly on it, since timer /
            // duration stops short of 1.
            euler.x = targetAngle;
            transform.eulerAngles = euler;

            NavMeshLink nLink= transform.GetComponentInChildren<NavMeshLink>();
            if (nLink!= null)
            {
                // With the link's rotation reset, world-space offsets from the link's position can
                // serve as its local start and end points.
                nLink.transform.rotation = Quaternion.identity;
                    nLink.startPoint = Attacher.BottomAttachTransform.position - nLink.transform.position;
                    nLink.endPoint = Attacher.TopAttachTransform.position - nLink.transform.position;
                    // Whichever end is higher goes to t_HighPos, so the markers are right
                    // whichever way the link runs.
                    if (nLink.startPoint.y > nLink.endPoint.y)
                    {
                        t_HighPos.localPosition = nLink.startPoint;
                        t_LowPos.localPosition = nLink.endPoint;
                    }
                    else
                    {
                        t_HighPos.localPosition = nLink.endPoint;
                        t_LowPos.localPosition = nLink.startPoint;
                    }
                    nLink.UpdateLink();
            }

            // 敌方墙被放置了梯子
            try
            {
                // Any exception while finding and notifying the building group is swallowed, so
                // the coroutine still finishes.
                TroopUnitBuilding tub = ba.GetComponentInParent<TroopUnitBuilding>();
                if (tub != null)
                {
                    TroopBuildingGroup tbg = tub.GetComponentInParent<TroopBuildingGroup>();
                    if (tbg != null)
                    {
                        tbg.OnEnemyPutupLadder(tub.transform);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 处理正在梯子上的单位
        /// </summary>
        private void DealWithUnitOnLadder()
        {
            //梯子已经消失，所有正在梯子上的单位也消失
            foreach (var go in new HashSet<GameObject>(m_hashGameObjectOnLink))
            {
                // The loop runs over a snapshot, so changes to the set while units are handled
                // don't break it. Destroyed objects compare equal to null and are skipped.
                if(null == go)
                {
                    continue;
                }

                var unit = go.GetComponentInChildren<TroopUnit>();
                // Only living units that this client controls and that still point at this ladder
                // are moved.
                if(null == unit
                    || !unit.IsUnitAlive
                    || !unit.InChargeOfThisView
                    || unit.UnitOnAttachment != this)
                {
                    continue;
                }

                var curPos = unit.transform.position;

                var pathFinding = unit.UnitPathFindingRef;
                if (null != pathFinding)
                {
                    pathFinding.StopMoveAcrossNavMeshLink();
                }

                //如果当前unit正在寻路而且所在的navmesh link块正好是当前梯子上的link块，是会进入unit.FinalIK.enabled == isFinalIkEnable;的循环里
                //这里必须明确停止Move
                if (null != unit.Agent)
				{
                    //as m_CoMove=null on Destroyed, unit will never be checked in unit.On(Re)SetSpeedInMove(), force to walking
                    unit.Agent.ResetPath();
                    // CompleteOffMeshLink moves the agent off the link, so the agent is disabled
                    // and the saved position is written back to keep the unit where it was.
                    unit.Agent.CompleteOffMeshLink();
                    unit.Agent.enabled = false;
                    unit.transform.position = curPos;
                }

                unit.UnitOnAttachment = null;

                //移动到地面高度，并击飞单位
                var gridXZ = GameUtility.Position2GridIndex(curPos);
                //防止单位带梯子，梯子建在其他单位挂载在障碍上
                float groundHeight = Singleton<MapGridMgr>.shared.GridHeight(gridXZ.x, gridXZ.y);
                // A unit above its grid cell's ground height falls from where it is. A unit at or
                // below that height is first placed on the ground, then gets the same fall call.
                if (curPos.y > groundHeight)
                {
                    unit.UnitFallAutoCalDistance(0);
                }
                else
                {
                    unit.transform.position = new Vector3(curPos.x, groundHeight, curPos.z);
                    unit.UnitFallAutoCalDistance(0);
                }
            }

            // Cleared only after every tracked unit has been handled.
            m_hashGameObjectOnLink.Clear();
        }

        public void OnDetach(GameObject go)
        {
            // The flag is never reset, so every later call does nothing, even one for another
            // object.
            if (m_detachFlag)
            {
                return;
            }
            m_detachFlag = true;

            DealWithUnitOnLadder();

            foreach (var link in GetComponentsInChildren<NavMeshLink>())
            {
                if(null == link || null == link.gameObject)
                {
                    continue;
                }
                link.gameObject.SetActive(false);
            }

            // Clears the link on both sides so the attacher can take another ladder.
            if (Attacher != null)
            {
                Attacher.Attachment = null;
                Attacher = null;
            }

            // The drop item is unparented and enabled only while the scene is loaded.
            if(gameObject.scene.isLoaded && _dropItem != null 
                && null != _dropItem.transform)
            {
                _dropItem.transform.SetParent(null);
                _dropItem.enabled = true;
            }
            _dropItem = null;

            if (null != DestroyGameObjectAfterDeath)
            {
                DestroyGameObjectAfterDeath.transform.SetParent(null);
                // Every client unparents the object, but only the view owner destroys it through
                // the network manager.
                if (Singleton<SWSNetworkManager>.shared.InChargeOfThisView(DestroyGameObjectAfterDeath.GetComponent<Photon.Pun.PhotonView>())) 
                {
                    Singleton<SWSNetworkManager>.shared.Destroy(DestroyGameObjectAfterDeath);
                }
                DestroyGameObjectAfterDeath = null;
            }
        }

        public void GameObjectOnLink(GameObject go)
        {
            if(null != go)
            {
                var unit = go.GetComponentInChildren<TroopUnit>();
                if(null != unit)
                {
                    // The unit is marked even if it already pointed to another ladder;
                    // DealWithUnitOnLadder relies on this mark.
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
                if (null != unit
                    && unit.UnitOnAttachment == this)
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
                // Returns the live set, not a copy.
                return m_hashGameObjectOnLink;
            }
        }

    }
}
