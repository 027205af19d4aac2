/*
 * Draws a mouse-driven movement and attack preview for one troop. Each frame Update calls
 * UpdateUI, which raycasts from the cursor and decides whether it points at an operable troop, a
 * same-team interactable building, a siege attach point for a carrier or a ladder, an attackable
 * enemy building, or a ground cell. In the ground-cell case it colours a 3x3 block of grid markers
 * by navmesh reachability from the troop captain's agent. The shown troop is set by Show and Hide,
 * which the WM_SHOW_PATH_INDICATOR, WM.TROOP.REMOVE and WM.TROOP.SELECTCHANGED handlers call.
 * Results are published through properties such as Walkable, TargetPos, TargetBuilding,
 * BuildingAttackable and ValidBuildingAttacher, and the TargetBuilding and InteractableBuilding
 * setters move a tint from the old building to the new one. A cached grid index, _lastPos, lets
 * UpdateUI skip the grid redraw while the cursor stays in one cell over the same building, and
 * several methods overwrite it to force the next redraw.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

using Mivador.Unit;
using Mivador.Building;
using System;

namespace Mivador.UI
{
    public class PathIndicator : CurrentBaseT<PathIndicator>
    {
        /// <summary>
        /// Parent of the 3x3 grid markers; UpdateUI moves it to 0.1 above the selected cell, and
        /// Hide deactivates it.
        /// </summary>
        public Transform RootIndicator;
        /// <summary>
        /// Moved to the same position as RootIndicator each time the grid is redrawn.
        /// </summary>
        public Transform RootGridDrictorArrow;
        /// <summary>
        /// Nine grid markers, filled by UpdateUI in index order 0 to 8, with index 4 as the centre
        /// cell. If there are fewer than five entries, UpdateGrid returns false for the centre and
        /// Walkable stays false.
        /// </summary>
        public List<GameObject> ListGrids;
        /// <summary>
        /// Direction arrows, indexed the same way GridArrowVector3Int2Index maps directions; Awake
        /// caches one child SpriteRenderer per arrow into _arrowRenderer.
        /// </summary>
        public List<GameObject> GridDirectionArrow;
        [HideInInspector]
        public List<bool> _directionArrowActive;
        [HideInInspector]
        public List<bool> _directionArrowRemind;

        /// <summary>
        /// The colours below are written to the SpriteRenderer colour, or to the "_Color" property
        /// block value, of each grid marker by UpdateGrid.
        /// </summary>
        public Color ColWalkable = Color.green;
        public Color ColNotWalkable = Color.red;
        public Color ColInteractive = new Color(1.0f, 0.5f, 0.0f, 1.0f);
        public Color GridArrowActiveColor = new Color(1.0f, 0.5f, 0.0f, 1.0f);
        public Color GridArrowSelectColor = Color.green;

        /// <summary>
        /// Offsets within a cell no larger than this along their dominant axis normalize to zero in
        /// GridDirctionNormalize.
        /// </summary>
        public float gridDeadZone = 0.5f;
        /// <summary>
        /// Grid index of the last redrawn cell. The initial z of 10000 and the values written by
        /// ShowGrids and OnMsgTroopSelectionChanged make the next equality test in UpdateUI fail,
        /// unless the cursor's grid index happens to equal them.
        /// </summary>
        protected Vector3Int _lastPos = new Vector3Int(0, 0, 10000);
        /// <summary>
        /// Walkable as of the previous Update, used to detect the change from walkable to not
        /// walkable.
        /// </summary>
        private bool _lastWalkable = true;

        [HideInInspector]
        public GameObject _fakeBuildingPrefab;
        /// <summary>
        /// At most one placeholder object exists at a time, because InstanteFakeObj destroys the
        /// previous one before creating another.
        /// </summary>
        public GameObject _fakeBuildingObj;
        protected List<SpriteRenderer> _arrowRenderer;

        /// <summary>
        /// Troop whose path is previewed; null means nothing is shown, and UpdateUI then only
        /// clears the attack state.
        /// </summary>
        protected Troop _troop;


        [HideInInspector]
        public GameObject SemiTransparentLadder;
        protected TroopUnitBuilding _TargetBuilding;
        protected TroopUnitBuilding m_InteractableBuilding;
        /// <summary>
        /// Building hovered in the previous UpdateUI, compared with the current hover to detect
        /// cursor movement between buildings. UpdateBuilding also sets it to the building whose
        /// attack position it picks.
        /// </summary>
        public TroopUnitBuilding _tuBuildingHitInfo;
        /// <summary>
        /// Siege carrier preview, created lazily from a Resources prefab in
        /// CheckWhetherHoverOverBuildingWhenTroopInCarrier.
        /// </summary>
        private GameObject m_semiCarrier;
        /// <summary>
        /// Set only by OnTutorialStart; nothing here resets it.
        /// </summary>
        private bool enable_tutorial_message = false;
        /// <summary>
        /// Reused result buffer for the building search in UpdateBuilding, cleared before each
        /// redraw.
        /// </summary>
        private List<TroopUnit> _targetBuildings = new List<TroopUnit>();

        /// <summary>
        /// Read by the TargetBuilding setter at the moment of assignment. Color.red * 0.2f also
        /// scales alpha, giving (0.2, 0, 0, 0.2).
        /// </summary>
        protected Color TargetBuildingTintColor = Color.red * 0.2f;

        /// <summary>
        /// Reachability of the centre cell, set from UpdateGrid's result for index 4.
        /// </summary>
        public bool Walkable { get; protected set; }

        public bool BuildingAttackable { get; protected set; }

        /// <summary>
        /// Operable troop under the cursor on the Reveal layer; recomputed in each UpdateUI that
        /// passes the troop check. While it is set, the building raycast is skipped.
        /// </summary>
        public Troop Artillery { get; private set; }

        /// <summary>
        /// Normalized world position of the centre cell of the last redrawn grid.
        /// </summary>
        public Vector3 TargetPos { get; protected set; }
        [HideInInspector]
        public Vector3Int mousePosDirection { get; protected set; }
        [HideInInspector]
        public Vector3 rayCastPositon { get; protected set; }
        [HideInInspector]
        public Vector3 selectingBlockPosition { get; protected set; }

        [HideInInspector]
        public bool IsFakeObjExist
        {
            get { return _fakeBuildingObj != null; }
        }

        protected void Awake()
        {
            // The base setup runs before the message registration and arrow caching below.
            base.Awake();

            TargetPos = Vector3.zero;
            mousePosDirection = Vector3Int.zero;
            // Paired with UnRegister in OnDestroy.
            MessageCenter.shared.Register(this, true);
            _arrowRenderer = new List<SpriteRenderer>();
            for (int i = 0; i < GridDirectionArrow.Count; i++)
            {
                _arrowRenderer.Add(GridDirectionArrow[i].GetComponentInChildren<SpriteRenderer>());
            }
            // Arrows and the whole indicator start hidden. Hide needs RootIndicator to be assigned
            // at this point.
            DisableAllGridArrows();
            Hide();
        }

        /// <summary>
        /// Maps a grid direction to an arrow index: zero is 0, left 1, right 2, (0,0,-1) 3 and
        /// (0,0,1) 4. Any other vector, such as the diagonal (1,0,1), also returns 0.
        /// </summary>
        public int GridArrowVector3Int2Index(Vector3Int inputVector)
        {
            if (inputVector == Vector3Int.zero)
                return 0;
            else if (inputVector == Vector3Int.left)
                return 1;
            else if (inputVector == Vector3Int.right)
                return 2;
            else if (inputVector == new Vector3Int(0, 0, -1))
                return 3;
            else if (inputVector == new Vector3Int(0, 0, 1))
                return 4;
            return 0;
        }

        public void DisableAllGridArrows()
        {
            foreach (GameObject go in GridDirectionArrow)
            {
                go.SetActive(false);
            }
        }

        public void DestroyAllGridFakeObj()
        {
            // Arrows are turned off before the placeholder object is destroyed.
            DisableAllGridArrows();
            if (_fakeBuildingObj != null)
            {
                Destroy(_fakeBuildingObj);
            }
        }

        /// <summary>
        /// Replaces any existing placeholder with a new instance, so callers may call it repeatedly
        /// without leaking objects.
        /// </summary>
        public GameObject InstanteFakeObj(GameObject fakePrefab, Vector3 position, Quaternion rotation)
        {
            if (_fakeBuildingObj != null)
            {
                Destroy(_fakeBuildingObj);
            }

            _fakeBuildingObj = Instantiate(fakePrefab, position, rotation);
            return _fakeBuildingObj;
        }

        public void DisableInstanteFakeObj()
        {
            if (_fakeBuildingObj != null)
            {
                _fakeBuildingObj.SetActive(false);
            }
        }

        public void ActiveInstateFakeObj()
        {
            if (_fakeBuildingObj != null)
            {
                _fakeBuildingObj.SetActive(true);
            }
        }

        /// <summary>
        /// The placeholder is dereferenced without a null check, so callers need IsFakeObjExist to
        /// be true first.
        /// </summary>
        public void UpdateFakeObjPosition(Vector3 position, Quaternion rotation)
        {
            _fakeBuildingObj.transform.position = position;
            _fakeBuildingObj.transform.rotation = rotation;
        }

        public void RefreshGridArrowActive(List<Vector3Int> activeArrowVectors)
        {
            DisableAllGridArrows();
        }

        public void RefreshGridArrowRemind(Vector3Int selectDirection)
        {
        }


        protected void OnDestroy()
        {
            MessageCenter.shared.UnRegister(this);
            base.OnDestroy();
        }

        /// <summary>
        /// A null troop goes through Hide instead. Otherwise only the root is activated, and the
        /// grid contents are left for the next UpdateUI to place.
        /// </summary>
        public void Show(Troop troop)
        {
            _troop = troop;
            if (null == _troop)
            {
                Hide();
                return;
            }
            RootIndicator.gameObject.SetActive(true);
        }

        public void HideAllSemiIndicator()
        {
            if (null != SemiTransparentLadder)
            {
                SemiTransparentLadder.SetActive(false);
            }
            if (null != m_semiCarrier)
            {
                m_semiCarrier.SetActive(false);
            }
        }

        /// <summary>
        /// Clears previews, the root, arrows and the placeholder, and drops the troop. The
        /// interactable building's tint is stopped, but the m_InteractableBuilding reference itself
        /// is kept.
        /// </summary>
        public void Hide()
        {
            HideAllSemiIndicator();
            RootIndicator.gameObject.SetActive(false);
            DestroyAllGridFakeObj();
            _troop = null;
            if (m_InteractableBuilding != null)
            {
                m_InteractableBuilding.StopTint();
            }
        }

        [OnMessage("WM_SHOW_PATH_INDICATOR")]
        private void OnMsgHide(object w, object l)
        {
            try
            {
                if ((bool)w)
                {
                    Show(l as Troop);
                }
                else
                {
                    Hide();
                }
            }
            catch { }
        }

        [OnMessage("WM.TROOP.REMOVE")]
        private void OnMsgTroopRemoved(object w, object l)
        {
            // Hides only when the removed troop is the one currently shown; removals of other
            // troops are ignored.
            if ((null != _troop) && (w as Troop == _troop))
            {
                Hide();
            }
        }

        [OnMessage("WM.TROOP.SELECTCHANGED")]
        private void OnMsgTroopSelectionChanged(object w, object l)
        {

            HideAllSemiIndicator();

            // Forces the next UpdateUI to redraw the grid for the newly selected troop even if the
            // cursor has not left its cell.
            _lastPos.z = 10000;
            Troop newTroop = w as Troop;
            // A null or disabled troop hides the indicator instead of showing it.
            if (null == newTroop || !newTroop.enabled)
            {
                Hide();
                return;
            }
            Show(w as Troop);
        }

        private void Update()
        {
            UpdateUI();

            // Acts only on the frame the centre cell changes from walkable to not walkable, so the
            // placeholder is destroyed once rather than every frame.
            if (_lastWalkable && !Walkable)
            {
                DestroyAllGridFakeObj();
            }

            _lastWalkable = Walkable;
        }

        /// <summary>
        /// Offset of the point from GameUtility.NormalizePositionExceptY of itself, reduced by
        /// GridDirctionNormalize to a single axis step.
        /// </summary>
        public Vector3Int GridPositionDirection(Vector3 orgPos)
        {
            Vector3 grid = orgPos - GameUtility.NormalizePositionExceptY(orgPos);
            return GridDirctionNormalize(grid);
        }

        /// <summary>
        /// Keeps only the dominant horizontal axis and turns it into -1, 0 or 1 using gridDeadZone.
        /// With the default 0.5, (0.7,0,-0.3) gives (1,0,0); (0.3,0,0.4) gives zero because 0.4 is
        /// not above 0.5; and a tie such as (0.6,0,0.6) falls to the z branch and gives (0,0,1).
        /// </summary>
        public Vector3Int GridDirctionNormalize(Vector3 orgDirectoion)
        {
            Vector3 grid = orgDirectoion;
            grid.y = 0;

            if (Mathf.Abs(grid.x) > Mathf.Abs(grid.z))
            {
                grid.z = 0;
                // The zero check avoids dividing zero by zero when both axes are zero.
                if (grid.x != 0)
                {
                    grid.x = Mathf.Abs(grid.x) > gridDeadZone ? grid.x / Mathf.Abs(grid.x) : 0;
                }
            }
            else
            {
                grid.x = 0;
                if (grid.z != 0)
                {
                    grid.z = Mathf.Abs(grid.z) > gridDeadZone ? grid.z / Mathf.Abs(grid.z) : 0;
                }
            }
            return Vector3Int.RoundToInt(grid);
        }

        public Vector3 TargetBuildingAttackerPosition { get; private set; }
        public TroopUnitBuilding TargetBuilding
        {
            get => _TargetBuilding;
            set
            {
                // The tint changes only when the building changes, so reassigning the same
                // building does not restart its tint. The field is written in either case.
                if (_TargetBuilding != value)
                {
                    if (_TargetBuilding != null)
                    {
                        _TargetBuilding.StopTint();
                    }
                    if (value != null)
                    {
                        // Uses whatever TargetBuildingTintColor holds at assignment time, which
                        // UpdateUI switches between white and red.
                        value.StartTint(TargetBuildingTintColor);
                    }
                }
                _TargetBuilding = value;
            }
        }

        public TroopUnitBuilding InteractableBuilding
        {
            get => m_InteractableBuilding;
            set
            {
                if (m_InteractableBuilding != value)
                {
                    if (m_InteractableBuilding != null)
                    {
                        m_InteractableBuilding.StopTint();
                    }
                    if (value != null)
                    {
                        // Color.white * 0.2f is (0.2, 0.2, 0.2, 0.2), including alpha.
                        value.StartTint(Color.white * 0.2f);
                    }
                }
                m_InteractableBuilding = value;
            }
        }

        /// <summary>
        /// Attach point chosen by the latest carrier or ladder check, or set through
        /// SetBuildingAttacher. Null when none applies.
        /// </summary>
        public BuildingAttacher ValidBuildingAttacher { get; protected set; }

        /// <summary>
        /// Finds the free attach point on the building under the cursor that the unit can reach by
        /// navmesh and that lies nearest the cursor hit, then derives a world attack position for
        /// it. A result counts only when attacher is non-null and attachable is true. Both are
        /// cleared together whenever a later check rejects the candidate.
        /// </summary>
        private (bool attachable, bool useTopAttacher, TroopUnitBuilding building, BuildingAttacher attacher, Vector3 attackPos) CheckTargetBuildingAttacher(TroopUnit tu, bool checkTopAttacher)
        {
            TroopUnitBuilding building = null;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out var hitInfo, float.PositiveInfinity, LayerMask.GetMask("BuildingRayCast", "Ground", "Default")))
            {
                if (hitInfo.transform != null)
                {
                    building = hitInfo.transform.GetComponentInParent<TroopUnitBuilding>();
                }
            }

            // Raycast misses and hits without a TroopUnitBuilding parent both end here, so hitInfo
            // is only used below when it holds a real hit.
            if (building == null)
            {
                return (false, false, null, null, Vector3.zero);
            }

            var attachers = building.GetComponentsInChildren<BuildingAttacher>();
            if (attachers == null)
            {
                return (false, false, null, null, Vector3.zero);
            }

            var maxWallArrowDistance = float.MaxValue;
            BuildingAttacher validAttacher = null;
            Vector3 validAttackerPos = Vector3.zero;
            bool useTopAttacher = false;
            bool isAttachable = false;
            foreach (var attacher in attachers)
            {
                // Attach points that already have an Attachment are never candidates.
                if (attacher.Attachment != null)
                {
                    continue;
                }

                // areaMask -1 allows every navmesh area. The same NavMeshPath is reused for the
                // bottom and top queries.
                var filter = new NavMeshQueryFilter
                {
                    agentTypeID = tu.Agent.agentTypeID,
                    areaMask = -1
                };
                var path = new NavMeshPath();

                var attacherPos = attacher.BottomAttachTransform.position;
                // Both attach transforms must lie within 0.8 of the navmesh before reachability is
                // tested.
                if (NavMesh.SamplePosition(attacher.BottomAttachTransform.position, out var bottomHit, 0.8f, NavMesh.AllAreas) &&
                    NavMesh.SamplePosition(attacher.TopAttachTransform.position, out var topHit, 0.8f, NavMesh.AllAreas))
                {
                    var canReachBottom = false;
                    var canReachTop = false;
                    if (NavMesh.CalculatePath(tu.transform.position, attacher.BottomAttachTransform.position, filter, path) &&
                        path.status == NavMeshPathStatus.PathComplete)
                    {
                        canReachBottom = true;
                    }
                    // The top end is tested only when checkTopAttacher is true; the carrier check
                    // passes false, so carriers only use bottom ends.
                    if (checkTopAttacher && NavMesh.CalculatePath(tu.transform.position, attacher.TopAttachTransform.position, filter, path) &&
                        path.status == NavMeshPathStatus.PathComplete)
                    {
                        canReachTop = true;
                    }
                    if (canReachBottom || canReachTop)
                    {
                        var topAttacherUsed = false;

                        Vector3 attackerPosTmp;
                        if (canReachBottom && canReachTop)
                        {
                            // diffTop holds the bottom end's height gap and diffBottom the top
                            // end's, so the end closer in height to the unit wins. With the unit
                            // at y 0, bottom at 0.2 and top at 3, 0.2 > 3 is false and the bottom
                            // is used; with the unit at y 3.1, 2.9 > 0.1 and the top is used.
                            var diffTop = Mathf.Abs(attacher.BottomAttachTransform.position.y - tu.transform.position.y);
                            var diffBottom = Mathf.Abs(attacher.TopAttachTransform.position.y - tu.transform.position.y);
                            topAttacherUsed = diffTop > diffBottom;
                            attacherPos = topAttacherUsed ? attacher.TopAttachTransform.position : attacher.BottomAttachTransform.position;
                        }
                        else if (canReachBottom)
                        {
                            attacherPos = attacher.BottomAttachTransform.position;
                        }
                        else
                        {
                            topAttacherUsed = true;
                            attacherPos = attacher.TopAttachTransform.position;
                        }

                        attackerPosTmp = GameUtility.NormalizePositionExceptY(attacherPos);
                        // Candidates are ranked by squared distance from the chosen end to the
                        // cursor hit point; the variable named maxWallArrowDistance holds the
                        // smallest distance so far.
                        var diff = hitInfo.point - attacherPos;
                        var sqrDist = diff.sqrMagnitude;
                        if (sqrDist < maxWallArrowDistance)
                        {
                            maxWallArrowDistance = sqrDist;
                            validAttackerPos = attackerPosTmp;
                            validAttacher = attacher;
                            useTopAttacher = topAttacherUsed;
                            isAttachable = true;
                        }
                    }
                }
            }

            Vector3 validAttackPosition = Vector3.zero;
            if (validAttacher != null)
            {
                // The building is tinted here as soon as any candidate exists, before the
                // rejection checks below run.
                TargetBuilding = building;
                maxWallArrowDistance = float.PositiveInfinity;
                // Top attachments, and buildings without attacker positions, use the normalized
                // attach position itself. Otherwise the listed attacker position nearest to it by
                // straight-line distance is chosen.
                if (useTopAttacher || building.ListAttackerPosition.IsNullOrEmpty())
                {
                    validAttackPosition = GameUtility.NormalizePositionV3(validAttackerPos);
                }
                else
                {
                    foreach (var attackPosition in building.ListAttackerPosition)
                    {
                        var diff = Vector3.Distance(validAttackerPos, attackPosition.position);
                        if (diff < maxWallArrowDistance)
                        {
                            maxWallArrowDistance = diff;
                            validAttackPosition = attackPosition.position;
                        }
                    }
                }
            }

            // A candidate whose attack position lies over an available building, as reported by
            // TroopUnitBuildingFunctionMgr, is rejected.
            if (isAttachable && Singleton<TroopUnitBuildingFunctionMgr>.shared.IsPointerOverAvailableBuilding(validAttackPosition, out _))
            {
                isAttachable = false;
                useTopAttacher = false;
                building = null;
                validAttacher = null;
            }
            if (isAttachable)
            {
                // 如果有其他的tu已经准备放梯子到这个attacher了，那么就不能放梯子了，否则炮之类会有重合部分
                foreach (var t in Singleton<TroopMgr>.shared.AllPlayerTroops) {
                    // The unit's own troop may already claim this attacher without blocking it.
                    if (t == tu.ParentTroop)
                        continue;
                    if (t.DesiredAttacher == validAttacher) {
                        isAttachable = false;
                        useTopAttacher = false;
                        building = null;
                        validAttacher = null;
                        break;
                    }
                }
            }

            return (isAttachable, useTopAttacher, building, validAttacher, validAttackPosition);
        }

        /// <summary>
        /// Hides both siege previews. Unless clearAttacher is false, it also clears
        /// ValidBuildingAttacher through PathIndicator.current rather than through this instance.
        /// </summary>
        public void HideAllBuildingIndicator(bool clearAttacher = true)
        {
            if (null != m_semiCarrier)
            {
                m_semiCarrier.SetActive(false);
            }

            if (null != SemiTransparentLadder)
            {
                SemiTransparentLadder.SetActive(false);
            }

            if (clearAttacher)
            {
                PathIndicator.current.ValidBuildingAttacher = null;
            }
        }

        private bool CheckWhetherHoverOverBuildingWhenTroopInCarrier(TroopUnit tu)
        {
            // The prefab is loaded only while no preview exists, so a failed load is retried on
            // every call, and the method keeps returning false until the load succeeds.
            if (null == m_semiCarrier)
            {
                var semiCarrierPrefab = Resources.Load<GameObject>("Game/Ability/SemiTrans_SiegeTower_Attcher");
                if (null != semiCarrierPrefab)
                {
                    m_semiCarrier = Instantiate(semiCarrierPrefab);
                }
            }
            if (null == m_semiCarrier)
            {
                return false;
            }

            // The preview is hidden on every call and shown again only for an accepted attach
            // point, so it never stays at an old position.
            m_semiCarrier.SetActive(false);

            if (null == tu)
            {
                return false;
            }
            // Only carrier platforms that are not busy get this preview; all other units fall
            // through to the later checks in UpdateUI.
            if (!(tu is TroopUnitCarrierPlatform carrier))
            {
                return false;
            }

            if (carrier.IsBusy())
            {
                return false;
            }

            var (attachable, useTopAttacher, targetBuilding, attacher, attackPos) = CheckTargetBuildingAttacher(tu, false);
            // Stored even when null, so a miss clears the previous attacher.
            ValidBuildingAttacher = attacher;
            if (attacher != null && attachable)
            {
                TargetBuilding = targetBuilding;
                TargetBuildingAttackerPosition = attackPos;
                if (m_semiCarrier != null)
                {
                    m_semiCarrier.transform.position = attackPos;
                    m_semiCarrier.SetActive(true);
                    m_semiCarrier.transform.localScale = Vector3.one;
                    // The preview sits at the attack position and faces the building's origin.
                    m_semiCarrier.transform.LookAt(targetBuilding.transform.position);
                }
            }

            // A rejected candidate also has a null attacher, so this is true only for an accepted
            // attach point.
            return attacher != null;
        }

        /// <summary>
        /// Lets other code set the attach point directly, for example before ShowLadderPreview.
        /// </summary>
        public void SetBuildingAttacher(BuildingAttacher attacher) {
            ValidBuildingAttacher = attacher;
        }

        /// <summary>
        /// Requires ValidBuildingAttacher to be non-null, since its transforms are read without a
        /// check.
        /// </summary>
        public void ShowLadderPreview() {
            if (SemiTransparentLadder != null)
            {
                SemiTransparentLadder.transform.position = ValidBuildingAttacher.BottomAttachTransform.position;
                SemiTransparentLadder.SetActive(true);
                SemiTransparentLadder.transform.localScale = Vector3.one;
                SemiTransparentLadder.transform.LookAt(ValidBuildingAttacher.TopAttachTransform.position);
                // LookAt aims the forward axis at the top end. The extra 90 degrees about local x
                // then turns the preview so that its local up axis runs from the bottom attach
                // point toward the top one.
                SemiTransparentLadder.transform.rotation *= Quaternion.Euler(90, 0, 0);

                // 教程消息：选中梯子，预览攻击位置
                if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ITEM_TUTORIAL_LADDER_PREVIEW)
                {
                    MessageCenter.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ITEM_TUTORIAL_LADDER_PREVIEW);
                }
            }
        }

        [OnMessage("WM_TUTORIAL_START_RECEIVE_MESSAGE")]
        private void OnTutorialStart(object w = null, object l = null)
        {
            enable_tutorial_message = true;
        }

        /// <summary>
        /// Ladder variant of the siege check. It hides the ladder first, applies only to troops
        /// with the ShowWallIndicator property, and also considers top ends. tu and its ParentTroop
        /// must be non-null.
        /// </summary>
        public bool CheckWhetherHoverOverBuildingWhenTroopCarryingLadder(TroopUnit tu)
        {
            if (SemiTransparentLadder != null)
            {
                SemiTransparentLadder.SetActive(false);
            }

            if (!tu.ParentTroop.ContainsProperty("ShowWallIndicator"))
            {
                return false;
            }

            var (attachable, _, targetBuilding, attacher, attackPos) = CheckTargetBuildingAttacher(tu, true);
            // Stored even when null, so moving off a wall clears the previous attacher.
            ValidBuildingAttacher = attacher;
            if (attacher != null && attachable)
            {
                TargetBuilding = targetBuilding;
                TargetBuildingAttackerPosition = attackPos;

                ShowLadderPreview();
            }            
            return attacher != null;
        }


        /// <summary>
        /// Returns the building at the normalized ground position only if it belongs to the unit's
        /// own team, compared through GetTeamByGroupID, and allows interaction with the troop.
        /// </summary>
        private TroopUnitBuilding CheckWhetherHoverOverInteractableBuilding(Vector3 pos, int groupID, Troop t)
        {
            if (Singleton<TroopUnitBuildingFunctionMgr>.shared.IsPointerOverAvailableBuilding(pos, out var building))
            {
                if (TroopTeamMgr.GetTeamByGroupID(building.GroupID) == TroopTeamMgr.GetTeamByGroupID(groupID))
                {
                    return building.CanInteract(t) ? building.Building : null;
                }
            }
            return null;
        }

        /// <summary>
        /// The new modifier hides an inherited UpdateUI, so this version is what Update calls. The
        /// checks run in a fixed priority: interactable building, carrier attach, ladder attach,
        /// then enemy building and the movement grid. Each earlier match hides the grid and
        /// returns.
        /// </summary>
        private new void UpdateUI()
        {
            if (null == _troop || _troop.Units.Count == 0 || !_troop.IsRealTroop)
            {
                BuildingAttackable = false;
                TargetBuilding = null;
                // A troop that is not real is hidden outright, while a missing troop or empty
                // troop only clears the attack state.
                if (null != _troop && !_troop.IsRealTroop) {
                    Hide();
                }
                return;
            }

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            Vector3Int gridPosTmp = Vector3Int.zero;
            TroopUnitBuilding currentBuildingTmp = null;
            bool mouseMove = false;

            // The first unit stands for the whole troop in every check below.
            TroopUnit tu = _troop.Units[0];

            Artillery = null;
            if (Physics.Raycast(ray, out var revealHit, float.PositiveInfinity, LayerMask.GetMask("Reveal")))
            {
                var hitUnit = revealHit.collider.GetComponentInParent<TroopUnit>();
                if ((hitUnit) && (hitUnit.ParentTroop != null) && hitUnit.ParentTroop.CanOperate)
                {
                    Artillery = hitUnit.ParentTroop;
                }
            }
            if (null == Artillery)
            {
                if (Physics.Raycast(ray, out var hit, float.PositiveInfinity, LayerMask.GetMask("BuildingRayCast")))
                {
                    if (hit.transform != null)
                    {
                        // Only faces tilted more than about 26 degrees from horizontal (dot with
                        // up below 0.9) count as a building hit, so roofs and floors are ignored.
                        if (Vector3.Dot(hit.normal, Vector3.up) < 0.9f)
                        {
                            currentBuildingTmp = hit.transform.GetComponentInParent<TroopUnitBuilding>();
                        }
                    }

                    if (null != currentBuildingTmp)
                    {
                        var targetDetect = tu.GetComponentInChildren<TroopUnitDetectTargetsBase>();
                        var canTarget = false;
                        if (null != targetDetect)
                        {
                            canTarget = (targetDetect.DetectTargetUnitType & currentBuildingTmp.TroopUnitType) != 0;
                        }

                        var canTargetSpecifically = (tu.AdditionalTargetBuildingType & currentBuildingTmp.TroopUnitType) != 0;
                        // A building is kept only if it has an attacker position for this unit and
                        // its type matches the unit's detector mask or its additional target
                        // types.
                        if (currentBuildingTmp.GetAttckerPositionTransform(tu) == null || !(canTarget || canTargetSpecifically))
                        {
                            currentBuildingTmp = null;
                        }
                    }
                    
                }
            }

            if (null != currentBuildingTmp && !currentBuildingTmp.IsUnitAlive)
            {
                currentBuildingTmp = null;
            }

            // A change of hovered building counts as movement, so the grid is redrawn even within
            // the same cell.
            if (currentBuildingTmp != _tuBuildingHitInfo)
            {
                mouseMove = true;
            }


            if (Physics.Raycast(ray, out var groundHit, float.PositiveInfinity, LayerMask.GetMask("Assist", "Ground", "TransparentFX")))
            {
                gridPosTmp = GameUtility.Position2GridIndexV3(groundHit.point, false);

                rayCastPositon = groundHit.point;
                mousePosDirection = GridPositionDirection(groundHit.point);
            }
            else
            {
                // Without a ground hit there is no cell, so the attack target is cleared and only
                // the hover cache is updated.
                BuildingAttackable = false;
                TargetBuilding = null;
                _tuBuildingHitInfo = currentBuildingTmp;
                return;
            }

            // The interactable, carrier and ladder checks below assign TargetBuilding with a white
            // tint; the color switches back to red afterwards for enemy targeting.
            TargetBuildingTintColor = Color.white * 0.2f;
            InteractableBuilding = CheckWhetherHoverOverInteractableBuilding(GameUtility.NormalizePositionV3(groundHit.point), tu.GroupID, tu.ParentTroop);
            if (InteractableBuilding != null)
            {
                ShowGrids(false);
                return;
            }

            if (CheckWhetherHoverOverBuildingWhenTroopInCarrier(tu))
            {
                ShowGrids(false);
                return;
            }

            // 显示梯子位置
            if (CheckWhetherHoverOverBuildingWhenTroopCarryingLadder(tu))
            {
                ShowGrids(false);
                return;
            }


            TargetBuildingTintColor = Color.red * 0.2f;
            bool sameBTarget = false;
            if ((null != tu) && (null != currentBuildingTmp))
            {
                // sameBTarget marks the case where the cursor is over an attackable building,
                // which skips the cell-based search in UpdateBuilding.
                if (TargetBuilding == currentBuildingTmp)
                {
                    sameBTarget = true;
                }
                else if (TroopTeamMgr.GetTeamByGroupID(tu.GroupID) != TroopTeamMgr.GetTeamByGroupID(currentBuildingTmp.GroupID))
                {
                    // A unit without a TroopUnitDetectTargetsBase child can only target through
                    // its additional target type, as in the earlier check.
                    var detector = tu.GetComponentInChildren<TroopUnitDetectTargetsBase>();
                    bool canTarget = null != detector && (detector.DetectTargetUnitType & currentBuildingTmp.TroopUnitType) != 0;
                    bool canTargetSpecifically = (tu.AdditionalTargetBuildingType & currentBuildingTmp.TroopUnitType) != 0;
                    var attackPositionTran = currentBuildingTmp.GetAttckerPositionTransform(tu);
                    if (attackPositionTran != null && (canTarget || canTargetSpecifically))
                    {
                        BuildingAttackable = true;
                        TargetBuilding = currentBuildingTmp;
                        TargetBuildingAttackerPosition = attackPositionTran.position;
                        sameBTarget = true;
                    }
                }
            }

            _tuBuildingHitInfo = currentBuildingTmp;

            // Nothing below runs while the cursor stays in the same cell over the same building.
            // The siege and interactable checks above still run every frame.
            if ((gridPosTmp == _lastPos) && (!mouseMove))
                return;

            if (!sameBTarget)
                BuildingAttackable = false;
            _lastPos = gridPosTmp;

            // tmp is the world position of the cell and serves as the centre of the 3x3 block.
            Vector3 tmp = GameUtility.GridIndex2PositionV3(_lastPos);
            selectingBlockPosition = tmp;
            _targetBuildings.Clear();
            if (null != tu)
            {
                if (!sameBTarget)
                {
                    UpdateBuilding(tu, tmp);
                }
            }
            // The tint is removed unless the target was confirmed here or by UpdateBuilding.
            if (!BuildingAttackable)
                TargetBuilding = null;

            RootGridDrictorArrow.position = RootIndicator.position = tmp + Vector3.up * 0.1f;
            int idx = 0;

            Vector3 pos_iter_tmp = Vector3.zero;
            // Reachability is tested with the captain's agent. Without one, the grid is neither
            // recoloured nor shown.
            NavMeshAgent nma = _troop?.Captain?.GetComponentInChildren<NavMeshAgent>();
            if (null == nma)
                return;
            // Index order is i outer, j inner: (-1,-1) is 0, (-1,0) is 1, (-1,1) is 2, (0,-1) is
            // 3, (0,0) is 4. The centre is therefore grid 4, the only one that sets Walkable and
            // TargetPos.
            for (int i = -1; i <= 1; ++i)
            {
                for (int j = -1; j <= 1; ++j)
                {
                    pos_iter_tmp.x = i * GameUtility.GridSize.x;
                    pos_iter_tmp.z = j * GameUtility.GridSize.z;
                    if (i == 0 && j == 0)
                    {
                        Walkable = UpdateGrid(nma, GameUtility.NormalizePositionV3(tmp + pos_iter_tmp), idx++);
                        TargetPos = GameUtility.NormalizePositionV3(tmp + pos_iter_tmp);
                    }
                    else
                    {
                        UpdateGrid(nma, GameUtility.NormalizePositionV3(tmp + pos_iter_tmp), idx++);
                    }
                }
            }

            // The grid is hidden while a building is the attack target.
            ShowGrids(!BuildingAttackable);

        }

        /// <summary>
        /// Searches for a building standing on the cell at posTmp that the unit can target and
        /// reach, and sets it as the attack target. Units without a detector child never get a
        /// target here.
        /// </summary>
        private void UpdateBuilding(TroopUnit currentTu, Vector3 posTmp)
        {
            var targetDetect = currentTu.GetComponentInChildren<TroopUnitDetectTargetsBase>();
            if (targetDetect != null)
            {
                var selectableType = TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT;
                var canTarget = (targetDetect.DetectTargetUnitType & selectableType) != 0;
                var canTargetSpecifically = (currentTu.AdditionalTargetBuildingType & selectableType) != 0;

                if (canTarget || canTargetSpecifically)
                {
                    // Only BUILDING_UNIT and FIRM_BUILDING_UNIT types are collected into
                    // _targetBuildings.
                    TroopUnitMgr.shared.NearestUnitsAtPosition(posTmp, currentTu, new Vector2(0, 2.5f), new Vector2(-100, 100), false, TroopUnitMgr.DetectTypeEnum.Cylinder,
                        TroopUnit.TroopUnitTypeEnum.BUILDING_UNIT | TroopUnit.TroopUnitTypeEnum.FIRM_BUILDING_UNIT, TroopUnitMgr.SortTypeEnum.NONE, _targetBuildings);
                    var posNormalized = GameUtility.NormalizePositionV3(posTmp, false);
                    foreach (var tu in _targetBuildings)
                    {
                        if (((targetDetect.DetectTargetUnitType & tu.TroopUnitType) != 0) || ((currentTu.AdditionalTargetBuildingType & tu.TroopUnitType) != 0))
                        {
                            var tuPos = GameUtility.NormalizePositionV3(tu.transform.position, false);
                            // The building must sit on this cell: its normalized position must lie
                            // within 0.1 of the cell's (squared distance under 0.01).
                            if ((posNormalized - tuPos).sqrMagnitude < 0.01f)
                            {
                                // Units that are not TroopUnitBuilding, or that have no attacker
                                // position list, use their own transform as the only attack
                                // position.
                                var attackPositionTransforms = (tu as TroopUnitBuilding)?.ListAttackerPosition ?? new List<Transform> { tu.transform };
                                var foundPath = false;
                                var path = new NavMeshPath();
                                // Unlike the attach check, this filter uses the agent's own area
                                // mask.
                                var filter = new NavMeshQueryFilter
                                {
                                    agentTypeID = currentTu.Agent.agentTypeID,
                                    areaMask = currentTu.Agent.areaMask
                                };

                                var minDist = float.PositiveInfinity;
                                var minDistPos = Vector3.zero;
                                foreach (var attackPositionTran in attackPositionTransforms)
                                {
                                    if (NavMesh.CalculatePath(currentTu.transform.position, attackPositionTran.position, filter, path) && path.status == NavMeshPathStatus.PathComplete)
                                    {
                                        // Among reachable positions, the one with the smallest
                                        // straight-line squared distance from the unit is chosen,
                                        // and its building becomes the hover cache.
                                        var dist = (currentTu.transform.position - attackPositionTran.position).sqrMagnitude;
                                        if (dist < minDist)
                                        {
                                            minDist = dist;
                                            minDistPos = attackPositionTran.position;
                                            TargetBuildingAttackerPosition = minDistPos;
                                            _tuBuildingHitInfo = tu as TroopUnitBuilding;
                                        }
                                        foundPath = true;
                                    }
                                }

                                // The first building with any reachable position wins, and the
                                // search stops.
                                if (foundPath)
                                {
                                    BuildingAttackable = true;
                                    TargetBuilding = tu as TroopUnitBuilding;
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ShowGrids(bool show)
        {
            // Without a mouse, the grid is always hidden.
            show &= Input.mousePresent;
            foreach (GameObject go in ListGrids)
            {
                if (null != go)
                {
                    // Only the renderer children are toggled; the grid objects themselves stay
                    // active.
                    var sr = go.GetComponentInChildren<SpriteRenderer>();
                    if (sr != null) sr.gameObject.SetActive(show);
                    var mr = go.GetComponentInChildren<MeshRenderer>();
                    if (mr != null) mr.gameObject.SetActive(show);
                }
            }
            // Overwrites the cache so the next UpdateUI that reaches the comparison redraws the
            // grid.
            _lastPos = Vector3Int.up * 1000;
        }

        /// <summary>
        /// Places grid marker index at pos and colours it green when a complete path exists, red
        /// otherwise, and orange when the selected troop can interact with a nearby object. The
        /// return value reflects path completeness only, so the orange override does not change it.
        /// </summary>
        private bool UpdateGrid(NavMeshAgent agent, Vector3 pos, int index)
        {
            bool ret = false;
            // Out-of-range indices return false instead of throwing.
            if (index < 0 || index >= ListGrids.Count)
                return ret;

            var spriteRenderer = ListGrids[index]?.GetComponentInChildren<SpriteRenderer>();
            var visualGrid = ListGrids[index]?.GetComponentInChildren<MeshRenderer>();
            var propBlock = new MaterialPropertyBlock();
            if (null != visualGrid)
            {
                // The existing block is read first so that writing "_Color" keeps the renderer's
                // other per-object properties.
                visualGrid.GetPropertyBlock(propBlock);
            }
            if (null == spriteRenderer && null == visualGrid)
                return ret;
            NavMeshPath path = new NavMeshPath();
            // The path query runs between RequestLinkUpdate for the local player's group and
            // ReleaseLinkReq with the returned id. The request is released right after the query,
            // before any other step.
            string reqLoadId = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID);
            // CalculatePath is called only when the agent is on the navmesh; otherwise the cell
            // counts as not walkable.
            bool spath = agent.isOnNavMesh && agent.CalculatePath(pos, path);
            Singleton<GateLinkMgr>.shared.ReleaseLinkReq(reqLoadId);
            if (null != spriteRenderer)
                spriteRenderer.transform.position = pos + Vector3.up * 0.1f;
            if (null != visualGrid)
                visualGrid.transform.position = pos + Vector3.up * 0.1f;
            if (spath && path.status == NavMeshPathStatus.PathComplete)
            {
                if (null != spriteRenderer)
                    spriteRenderer.color = ColWalkable;
                if (null != visualGrid)
                    propBlock.SetColor("_Color", ColWalkable);
                ret = true;
            }
            else
            {
                if (null != spriteRenderer)
                    spriteRenderer.color = ColNotWalkable;
                if (null != visualGrid)
                    propBlock.SetColor("_Color", ColNotWalkable);
                ret = false;
            }

            if (null != Singleton<TroopMgr>.shared.TroopSelected)
            {
                bool interactObj = false;
                InteractiveObjBaseV2 obj = null;
                // Looks for an interactive object within 1.2 of a point 1.2 above the cell on the
                // Reveal layer; if several match, the last collider found wins.
                foreach (var col in Physics.OverlapSphere(pos + new Vector3(0, 1.2f, 0), 1.2f, LayerMask.GetMask("Reveal")))
                {
                    if (col.gameObject.GetComponentInParent<InteractiveObjBaseV2>() != null)
                        obj = col.gameObject.GetComponentInParent<InteractiveObjBaseV2>();
                }
                if (obj != null)
                {
                    foreach (var ability in Singleton<TroopMgr>.shared.TroopSelected.ListAbility)
                    {
                        // Abilities of Interactive type are cast to InteractiveAbilityBaseV2
                        // without a check, so they must be of that class. Any ability whose object
                        // type matches makes the cell orange.
                        if (ability.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Interactive && ((InteractiveAbilityBaseV2)ability)._interactiveObjType == obj._interactiveObjType)
                        {
                            interactObj = true;
                        }
                    }
                }

                if (interactObj)
                {
                    if (null != spriteRenderer)
                        spriteRenderer.color = ColInteractive;
                    if (null != visualGrid)
                        propBlock.SetColor("_Color", ColInteractive);
                }
            }

            if (visualGrid != null)
            {
                // The block is written back even when no colour branch changed it, which reapplies
                // the values read above.
                visualGrid.SetPropertyBlock(propBlock);
            }
            return ret;
        }
    }
}
