/*
 * Turns mouse and touch input into troop hover highlighting and troop selection for a battle
 * scene, and drives the drag-to-move and ladder-placement flow. UserSelect is the per-frame entry
 * point. It refreshes hover state through MouseCursorHoverCheck and NearestTroop, handles a press
 * in SelectTroop, and promotes a one-finger drag of more than half a centimetre into the Move
 * phase, which MoveTroop then completes. The selection itself lives in
 * TroopMgr.shared.TroopSelected and is announced as WM.TROOP.SELECTCHANGED through MessageCenter.
 * _troopSelectPhase carries the None, Select and Move steps across frames.
 */
using UnityEngine;
using Mivador.Building;
using Mivador.CommonInterface;
using Mivador.Unit;
using Mivador.UI;
using LORVIRA;
using LORVIRA.UI;

namespace Mivador.Core
{
    /// <summary>
    /// Awake takes the BattleUserMove from the same GameObject; MoveTroop and the confirm callback
    /// issue their moves through it.
    /// </summary>
    public class BattleUserSelect : MonoBehaviour
    {
        protected string DebugText;

        /// <summary>
        /// Null if the GameObject has no BattleUserMove, in which case MoveTroop and the confirm
        /// action cannot issue moves.
        /// </summary>
        BattleUserMove userMove;
        /// <summary>
        /// Assigned in the inspector; ShowSelectionEffect only moves this object's transform onto
        /// the selected troop's captain.
        /// </summary>
        [SerializeField]
        Animator selectionAnim;

        /// <summary>
        /// Every raycast in this class uses this object's camera, which Awake sets.
        /// </summary>
        BattleUserSelectInterface _input = new BattleUserSelectMouse();

        /// <summary>
        /// Screen position of the single finger at the moment a troop was picked on the ground;
        /// UserSelect measures drag distance from it.
        /// </summary>
        Vector2 _lastTouchPos = Vector2.zero;

        /// <summary>
        /// int.MinValue means no finger is armed. A one-finger ground pick sets it, a gesture start
        /// clears it, and UserSelect clears it just before MoveTroop runs, so one drag issues at
        /// most one move.
        /// </summary>
        int _lastSelectedFingerID = int.MinValue;

        /// <summary>
        /// Reset to None by a gesture start, a completed move, or any frame with no selected troop.
        /// </summary>
        TroopSelectPhase _troopSelectPhase = TroopSelectPhase.None;

        private enum TroopSelectPhase
        {
            None,
            Select,
            Move
        }

        /// <summary>
        /// Troop highlighted on the previous check; comparing against it means highlights are only
        /// rewritten when the hovered troop changes.
        /// </summary>
        Troop _lastTroopHover = null;

        /// <summary>
        /// Once set by WM_IGNORE_TROOP_SELECTION, UserSelect returns -1 at once; no code in this
        /// class sets it back to false.
        /// </summary>
        public bool IgnoreTroopSelection = false;

        /// <summary>
        /// Set by SetupConfirmUI; UserSelect clears it and hides the confirm UI once no finger is
        /// down and PathIndicator has no valid attacher.
        /// </summary>
        bool isConfirmUIActive;

        void Awake()
        {
            userMove = GetComponent<BattleUserMove>();
            // Falls back to Camera.main when no CameraController is current.
            _input.Cam = CurrentBaseT<CameraController>.current ? CurrentBaseT<CameraController>.current.Cam : Camera.main;
            // Registering routes the OnMessage-tagged handlers below; OnDestroy unregisters so
            // that no messages reach a destroyed component.
            Share<MessageCenter>.shared.Register(this);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }

        [OnMessage("WM.GESTURE.START")]
        void OnGesture(object w, object l)
        {
            // A new gesture disarms drag-to-move so that a pinch or pan cannot finish a pending
            // troop move.
            _lastSelectedFingerID = int.MinValue;
            _troopSelectPhase = TroopSelectPhase.None;
        }

        [OnMessage("WM_IGNORE_TROOP_SELECTION")]
        void OnMsgIgnoreMouseBtnDown(object w,object l)
        {
            IgnoreTroopSelection = true;
        }

