/*
 * Shows a ring of ground grid cells around a point or a tracked troop and lets the player confirm
 * one of them. Show computes cell positions within a radius band, reuses or instantiates
 * PrefabGrid objects for them, and grades each cell 0 (usable) or 2 (not) from IsValidGrid and an
 * optional NavMesh path check. Update rebuilds the ring when the tracked transform enters another
 * cell, raycasts the pointer to pick a highlighted cell not graded 2, and shows 1 on that cell and
 * 0 on the others. OnConfirm or OnCancel closes the indicator and broadcasts the indicator-end
 * message.
 */
using Mivador.Core;
using LORVIRA;
using UnityEngine;
using System.Collections.Generic;
using System;
using Photon.Pun;
using Steamworks;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class AttackRangeIndicator : MonoBehaviour, IIndicatorAction
    {
        public GameObject PrefabGrid;

        /// <summary>
        /// Transform the ring follows; it is cleared when the indicator closes.
        /// </summary>
        private Transform tracking_transform;

        private int tracking_grid_half_width;
        #region interface

        public Vector3 IndicatorPos => transform.position;
        #endregion
        /// <summary>
        /// Lift applied to every cell; OnConfirm subtracts it again to report the ground point.
        /// </summary>
        public Vector3 Offset = new Vector3(0, 0.06f, 0);
        private List<GameObject> _cacheNormal = new List<GameObject>();
        [HideInInspector] public Vector3 PosClick = Vector3.zero;

        private void OnEnable()
        {
            // The highlight persists while the pointer moves off the ring and is cleared only
            // here.
            highlight = null;
            CurrentBaseT<BattleFSMController>.current.SetSkillIndicator(this);
        }
        private GameObject highlight;

        [HideInInspector] public bool ValidClick = false;
        public Action<bool, Vector3> OnClick = null;

        /// <summary>
        /// Receives the cell position with Offset added.
        /// </summary>
        public Func<Vector3, bool> IsValidGrid = null;

        public Troop _lastTroop;

        protected UnityEngine.AI.NavMeshQueryFilter navmesh_filter;


        [SerializeField] protected Transform agent_cal_path_pos;
        protected int _minDistance = 1;

        protected bool check_path_walkable = false;

        /// <summary>
        /// 无效果时，直接关闭
        /// </summary>
        /// <returns>true:end，false:撤销</returns>
        public bool OnConfirm()
        {
            // Without a highlighted cell the click still closes the indicator, and PosClick keeps
            // its previous value, which starts as zero.
            ValidClick = null != highlight;
            if (ValidClick)
            {
                // A path failure or a troop that cannot interrupt its ability returns false and
                // leaves the indicator open.
                if (!CheckPathWalkable(highlight.transform.position))
                {
                    return false;
                }

                if (null != _lastTroop && !_lastTroop.InterruptAbility())
                {
                    return false;
                }
                PosClick = highlight.transform.position - Offset;
            }
            this.gameObject.SetActive(false);
            tracking_transform = null;
            OnClick?.Invoke(ValidClick, PosClick);
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _lastTroop);
            return true;
        }

        /// <summary>
        /// Returns true when path checking is off. With checking on, it returns false without a
        /// troop, for a point more than 0.5 from the NavMesh, or for any path that is not complete.
        /// </summary>
        public bool CheckPathWalkable(Vector3 check_pos)
        {
            if (check_path_walkable)
            {
                bool result = false;
                if (_lastTroop == null)
                {
                    return result;
                }
                if (NavMesh.SamplePosition(check_pos, out NavMeshHit sample_hit, 0.5f, NavMesh.AllAreas))
                {
                    NavMeshPath path = new NavMeshPath();
                    // The path runs from the troop's captain to the sampled NavMesh point, so a spot
                    // more than 0.5 off the mesh already failed during sampling.
                    bool cal_result = UnityEngine.AI.NavMesh.CalculatePath(_lastTroop.Captain.transform.position, sample_hit.position, this.navmesh_filter, path);
                    if (cal_result)
                    {
                        if (path.status != NavMeshPathStatus.PathComplete)
                        {
                            return result;
                        }
                        else
                        {
                            result = true;
                        }

                    }
                    else
                    {
                        return result;
                    }
                }
                else
                {
                    return result;
                }

                return result;
            }
            return true;
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <returns>true:撤销默认设置</returns>
        public bool OnCancel()
        {
            this.gameObject.SetActive(false);
            tracking_transform = null;
            Share<MessageCenter>.shared.SendMessage("WM.TROOPABILITY.INDICATOR.END", _lastTroop);
            return true;
        }
        private void Update()
        {
            if (tracking_transform != null)
            {
                // The ring is rebuilt only when the snapped tracked position changes cell, not on
                // every frame.
                Vector3 normalized_pos = tracking_transform.transform.position.NormalizePositionV3(true);
                if (transform.position.NormalizePositionV3(true) != normalized_pos)
                {
                    transform.position = normalized_pos;
                    Show(transform.position, tracking_grid_half_width, _minDistance);
                }
            }


            // Only colliders with a rigidbody whose parent carries a GameObjectActiveSwitch, that
            // is, grid cells, can become the highlight.
            if (Physics.Raycast((bool)CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition), out var hitInfo, float.PositiveInfinity, LayerMask.GetMask("Assist", "Ground")) && null != hitInfo.rigidbody && null != hitInfo.rigidbody.transform.parent)
            {
                var temp = hitInfo.rigidbody.transform.parent.GetComponent<GameObjectActiveSwitch>();
                if (null != temp && 2 != temp.ShowIndex)
                {
                    highlight = hitInfo.rigidbody.transform.parent.gameObject;
                }
            }
            HighLightGrid(highlight);
        }

        private void HighLightGrid(GameObject go)
        {
            foreach (var grid in _cacheNormal)
            {
                if (grid.activeSelf)
                {
                    var temp = grid.GetComponent<GameObjectActiveSwitch>();
                    // Cells graded 2 keep their unusable look and are never highlighted.
                    if (null != temp && 2 != temp.ShowIndex)
                    {
                        temp.Show(temp.gameObject == go ? 1 : 0);
                    }
                }
            }
        }

        public void Show(Troop tracking_troop, int gridCountHalfWidth, int gridCountMin = 0, bool check_path = false)
        {
            // A null troop leaves the indicator unchanged and does not show it.
            if (tracking_troop != null)
            {
                _lastTroop = tracking_troop;
                Show(tracking_troop.Captain.transform, gridCountHalfWidth, gridCountMin, check_path);
            }
        }

        public void Show(Transform t_troop_unit, int gridCountHalfWidth, int gridCountMin = 0, bool check_path = false)
        {
            tracking_transform = t_troop_unit;
            tracking_grid_half_width = gridCountHalfWidth;
            _minDistance = gridCountMin;
            // When check_path is false, check_path_walkable keeps its previous value, which
            // OnDisable resets to false.
            if (check_path)
            {
                TroopUnit tagent = t_troop_unit.GetComponent<TroopUnit>();
                if (tagent == null)
                {
                    this.check_path_walkable = false;
                }
                else
                {
                    this.check_path_walkable = true;
                    this.navmesh_filter.agentTypeID = tagent.Agent.agentTypeID;
                    // An area mask of -1 allows every NavMesh area.
                    this.navmesh_filter.areaMask = -1;
                }
            }
                Show(this.tracking_transform.transform.position, gridCountHalfWidth, gridCountMin);
        }

        public void Show(Vector3 pos, int gridCountHalfWidth, int gridCountMin)
        {
            transform.position = GameUtility.NormalizePositionV3(pos, true);
            List<Vector3> temp = new List<Vector3>();

            // A cell is kept when its squared distance is below (half width + 0.5)² and at least
            // min². For half width 2 and min 1, the squared distances 1, 2, 4 and 5 qualify,
            // giving 20 cells; (2,2) at 8 and the centre at 0 are excluded.
            for (int x = -gridCountHalfWidth; x <= gridCountHalfWidth; x++)
            {
                for (int z = -gridCountHalfWidth; z <= gridCountHalfWidth; z++)
                {
                    if (x * x + z * z < (gridCountHalfWidth + 0.5f) * (gridCountHalfWidth + 0.5f) &&
                        x * x + z * z >= Mathf.Max(0, gridCountMin) * Mathf.Max(0, gridCountMin))
                    {
                        Vector3 targetPos = pos + new Vector3(x * GameUtility.GridSize.x, 0, z * GameUtility.GridSize.z);
                        targetPos = GameUtility.NormalizePositionV3(targetPos, true);
                        temp.Add(targetPos);
                    }
                }
            }

            Show(temp);
        }

        /// <summary>
        /// The pool only grows; surplus cells are deactivated rather than destroyed.
        /// </summary>
        public void Show(List<Vector3> listPos)
        {
            int amount = listPos.Count;

            while (_cacheNormal.Count < amount)
            {
                GameObject go = UnityEngine.Object.Instantiate(PrefabGrid);
                go.transform.SetParent(this.transform);
                _cacheNormal.Add(go);
            }

            int idx = 0;
            foreach (Vector3 pos in listPos)
            {

                GameObject normalGO = _cacheNormal[idx++];
                normalGO.transform.position = pos + Offset;
                bool info_grid_valid = (null == IsValidGrid || IsValidGrid(normalGO.transform.position));
                // The path check uses the ground position, without Offset.
                bool is_path_walkable = CheckPathWalkable(pos);
                normalGO.GetComponent<GameObjectActiveSwitch>().Show(info_grid_valid && is_path_walkable ? 0 : 2);
                normalGO.SetActive(true);
            }
            for (int i = idx; i < _cacheNormal.Count; i++)
            {
                _cacheNormal[i].SetActive(false);
            }
            
        }

        private void OnDisable()
        {
            check_path_walkable = false;
        }
    }
}
