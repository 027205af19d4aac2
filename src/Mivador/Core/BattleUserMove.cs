/*
 * Turns a player's right-click or single-touch tap on the battlefield into orders for the selected
 * troop: move or attack-move, climb a building by ladder, operate an artillery piece, or carry
 * ammo to it. UserMove is called with the selected troop. It uses _flag to track whether the
 * pointer drifts between press and release, then reads the target from the current PathIndicator
 * and picks one case. Most cases end in Move, which sets the destination, avoids overlap with
 * other troops, issues MOVEATTACK and plays the confirm sound. UpdateCursor reads the same
 * PathIndicator state plus the enemy radar to choose a cursor, and the static Move overloads send
 * troops straight to the nearest reachable grid point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Mivador.Unit;
using Mivador.UI;
using UnityEngine.EventSystems;
using LORVIRA;

namespace Mivador.Core {
    // 战斗中玩家用户部队移动类
    public class BattleUserMove : MonoBehaviour {
        // 开启智能移动模式
        // 如果开启智能移动模式，根据当前部队士兵数量和目标敌人雷达（在目标点一定半径范围内有敌人），用户右键指令会自动转换为攻击指令或者移动指令。
        public bool EnableSmartMoveMode;

        // 智能移动模式下，雷达探测距离
        [Header("智能移动模式下，雷达探测距离")]
        public float RadarRadius = 2.5f;

        // 智能移动模式下，雷达探测目的地目标类型
        [Header("智能移动模式下，雷达探测目的地目标类型")]
        public TroopUnit.TroopUnitTypeEnum DetectTargetUnitType = TroopUnit.TroopUnitTypeEnum.UNITS;

        // 智能移动模式确认移动音效 作品名_行为(缩写)
        public string CriCueSheet_ConfirmMove = "UI_Com";
        /// <summary>
        /// Cue sheet and cue name are passed together to AudioMgr.CriPlayUISound, both at the end
        /// of Move and when a troop is sent to operate artillery.
        /// </summary>
        public string CriCueName_ConfirmMove = "UI_Com";

        // 智能攻击时cursor相关记录 默认
        public Texture2D CursorDefault;
        public Texture2D CursorMove;
        public Texture2D CursorAtack;
        public Texture2D CursorAttckBuilding; // 对应建筑时候的攻击鼠标样式

        private float _clickTimer = 0;

        // 阻止移动命令的发出
        public bool IgnoreMoveInput;

        // 鼠标一次移动的位置
        Vector3 _lastMousePos = Vector3.zero;


        private bool doubleClickR () {
            bool bDoubleClick = false;
            float currentTime = Time.time;
            if (Input.GetMouseButtonDown (1)) {
                if (currentTime - _clickTimer <= 0.5f) {
                    bDoubleClick = true;
                }
                _clickTimer = currentTime;
            }
            return bDoubleClick;
        }

        /// <summary>
        /// Once set, the flag stays true for the life of this component; it gates the
        /// WM_TUTORIAL_COMPLETE messages sent from UserMove and PlaceLadder.
        /// </summary>
        [OnMessage("WM_TUTORIAL_START_RECEIVE_MESSAGE")]
        private void OnTutorialStart(object w = null, object l = null)
        {
            enable_tutorial_message = true;
        }

        /// <summary>
        /// Registration with the message center is what lets the OnMessage-marked handler receive
        /// messages; OnDestroy unregisters the same instance.
        /// </summary>
        private void Awake () {
            Share<MessageCenter>.shared.Register (this, true);
        }

        private void OnDestroy () {
            Share<MessageCenter>.shared.UnRegister (this, false);
        }

        /// <summary>
        /// Reused on every Move call; it is reset first, and only a destination it still overrides
        /// after the reset replaces the target.
        /// </summary>
        private DestinationData _DestinationData = new DestinationData ();

        // 改变光标样式
        void SetCursor (Texture2D curosr) {
            // A null texture is ignored and the current cursor stays as it is.
            if (null == curosr)
                return;
            Cursor.SetCursor (curosr, Vector2.zero, CursorMode.Auto);
        }

        // 目标为可攻击敌军会更改Cursor样式
        public void UpdateCursor () {
            // Checks run in priority order: disabled mode, no usable troop, no indicator,
            // attackable building, artillery taking ammo, artillery without operators, then plain
            // ground; the first match sets the cursor and returns.
            if (!EnableSmartMoveMode) {
                return;
            }

            // No selected troop, a troop that is not real, or a troop with an action ability in
            // progress all restore the default cursor.
            if (null == Singleton<TroopMgr>.shared.TroopSelected ||
                !Singleton<TroopMgr>.shared.TroopSelected.IsRealTroop ||
                null != Singleton<TroopMgr>.shared.TroopSelected.CurrentActionAbility) {
                GameUtility.ResetToDefaultCursor();
                return;
            }

            // Without a path indicator the cursor is left unchanged rather than reset.
            if (null == CurrentBaseT<PathIndicator>.current) {
                return;
            }

            Troop currentTroop = Singleton<TroopMgr>.shared.TroopSelected;
            Vector3 currentTargetPos = CurrentBaseT<PathIndicator>.current.TargetPos;
            // Snapped to the grid before the radar check, matching the position Move uses for its
            // own enemy check.
            currentTargetPos = GameUtility.NormalizePositionV3 (currentTargetPos, true);
            bool hasEnemyNearby = (HasEnemyNearDestination (currentTargetPos));

            // 查看是否指向了建筑物 可攻击
            if (CurrentBaseT<PathIndicator>.current.BuildingAttackable) {
                currentTroop.SetCursor (CursorDataTypeEnum.AttackBuilding);
                return;
            }

            // 查看是否指向了克里斯泰姆大炮 如果跑的是弹药则显示弹药移动光标
            TroopUnitBattleRange artBattleMgr = null;
            var tmpArtillery = CurrentBaseT<PathIndicator>.current.Artillery;
            // artBattleMgr is set only when the artillery's captain is in a ranged battle that
            // holds an Artillery reference.
            if (tmpArtillery && tmpArtillery.CaptainUnit) {
                var battleMgr = tmpArtillery.CaptainUnit.BattleMgr.CurrentBattle as TroopUnitBattleRange;
                if (battleMgr != null && battleMgr.Artillery != null) {
                    artBattleMgr = battleMgr;
                }
            }

            if (artBattleMgr) {
                // The ammo cursor applies only when the selected troop's captain carries artillery
                // ammo; otherwise control falls through to the operator check.
                CarriableArtilleryAmmo ammo = currentTroop.CaptainUnit.CarryingItem as CarriableArtilleryAmmo;
                if (ammo != null) {
                    var acceptAmmo = artBattleMgr.Artillery.AcceptAmmo (ammo.Ammo);
                    // The tutorial message fires only on the frame the right button is pressed,
                    // and only when the artillery accepts this ammo.
                    if (acceptAmmo && Input.GetMouseButtonDown (1)) {
                        ammo.SendTutorialMessage ();
                    }
                    currentTroop.SetCursor (acceptAmmo ? CursorDataTypeEnum.ArtilleryAmmo : CursorDataTypeEnum.ArtilleryAmmoDisabled);
                    return;
                }
            }

            // 查看是否指向了克里斯泰姆大炮 没操作员
            if (tmpArtillery && !tmpArtillery.HasOperators) {
                var canOperateByTroop = tmpArtillery.TroopOperator.CanOperateByTroop (currentTroop);
                currentTroop.SetCursor (canOperateByTroop ? CursorDataTypeEnum.OperateArtillery : CursorDataTypeEnum.OperateArtilleryDisabled);
                return;
            }

            // On walkable ground the cursor shows attack when the radar finds enemies near the
            // target, and attack-move otherwise.
            if (CurrentBaseT<PathIndicator>.current.Walkable) {
                currentTroop.SetCursor (hasEnemyNearby ? CursorDataTypeEnum.Free_Attack : CursorDataTypeEnum.Free_AttackMove);
            } else {
                currentTroop.SetCursor (CursorDataTypeEnum.Free_AttackDisabled);
            }
        }

        // 玩家指令
        // 负数为无事发生，0为发送指令
        public int UserMove (Troop troop_selected) {
            // Starts at -1 and becomes 0 only when a move is issued while the interaction mode is
            // Strategy.
            int nRetCode = -1;
            if (troop_selected == null || GamePauseMgr.GamePaused)
                return nRetCode;

            // Swallows exactly one call and then clears itself, whether or not that call had any
            // input.
            if (IgnoreMoveInput) {
                IgnoreMoveInput = false;
                return nRetCode;
            }

            // 鼠标移动距离问题   
            if (Input.GetMouseButtonDown (1) || (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began)) {
                _lastMousePos = Input.mousePosition;
                _flag = true;
            }
            if (_flag) {
                // Drift is measured in pixels and, when dpi is known, converted to centimetres.
                // Example: at 160 dpi, 100 px gives 100/160*2.54 ≈ 1.59 cm and the tap survives,
                // while 110 px gives ≈ 1.75 cm and cancels it. Without dpi the limit is 5 px.
                var speed = (_lastMousePos - Input.mousePosition).magnitude;
                if (Screen.dpi > 0) {
                    //转换为cm
                    speed = speed / Screen.dpi * 2.54f;
                    if (speed > 1.6f) {
                        _flag = false;
                    }
                }
                else {
                    if (speed > 5f) {
                        _flag = false;
                    }
                }
                // Any single-touch drag or any multi-touch cancels the tap, even when the drift is
                // still small.
                if ((Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Moved) || Input.touchCount > 1) {
                    _flag = false;
                }
            }

            // Orders are only decided on the release frame of the right button or the single
            // touch.
            if (Input.GetMouseButtonUp (1) || (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Ended)) {

                // A troop that is not real, unless it is an ally treated as local, is deselected
                // instead of being ordered.
                if (null != troop_selected && !troop_selected.IsRealTroop && !troop_selected.AllyTroopButTreatedAsLocalTroopWhenPlayerSelectWithMouse ()) {
                    Singleton<TroopMgr>.shared.DeSelectCurrentTroop ();
                    return nRetCode;
                }

                // A troop inside a tent is deselected instead of being ordered.
                if (null != troop_selected && troop_selected._inTent) {
                    Singleton<TroopMgr>.shared.DeSelectCurrentTroop ();
                    return nRetCode;
                }

                // Only an uncancelled tap on an enabled troop goes on to choose an order.
                if (_flag && troop_selected.TroopEnabled) {

                    var b_walkable = false;
                    var n_pos = Vector3.zero;
                    var gridDirection = Vector3Int.zero;

                    // The ray comes from the LORVIRA camera controller's camera when one is
                    // current, and from Camera.main otherwise.
                    Ray ray = CurrentBaseT<LORVIRA.CameraController>.current ? CurrentBaseT<LORVIRA.CameraController>.current.Cam.ScreenPointToRay (Input.mousePosition) : Camera.main.ScreenPointToRay (Input.mousePosition);

                    // Without a path indicator only a ground position is computed. b_walkable
                    // stays false, so no move is issued in that case.
                    if (null == CurrentBaseT<PathIndicator>.current) {
                        if (Physics.Raycast (ray, out RaycastHit hit_ground, Mathf.Infinity, LayerMask.GetMask ("Ground", "TransparentFX"))) {
                            n_pos = GameUtility.NormalizePositionV3 (hit_ground.point, true);
                        }
                    } else {
                        b_walkable = CurrentBaseT<PathIndicator>.current.Walkable;
                        n_pos = CurrentBaseT<PathIndicator>.current.TargetPos;
                    }

                    if (null != CurrentBaseT<PathIndicator>.current) {
                        // Earlier operator and attacher choices are cleared before a new target is
                        // chosen.
                        troop_selected.DesiredOprator = null;
                        troop_selected.DesiredAttacher = null;
                        // Looks up an artillery operator at the target; the result is reused by
                        // both artillery branches below.
                        var op = TroopOperator.ArtilleryAtPosition (n_pos);

                        // When no ladder target is under the cursor, the attacher and building are
                        // cleared and each unit is notified with nulls.
                        if (null == CurrentBaseT<PathIndicator>.current.ValidBuildingAttacher) {
                            troop_selected.DesiredAttacher = null;
                            troop_selected.DesiredBuilding = null;
                            foreach (var u in troop_selected.Units) {
                                if (u != null) {
                                    u.OnBuildingInteraction (n_pos, troop_selected.DesiredBuilding, troop_selected.DesiredAttacher);
                                }
                            }
                        }

                        // The branches are tried in this order: interactable building, ladder,
                        // building attack, operate artillery, deliver ammo. Only the first match
                        // applies.
                        if (null != CurrentBaseT<PathIndicator>.current.InteractableBuilding) {
                            n_pos = CurrentBaseT<PathIndicator>.current.InteractableBuilding.transform.position;
                            b_walkable = true;

                            // 攻击建筑物
                        } else if (null != CurrentBaseT<PathIndicator>.current.ValidBuildingAttacher) {
                            // PlaceLadder assigns the ladder and returns true, so the troop then
                            // moves to the attacker position it wrote into n_pos.
                            b_walkable = PlaceLadder (troop_selected, out n_pos);

                            // 移动到攻击建筑物指令
                        } else if (CurrentBaseT<PathIndicator>.current.BuildingAttackable) {
                            // Starts from the indicator's attacker position and refines it from
                            // the first unit. Any exception, including one from an empty unit
                            // list, leaves the starting position in place.
                            n_pos = CurrentBaseT<PathIndicator>.current.TargetBuildingAttackerPosition;
                            try {
                                if (null != CurrentBaseT<PathIndicator>.current.TargetBuilding) {
                                    n_pos = CurrentBaseT<PathIndicator>.current.TargetBuilding.GetAttckerPositionTransform (troop_selected.Units[0]).position;
                                }
                            } catch {}
                            b_walkable = true;

                            // 操作克里斯泰姆大炮
                        } else if (null != op && op.CanOperateByTroop (troop_selected)) {
                            // Operating artillery bypasses Move: the troop is sent directly with a
                            // MOVE command and then deselected, and b_walkable is set false so
                            // Move is not called afterwards.
                            troop_selected.ClearAllSpecialBattleStatus ();
                            op.AddOperatorCandidate (troop_selected);
                            TroopMgr.shared.TroopSelected.ExecuteCommand (TroopCommandEnum.MOVE, op.transform.position, null, true, false);
                            b_walkable = false;
                            TroopMgr.shared.DeselectTroopBasedOnInteractionMode (troop_selected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
                            // The tutorial step completes only when tutorial messages are enabled
                            // and the current step has not passed MOUSE_OPERATE_TARGET.
                            if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_OPERATE_TARGET) {
                                Share<MessageCenter>.shared.SendMessage ("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_OPERATE_TARGET);
                            }

                            AudioMgr.CriPlayUISound (CriCueSheet_ConfirmMove, CriCueName_ConfirmMove, false);

                            // 携带弹药情况下点击 大炮
                        } else if (op && troop_selected.CaptainUnit) {
                            CarriableArtilleryAmmo ammo = troop_selected.CaptainUnit.CarryingItem as CarriableArtilleryAmmo;
                            if (ammo != null) {
                                var battleMgr = op.ParentTroop.CaptainUnit.BattleMgr.CurrentBattle as Mivador.Unit.TroopUnitBattleRange;
                                if (battleMgr != null && battleMgr.Artillery != null && battleMgr.Artillery.AcceptAmmo (ammo.Ammo)) {
                                    b_walkable = true;
                                    troop_selected.DesiredOprator = op;
                                    n_pos = BaseArtillery.CalcAmmoPosition (op.transform.position, troop_selected.transform.position);
                                } else {
                                    b_walkable = false;
                                }
                            }
                        }
                    }
                    // If a move is pending but InterruptAbility returns false, the call ends with
                    // -1 and no move is issued.
                    if (b_walkable && !troop_selected.InterruptAbility ()) {
                        nRetCode = -1;
                        return nRetCode;
                    }

                    if (b_walkable) {
                        // b_walkable can only become true inside the path indicator block above,
                        // so Move always finds a current indicator here.
                        Move (troop_selected, n_pos, gridDirection);
                        _flag = false;
                    
                        // 在使用模式下才返回成功
                        if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy) {
                            nRetCode = 0;
                        } else {
                            nRetCode = -1;
                        }
                    }

                    // 攻击建筑时候取下克里斯泰姆大炮的企图
                    if (null != CurrentBaseT<PathIndicator>.current && CurrentBaseT<PathIndicator>.current.BuildingAttackable) {
                        var pos = null == CurrentBaseT<PathIndicator>.current._tuBuildingHitInfo ? n_pos : CurrentBaseT<PathIndicator>.current._tuBuildingHitInfo.transform.position;
                        troop_selected.Units[0].SpecialHandleAttackBuildingPosition (pos);
                    }
                }
            }

            return nRetCode;
        }

        // 移动
        public void Move (Troop troop_selected, Vector3 targetPos, Vector3Int gridDirection) {
            // Set for building attacks, where it suppresses the waypoint display near the end.
            Boolean isAttackerMove = false;
            troop_selected.ClearAllSpecialBattleStatus ();

            // 攻击建筑物
            if (CurrentBaseT<PathIndicator>.current.BuildingAttackable) {
                isAttackerMove = true;
                troop_selected.EnterSpecialStatus ("SpecialStatus_LockBuildingUnit");
                AbilityLockAttackUnit.LockUnit (troop_selected, CurrentBaseT<PathIndicator>.current.TargetBuilding, true);
            }

            Vector3 n_pos = targetPos;
            _DestinationData.Reset ();
            if (_DestinationData.Override) {
                n_pos = _DestinationData.Destination;
            }
            // Both this Move and the static Move shift the target by 0.01 in x and z before use.
            n_pos.x += 0.01f;
            n_pos.z += 0.01f;

            // 智能移动模式下，根据用户目标位置附近敌人情况，自动调整攻击模式的主动性
            if (EnableSmartMoveMode && troop_selected.IsLocalTroop) {
                var current_pos = GameUtility.NormalizePositionV3 (n_pos, true);
                var hasEnemyNearby = (HasEnemyNearDestination (current_pos) && troop_selected.LockTargetUnits.Count == 0);
                foreach (var u in troop_selected.Units.EmptyIfNull ()) {
                    if (null == u || null == u.BattleMgr || null == u.BattleMgr.CurrentBattle)
                        continue;
                    var battle = u.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                    if (battle != null)
                        battle.SetPossitiveAttackMode (hasEnemyNearby);
                }
            }

            // After the destination is set, overlap avoidance may return a shifted position, and
            // that shifted position is the one used from here on.
            troop_selected.SetDestination (n_pos, false, false, gridDirection, true, true, true);
            n_pos = TroopMgr.shared.SetDestinationAndAvoidTroopOverlap (troop_selected, n_pos, true, true, true);

            // 这个if else判断是否要发送运动命令
            bool onlyUpdateCommand = false;

            // The first unit's battle can decide that only the command needs updating, in which
            // case no new MOVEATTACK is issued.
            if (troop_selected.Units.Count > 0 && troop_selected.Units[0] != null && troop_selected.Units[0].BattleMgr != null) {
                var battle = troop_selected.Units[0].BattleMgr.CurrentBattle as TroopUnitBattleBase;
                if (battle != null)
                    onlyUpdateCommand = battle.ShouldOnlyUpdateCommand (n_pos);
            }
            if (!onlyUpdateCommand) {
                bool shouldNormalizePosition = true;
                // When attacking a building and the last unit is MELEE, HEAVY, RANGE or
                // RANGEMELEE, the raw targetPos is used without offset, overlap shift or
                // normalisation.
                if (CurrentBaseT<PathIndicator>.current.BuildingAttackable && TroopMgr.shared.TroopSelected.Units.Count > 0) {
                    var units = TroopMgr.shared.TroopSelected.Units;
                    int index = units.Count - 1;
                    if (units[index] != null && !ShouldNormalizePositionWhenAttackingBuilding (TroopMgr.shared.TroopSelected)) {
                        n_pos = targetPos;
                        shouldNormalizePosition = false;
                    }
                }
                // The command goes to TroopMgr's selected troop rather than the parameter, so
                // callers must pass that same troop as troop_selected.
                TroopMgr.shared.TroopSelected.ExecuteCommand (TroopCommandEnum.MOVEATTACK, n_pos, null, true, shouldNormalizePosition);
            }


            // A troop outside a tent shows its waypoints unless this is a building attack; a troop
            // inside one is deselected and the change is broadcast.
            if (null == TroopMgr.shared.TroopSelected._inTent) {
                if (!isAttackerMove) {
                    TroopMgr.shared.TroopSelected.ShowWayPoints (true);
                }
            } else {
                troop_selected.Selected = false;
                TroopMgr.shared.TroopSelected = null;
                Share<MessageCenter>.shared.SendMessage ("WM.TROOP.SELECTCHANGED");
            }

            // In Strategy mode the troop is always deselected after the order, even if
            // the tent branch already did so.
            if (TroopMgr.UserInteractionMode == TroopMgr.UserInteractionModeEnum.Strategy) {
                troop_selected.Selected = false;
                TroopMgr.shared.TroopSelected = null;
                Share<MessageCenter>.shared.SendMessage ("WM.TROOP.SELECTCHANGED");
            }

            AudioMgr.CriPlayUISound (CriCueSheet_ConfirmMove, CriCueName_ConfirmMove, false);
        }

        // 输出 true 表示移动，false表示增加梯子
        public bool PlaceLadder (Troop troop_selected, out Vector3 targetPos) {
            // The out value is assigned first so that it is set even on the false return.
            targetPos = CurrentBaseT<PathIndicator>.current.TargetBuildingAttackerPosition;
            // Fails when there is no troop or no valid ladder target, in which case the caller
            // issues no move.
            if (!troop_selected || !CurrentBaseT<PathIndicator>.current.ValidBuildingAttacher) {
                return false;
            }
            troop_selected.DesiredAttacher = CurrentBaseT<PathIndicator>.current.ValidBuildingAttacher;
            troop_selected.DesiredBuilding = CurrentBaseT<PathIndicator>.current.TargetBuilding;
            CurrentBaseT<PathIndicator>.current.HideAllBuildingIndicator (true);

            // Each non-null unit is told about the ladder target so it can start the building
            // interaction.
            foreach (var u in troop_selected.Units) {
                if (u != null) {
                    u.OnBuildingInteraction (targetPos, troop_selected.DesiredBuilding, troop_selected.DesiredAttacher);
                }
            }
            // The ladder tutorial step completes only when tutorial messages are enabled and the
            // current step has not passed the ladder-confirm step.
            if (enable_tutorial_message && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ITEM_TUTORIAL_LADDER_CONFIRM) {
                Share<MessageCenter>.shared.SendMessage ("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ITEM_TUTORIAL_LADDER_CONFIRM);
            }

            return true;
        }

        /// <summary>
        /// Decides by the last unit only. Those four unit types return false; an empty list, a null
        /// last unit or any other type returns true.
        /// </summary>
        public static bool ShouldNormalizePositionWhenAttackingBuilding (Troop t) {
            if (t.Units.Count > 0) {
                var units = t.Units;
                int index = units.Count - 1;
                if (units[index] != null && (units[index].TroopUnitType == Mivador.Unit.TroopUnit.TroopUnitTypeEnum.MELEE ||
                    units[index].TroopUnitType == Mivador.Unit.TroopUnit.TroopUnitTypeEnum.HEAVY ||
                    units[index].TroopUnitType == Mivador.Unit.TroopUnit.TroopUnitTypeEnum.RANGE ||
                    units[index].TroopUnitType == Mivador.Unit.TroopUnit.TroopUnitTypeEnum.RANGEMELEE)) {
                    return false;
                }
            }
            return true;
        }

        // 附近是否有敌军
        bool HasEnemyNearDestination (Vector3 destination) {
            var list = TroopUnitMgr.shared.NearestUnits (
                destination,
                RadarRadius,
                new Vector2 (-1, 1),
                false,
                TroopUnitMgr.DetectTypeEnum.Cylinder,
                DetectTargetUnitType,
                null,
                SWSNetworkManager.shared.LocalPlayerGroupID,
                TroopUnitMgr.SortTypeEnum.NONE,
                null); // 只得到敌人
            return list != null && list.Count > 0;
        }

        /// <summary>
        /// Releasing any mouse button calls HideAllBuildingIndicator(false) on the current
        /// indicator, if there is one.
        /// </summary>
        void Update () {
            if (Input.GetMouseButtonUp (0) || Input.GetMouseButtonUp (1) || Input.GetMouseButtonUp (2)) {
                if ((null != CurrentBaseT<PathIndicator>.current)) {
                    CurrentBaseT<PathIndicator>.current.HideAllBuildingIndicator (false);
                }
            }
        }

        /// <summary>
        /// Returns -1 for a null troop, one that cannot move to the possessed unit's position, or a
        /// disabled troop, and 0 once the order is sent. Unlike the instance Move, it does not
        /// deselect, play a sound or use smart mode.
        /// </summary>
        public static int Move (Troop troop, Vector3 target_pos, bool need_show_waypoint = false) {
            int nRetCode = -1;
            if (troop == null) {
                return nRetCode;
            }

            if (!troop.CanMoveToPossessUnitPosition) {
                return nRetCode;
            }

            if (troop.TroopEnabled) {
                // Snapping to the nearest reachable grid point comes first, so an unreachable
                // target still gives a valid destination.
                target_pos = GetNearestWalkableGridPos (troop, target_pos);
                var n_pos = target_pos;
                n_pos.x += 0.01f;
                n_pos.z += 0.01f;
                troop.SetDestination (n_pos, false, false, default (Vector3Int), false, false, true);
                TroopMgr.shared.SetDestinationAndAvoidTroopOverlap (troop, n_pos, false, false, false);
                troop.ExecuteCommand (TroopCommandEnum.MOVEATTACK, n_pos, null, true, true);
                if (need_show_waypoint) {
                    troop.ShowWayPoints (true);
                }

                nRetCode = 0;
            }

            return nRetCode;
        }

        /// <summary>
        /// Each troop that can move is sent to the same target_pos. Per-troop results are not
        /// collected, and -1 is returned in every case.
        /// </summary>
        public static int Move (List<Troop> troop_list, Vector3 target_pos, bool need_show_waypoint = false) {
            int nRetCode = -1;

            if (troop_list == null || troop_list.Count == 0)
                return nRetCode;

            for (int i = 0; i < troop_list.Count; ++i) {
                if (troop_list[i].CanMoveToPossessUnitPosition)
                    Move (troop_list[i], target_pos, need_show_waypoint);
            }

            return nRetCode;
        }

        /// <summary>
        /// CalculatePath also succeeds for partial paths, so the last corner is the reachable point
        /// nearest the target. When no path is found, the captain's own snapped position is used.
        /// </summary>
        public static Vector3 GetNearestWalkableGridPos (Troop troop, Vector3 target_pos) {
            NavMeshPath navPath = new NavMeshPath ();
            if (troop.Agent.CalculatePath (target_pos, navPath)) {
                return GameUtility.NormalizePositionV3 (navPath.corners[navPath.corners.Length - 1], true);
            } else {
                return GameUtility.NormalizePositionV3 (troop.Captain.transform.position, true);
            }
        }

        /// <summary>
        /// Enabled only by OnTutorialStart.
        /// </summary>
        private bool enable_tutorial_message = false; // false means hide message

        /// <summary>
        /// True from a right-button press or single touch until drift, a touch drag, multi-touch or
        /// an issued move clears it.
        /// </summary>
        bool _flag = false;

    }
}