        /// <summary>
        /// Hover hit test with two stages. A ray against unit colliders returns a living unit's
        /// fake troop if it counts as local, otherwise the unit's parent troop, and also updates
        /// the artillery cursor fields. If that finds nothing, the fields are cleared and a ground
        /// ray picks the local troop with a living unit horizontally nearest the hit point, within
        /// a distance threshold.
        /// </summary>
        Troop NearestTroop()
        {
            Troop nearest_troop = null;
            // Touch-only devices get no hover, so the result is null and the artillery cursor
            // fields are left untouched.
            if (false == Input.mousePresent)
                return null;

            Ray releaseRay = _input.Cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // 21-01-19 射線只會打到遊戲物件本體的Collider，所以Reveal(角色撥出來給攝影機照的假角色)的時候也要讓射線打到角色物件
            if (Physics.Raycast(releaseRay, out hit, float.PositiveInfinity, LayerMask.GetMask("Reveal", "BuildingRayCastLifeTime")))
            {
                TroopUnit unit = hit.transform.GetComponentInParent<TroopUnit>();
                if (null != unit && unit.IsUnitAlive)
                {
                    TroopFake fakeOne = unit.GetComponent<TroopFake>();
                    if (null != fakeOne && fakeOne.AllyTroopButTreatedAsLocalTroopWhenPlayerSelectWithMouse())
                    {
                        return fakeOne;
                    }
                    else
                    {
                        if (unit != null && unit.ParentTroop != null)
                        {
                            if (unit.ParentTroop.CanOperate)
                            {
                                // The operator cursor fields only matter when a troop is selected
                                // and that troop is not escorting another.
                                if (TroopMgr.shared.TroopSelected == null || TroopMgr.shared.TroopSelected.EscortTarget != null)
                                {
                                    // No need to operate artillery when no troop selected
                                    TroopMgr.shared.ArtilleryUnderCursor = null;
                                    TroopMgr.shared.TroopNeedOperatorUderCursor = null;
                                }
                                else
                                {
                                    // When the troop already has operators, this block is skipped,
                                    // so TroopNeedOperatorUderCursor keeps whatever value it had.
                                    if (!unit.ParentTroop.HasOperators)
                                    {
                                        // Tell to go operate artillery
                                        if (unit.ParentTroop.TroopOperator &&
                                            unit.ParentTroop.TroopOperator.CanOperateByTroop(TroopMgr.shared.TroopSelected))
                                            TroopMgr.shared.TroopNeedOperatorUderCursor = unit.ParentTroop.TroopOperator;
                                        else
                                            TroopMgr.shared.TroopNeedOperatorUderCursor = null;
                                    }
                                    TroopMgr.shared.ArtilleryUnderCursor = unit.ParentTroop.TroopOperator;
                                }
                            }
                            // Returned even when the troop cannot be operated; in that case the
                            // cursor fields are left unchanged.
                            return unit.ParentTroop;
                        }
                    }
                }
            }
            // Reached when the unit ray misses or hits a dead or parentless unit; clearing here
            // keeps an artillery target from staying marked after the cursor leaves it.
            TroopMgr.shared.ArtilleryUnderCursor = null;
            TroopMgr.shared.TroopNeedOperatorUderCursor = null;
            if (Physics.Raycast(
                releaseRay, 
                out hit, 
                float.PositiveInfinity, 
                LayerMask.GetMask("Ground", "TransparentFX")))
            {
                var pointOnGround = GameUtility.NormalizePositionV3(hit.point);
                var allLocalTroops = TroopMgr.shared.AllTroops;
                var searchBasedPoint = GameUtility.NormalizePositionV3(hit.point);
                // Only the building lookup uses this point, nudged by 0.01 on x and z; the
                // distances below use the un-nudged pointOnGround.
                searchBasedPoint.x += 0.01f; searchBasedPoint.z += 0.01f;
                
                IBuildingFunction building;
                // With a troop selected, a pointer over an available building yields no hover
                // troop, so the building takes precedence.
                if (TroopMgr.shared.TroopSelected != null && TroopUnitBuildingFunctionMgr.shared.IsPointerOverAvailableBuilding(searchBasedPoint, out building))
                    nearest_troop = null;
                else
                {
                    float minOffset = float.PositiveInfinity;
                    Troop nearestTroopOnGround = null;
                    // Only local troops that are not on a carrier platform and not evacuating are
                    // candidates; each one's distance is that of its nearest living unit.
                    foreach (var onePair in allLocalTroops)
                    {
                        // 暫時排除砲兵的隊伍
                        if (TroopMgr.shared.IsLocalTroop(onePair) &&
                            onePair.CarrierPlatform == null &&
                            onePair._evacuatingRoutine == null)
                        {
                            foreach (var oneUnit in onePair.Units)
                            {
                                if (oneUnit == null || false == oneUnit.IsUnitAlive)
                                    continue;
                                // Squared horizontal distance, compared with a squared threshold,
                                // so no square root is needed.
                                var offset = GameUtility.
                                    HorizonOffset(oneUnit.transform.position, pointOnGround).sqrMagnitude;
                                if (offset < minOffset)
                                {
                                    minOffset = offset;
                                    nearestTroopOnGround = onePair;
                                }
                            }
                        }
                    }

                    // Threshold is GridSize.x * GridSize.y / 9 in squared units. With a 3 by 3
                    // grid it is 1, so a unit must be within 1 world unit horizontally of the hit
                    // point.
                    if (nearestTroopOnGround != null &&
                        minOffset <= (GameUtility.GridSize.x * GameUtility.GridSize.y) / 9.0f)
                    {
                        nearest_troop = nearestTroopOnGround;
                    }
                }
            }

            return nearest_troop;
        }

        /// <summary>
        /// Highlight is forced off for units of the currently selected troop. Building units are
        /// also tinted: Color.white / 5 when highlighted or when their troop is selected, and black
        /// otherwise. A parentless building is tinted by the highlight flag alone.
        /// </summary>
        void SmartHighlighUnit(TroopUnit unit, bool highlight)
        {
            if (TroopMgr.shared.TroopSelected == unit.ParentTroop && TroopMgr.shared.TroopSelected != null)
                highlight = false;

            TroopUnitColor unitColor = unit.TroopUnitColor;
            if (unitColor != null)
            {
                unitColor.UnitHighlight = highlight;
            }
            TroopUnitBuilding unitAsBuilding = unit as TroopUnitBuilding;
            if (unitAsBuilding != null)
            {
                if (null == unitAsBuilding.ParentTroop)
                    unitAsBuilding.SetTintColor(highlight ? Color.white / 5f : Color.black);
                else
                    unitAsBuilding.SetTintColor(highlight || unitAsBuilding.ParentTroop.Selected ? Color.white / 5f : Color.black);
            }
        }

        /// <summary>
        /// TroopMouseHover is written on every call, but highlights change only when the hovered
        /// troop differs from _lastTroopHover. The old troop is unhighlighted before the new one is
        /// stored.
        /// </summary>
        void MouseCursorHoverCheck()
        {
            try
            {
                Troop hoverOne = NearestTroop();
                if (_lastTroopHover != hoverOne)
                {
                    if (_lastTroopHover != null)
                    {
                        foreach (var oneMyUnit in _lastTroopHover.Units)
                        {
                            SmartHighlighUnit(oneMyUnit, false);
                        }
                    }
                    _lastTroopHover = hoverOne;
                    // Troops with an operator, and troops that are already selected, become the
                    // tracked hover but get no highlight.
                    if (_lastTroopHover != null && 
                        null == _lastTroopHover.TroopOperator && 
                        false == _lastTroopHover.Selected)
                    {
                        foreach (var oneMyUnit in _lastTroopHover.Units)
                        {
                            SmartHighlighUnit(oneMyUnit, true);
                        }
                    }
                }
                TroopMgr.shared.TroopMouseHover = hoverOne;
            }
            catch { }
        }

        /// <summary>
        /// Unlike the other two overloads, this one also forgets the tracked hover, so the next
        /// check can highlight the same troop again.
        /// </summary>
        public void ClearHoverHighLight()
        {
            if (_lastTroopHover != null)
            {
                foreach (var oneMyUnit in _lastTroopHover.Units)
                {
                    SmartHighlighUnit(oneMyUnit, false);
                }
                _lastTroopHover = null;
            }
        }

        /// <summary>
        /// Leaves _lastTroopHover unchanged, so if target_troop is the hovered troop it is not
        /// re-highlighted until the hover moves away and back.
        /// </summary>
        public void ClearHoverHighLight(Troop target_troop)
        {
            if (target_troop != null)
            {
                foreach (var oneMyUnit in target_troop.Units)
                {
                    SmartHighlighUnit(oneMyUnit, false);
                }
            }
        }

        public void ClearHoverHighLight(TroopUnit target_troop_unit)
        {
            if (target_troop_unit != null)
            {
                SmartHighlighUnit(target_troop_unit, false);
            }
        }

        /// <summary>
        /// Returns -1 when nothing changed, 1 when a troop was selected, and 0 when the selection
        /// was cleared or a move was issued. Hover is refreshed before the UI check, so it still
        /// tracks the pointer over UI, but presses on UI are ignored.
        /// </summary>
        public int UserSelect()
        {
            int input_status = -1;

            if (IgnoreTroopSelection)
                return input_status;

            if (GamePauseMgr.GamePaused)
                return input_status;

            // 認定滑鼠遊標下的王國/隊伍
            MouseCursorHoverCheck();

            // True while a finger is on the screen. The drag-to-move and finger-move branches
            // below run only if it is.
            bool touch_input = Input.touchCount > 0;

            if (GameUtility.IsPointerOverUIObject())
                return input_status;

            // Selection may be cleared elsewhere; resetting here stops a stale Select or Move
            // phase from acting on a later selection.
            if (TroopMgr.shared.TroopSelected == null)
                _troopSelectPhase = TroopSelectPhase.None;
            // 處理滑鼠敲擊到某隊伍的情形
            input_status = SelectTroop(touch_input);

            // 處理移動隊伍的情形
            if (touch_input && TroopSelectPhase.Select == _troopSelectPhase)
            {
                // 判斷有沒有拉動觸控，拉動的話視為移動隊伍
                try
                {
                    // Pixels divided by dpi give inches, and multiplying by 2.54 gives
                    // centimetres. For example, 40 px at 160 dpi is 0.25 in, or 0.635 cm, which is
                    // over 0.5 and switches to Move.
                    Vector2 posPixelDisp = Input.touches[0].position - _lastTouchPos;
                    double posInchesDisp = Mathf.Max(
                        Mathf.Abs(posPixelDisp.x),
                        Mathf.Abs(posPixelDisp.y)) / Screen.dpi * 2.54;
                    if (posInchesDisp > 0.5) // Input threshold
                        _troopSelectPhase = TroopSelectPhase.Move;
                }
                catch { }
            }
            // 新增梯子中継站
            if (TroopMgr.shared.TroopSelected != null &&
                Input.touchCount == 1 &&
                Input.touches[0].phase == TouchPhase.Moved)
            {
                // Runs on every one-finger moved frame while a troop is selected, whatever the
                // phase, so the ladder preview follows the finger.
                UpdateLadderPreview();
            }
            // 處理移動選中隊伍的情形
            if (touch_input && TroopSelectPhase.Move == _troopSelectPhase && 
                _lastSelectedFingerID != int.MinValue &&
                TroopMgr.shared.TroopSelected != null)
            {
                // Disarmed before the move so that the next frame of the same drag cannot move the
                // troop again.
                _lastSelectedFingerID = int.MinValue;
                MoveTroop(ref input_status);
            }
            // The confirm UI stays open while a finger is down or while PathIndicator still holds
            // a valid attacher.
            if (isConfirmUIActive &&
                Input.touchCount == 0 && false == CurrentBaseT<PathIndicator>.current.ValidBuildingAttacher)
            {
                isConfirmUIActive = false;
                if (CurrentBaseT<BattleFSMController>.current.ConfirmUI)
                    CurrentBaseT<BattleFSMController>.current.ConfirmUI.Active = false;
            }
            return input_status;
        }

        /// <summary>
        /// The callback reads TroopSelected when it is confirmed, not now. It places the ladder,
        /// then moves the troop one horizontal step along the surface normal from the hit point.
        /// The UI itself is shown one unit above the original hit point.
        /// </summary>
        private void SetupConfirmUI(ConfirmUI confirmUI, Vector3 pos, Vector3 dir)
        {
            CurrentBaseT<BattleFSMController>.current.SetupConfirmUI(() =>
            {
                Vector3 dummy;
                userMove.PlaceLadder(TroopMgr.shared.TroopSelected, out dummy);
                // Zeroing y keeps the step horizontal, so the destination is beside the surface
                // that was hit rather than above or below it.
                dir.y = 0;
                pos = GameUtility.NormalizePositionV3(pos + dir);
                userMove.Move(TroopMgr.shared.TroopSelected, pos, Vector3Int.zero);
            }, null);
            confirmUI.SetWorldPos(pos + Vector3.up);
            isConfirmUIActive = true;
        }

        /// <summary>
        /// Shows or hides the confirm UI under the current finger, depending on whether
        /// PathIndicator has a valid building attacher there.
        /// </summary>
        void UpdateLadderPreview()
        {
            RaycastHit hit;

            if (Physics.Raycast(
                _input.Cam.ScreenPointToRay(Input.GetTouch(0).position),
                out hit,
                float.PositiveInfinity,
                LayerMask.GetMask("Ground", "TransparentFX")))
            {
                ConfirmUI confirmUI = CurrentBaseT<BattleFSMController>.current.ConfirmUI;
                if (CurrentBaseT<PathIndicator>.current.ValidBuildingAttacher)
                {
                    if (confirmUI)
                        SetupConfirmUI(confirmUI, hit.point, hit.normal);
                }
                else if (confirmUI)
                    confirmUI.Active = false;
            }
        }

        /// <summary>
        /// Called only with a touch down and a troop selected. If a ladder fits where the finger
        /// was lifted, it shows the preview and confirm UI and keeps the selection. Otherwise a
        /// real troop is moved, the selection is cleared, and input_status becomes 0.
        /// </summary>
        void MoveTroop(ref int input_status)
        {
            // 取得滑鼠離開點的世界座標
            Ray ray = _input.Cam.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;
            if (Physics.Raycast(
                ray,
                out hit,
                float.PositiveInfinity,
                LayerMask.GetMask("Ground", "TransparentFX")))
            {
                ConfirmUI confirmUI = CurrentBaseT<BattleFSMController>.current.ConfirmUI;
                Vector3 destinationOnGround = GameUtility.NormalizePositionV3(hit.point);
                BuildingAttacher ladder = null;
                if (TroopMgr.shared.TroopSelected.IsCarryingLadder)
                {
                    // The normal is rounded to an integer axis, and both it and its negation are
                    // tried, so either face of the hit wall can take the ladder.
                    Vector3Int hitNormal = Vector3Int.RoundToInt(hit.normal);
                    TroopUnit unit = hit.collider.GetComponentInParent<TroopUnit>();
                    if (unit)
                    {
                        if (false == LadderBootLoader.CanAttach(unit, destinationOnGround, hitNormal, 32767f, true, out ladder))
                            LadderBootLoader.CanAttach(unit, destinationOnGround, -hitNormal, 32767f, true, out ladder);
                    }
                }
                // The ladder path returns without changing input_status or the phase, so the
                // selection survives until the confirm UI acts.
                if (ladder)
                {
                    if (confirmUI)
                        SetupConfirmUI(confirmUI, hit.point, hit.normal);
                    CurrentBaseT<PathIndicator>.current.SetBuildingAttacher(ladder);
                    CurrentBaseT<PathIndicator>.current.ShowLadderPreview();
                    return;
                }
                // Troops that are not real get no move order but are still deselected below.
                if (TroopMgr.shared.TroopSelected.IsRealTroop)
                {
                    if (confirmUI)
                        confirmUI.Active = false;
                    userMove.UserMove(TroopMgr.shared.TroopSelected);
                }
                TroopMgr.shared.TroopSelected = null;
                Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null, null);
                input_status = 0;
                _troopSelectPhase = TroopSelectPhase.None;
            }
        }

        /// <summary>
        /// Acts only on the frame mouse button 0 goes down, and does nothing while the minimap
        /// construct area is shown. A direct hit on a unit is tried first; otherwise the nearest
        /// local troop to the ground hit is chosen within the same threshold as NearestTroop.
        /// </summary>
        int SelectTroop(bool touch)
        {
            int input_status = -1;
            // 偵測滑鼠指標穿過隊伍
            MiniMapCollection miniMapColl = CurrentBaseT<MiniMapCollection>.current;
            bool impregnalbleLayerShow = false;
            if (miniMapColl != null && miniMapColl.IsConstructAreaShow)
                impregnalbleLayerShow = true;
            // 這一段時間不讓角色切換狀態
            if (false == impregnalbleLayerShow && 
                Input.GetMouseButtonDown(0))
            {
                // Uses the first touch when one exists, otherwise the mouse position.
                Ray pressRay = Input.touchCount > 0 ?
                    _input.Cam.ScreenPointToRay(Input.GetTouch(0).position) :
                    _input.Cam.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                Troop pressed = null;
                bool pressOnTroop = false;
                // 21-02-01 修正 射線只會打到遊戲物件本體的Collider，所以Reveal(角色撥出來給攝影機照的假角色)的時候也要讓射線打到角色物件
                if (Physics.Raycast(
                    pressRay, 
                    out hit, 
                    float.PositiveInfinity, 
                    LayerMask.GetMask("Reveal", "BuildingRayCastLifeTime")))
                {
                    TroopUnit unit = hit.transform.GetComponentInParent<TroopUnit>();
                    if (unit != null)
                    {
                        // True for a local troop that is not already the selected one; reselecting
                        // the current troop therefore falls through to the ground search.
                        bool isOccupyingAndNotSelected = unit != null && unit.ParentTroop != null && 
                            unit.ParentTroop.IsLocalTroop && TroopMgr.shared.TroopSelected != unit.ParentTroop;
                        pressed = unit.ParentTroop;

                        // Pressing an escorting troop selects the troop it escorts.
                        if (pressed != null && pressed.EscortTarget != null)
                            pressed = pressed.EscortTarget;

                        // 點選到的是我方攜帶的假單位
                        TroopFake fakeOne = unit.GetComponent<TroopFake>();
                        if (null != fakeOne && TroopMgr.shared.IsLocalTroop(fakeOne))
                        {
                            isOccupyingAndNotSelected = true;
                            pressed = fakeOne;
                        }

                        // An operable troop with no operators cannot be selected by pressing on it
                        // directly.
                        if (pressed != null && pressed.CanOperate && pressed.HasOperators == false)
                        {
                            isOccupyingAndNotSelected = false;
                        }
                        if (isOccupyingAndNotSelected)
                        {
                            // select this guy
                            if (TroopMgr.shared.TroopSelected != null && 
                                TroopMgr.shared.TroopSelected != pressed)
                                TroopMgr.shared.TroopSelected.Selected = false;
                            // A troop on a carrier resolves to the carrier's troop. An evacuating
                            // one resolves to null, which still sends the message and returns 1
                            // with nothing selected.
                            var final = pressed;
                            if (final.CarrierPlatform != null)
                                final = final.CarrierPlatform.ParentTroop;
                            if (final._evacuatingRoutine != null)
                                final = null;
                            TroopMgr.shared.TroopSelected = final;
                            Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", final, null);
                            ShowSelectionEffect(final != null ? final.CaptainUnit : null);
                            input_status = 1;
                            pressOnTroop = true;
                        }
                    }
                }
                // Reuses hit, so hit.point below is the ground point, not the unit hit.
                bool pressOnGround = Physics.Raycast(
                                    pressRay,
                                    out hit,
                                    float.PositiveInfinity,
                                    LayerMask.GetMask("Ground", "TransparentFX"));
                // A press that hits neither a troop nor the ground deselects.
                if (pressOnTroop == false && pressOnGround == false && 
                    null != TroopMgr.shared.TroopSelected)
                {
                    TroopMgr.shared.TroopSelected = null;
                    Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null, null);
                    input_status = 0;
                }

                if (!pressOnTroop && pressOnGround)
                {
                    var pointOnGround = GameUtility.NormalizePositionV3(hit.point);
                    var allLocalTroops = TroopMgr.shared.AllTroops;
                    var searchBasedPoint = GameUtility.NormalizePositionV3(hit.point);
                    searchBasedPoint.x += 0.01f; searchBasedPoint.z += 0.01f;
                    float minOffset = float.PositiveInfinity;
                    Troop minTroop = null;
                    IBuildingFunction building;
                    if (TroopMgr.shared.TroopSelected != null && TroopUnitBuildingFunctionMgr.shared.IsPointerOverAvailableBuilding(searchBasedPoint, out building))
                        minTroop = null;
                    else
                    {
                        // Same search as NearestTroop, except that operable troops without
                        // operators are skipped, and the winner is redirected to its escort target
                        // afterwards with the distance of the original troop.
                        foreach (var onePair in allLocalTroops)
                        {
                            if (onePair != null && onePair.CanOperate && false == onePair.HasOperators)
                                continue;

                            // 暫時排除砲兵的隊伍
                            if (TroopMgr.shared.IsLocalTroop(onePair) && 
                                onePair.CarrierPlatform == null &&
                                onePair._evacuatingRoutine == null)
                            {
                                foreach (var oneUnit in onePair.Units)
                                {
                                    if (oneUnit == null || false == oneUnit.IsUnitAlive)
                                        continue;
                                    var offset = GameUtility.
                                        HorizonOffset(oneUnit.transform.position, pointOnGround).sqrMagnitude;
                                    if (offset < minOffset)
                                    {
                                        minOffset = offset;
                                        minTroop = onePair;
                                    }
                                }
                            }
                        }
                    }

                    if (minTroop != null && minTroop.EscortTarget != null)
                        minTroop = minTroop.EscortTarget;

                    if (minTroop != null &&
                        minOffset <= (GameUtility.GridSize.x * GameUtility.GridSize.y) / 9.0f)
                    {
                        // select this guy
                        foreach (var unit in allLocalTroops)
                        {
                            if (unit == minTroop)
                            {
                                pressed = unit;
                                TroopMgr.shared.TroopSelected = pressed;

                                _troopSelectPhase = TroopSelectPhase.Select;
                                
                                // With a mouse, _lastTouchPos keeps its old value, but the drag
                                // check only runs for touch input.
                                if (Input.touchCount == 1)
                                {
                                    _lastTouchPos = Input.touches[0].position;
                                }

                                if (Input.touchCount == 1)
                                {
                                    _lastSelectedFingerID = Input.GetTouch(0).fingerId;
                                    // Locks camera panning so that the drag moves the troop
                                    // instead of the view; nothing in this class unlocks it.
                                    if (CurrentBaseT<CameraController>.current != null)
                                        CurrentBaseT<CameraController>.current.LockMove = true;
                                }
                            }
                            else
                                ((ISelectable)unit).Selected = false;
                        }
                        Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", pressed, null);
                        input_status = 1;
                        ShowSelectionEffect(pressed.CaptainUnit);
                    }
                    else if (null != TroopMgr.shared.TroopSelected)
                    {
                        // A ground press too far from every candidate deselects the current troop.
                        TroopMgr.shared.TroopSelected.Selected = false;
                        Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null, null);
                        TroopMgr.shared.TroopSelected = null;
                        input_status = 0;
                    }
                }

            }
            return input_status;
        }

        /// <summary>
        /// A null or destroyed unit leaves the selection effect where it was.
        /// </summary>
        void ShowSelectionEffect(TroopUnit unit)
        {
            if (!unit)
                return;
            selectionAnim.transform.position = unit.AgentPosition;
        }
    }
}
