/*
 * Keeps a registry of every live and evacuated troop on the map, tracks the player's selected
 * troop and the operators under the cursor, and picks move destinations that do not overlap.
 * Setting TroopSelected moves the selection to the escorted troop if there is one, swaps the lock
 * indicators from the old troop's targets to the new one's, and sets a named time-scale entry, so
 * a selection can slow the game. SetDestinationAndAvoidTroopOverlap sends a move order down one of
 * three paths: it may board the troop onto a carrier, send it into a building, or resolve a clash
 * with same-team destinations. Clashes are resolved with SuggestDestination, a breadth-first grid
 * search whose candidates are tested with IsPosValid and NavMesh reachability.
 * InitDataAfterInstance loads the two static mode flags from save storage, and TroopSaveData holds
 * a troop's persisted fields plus flags that exist only at runtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Mivador.CommonInterface;
using Mivador.Core;
using Mivador.Unit;
using Mivador.UI;
using mobile = LORVIRA.Mobile;
using fsm = Mivador.Core;
using ui = Mivador.UI;
using Unity.VisualScripting;


namespace Mivador.Unit
{
    /// <summary>
    /// Shared manager reached through shared. The troop lists, selection, hover operators and lazy
    /// Army all live on this one instance, so Clear resets them together between battles.
    /// </summary>
    [IncludeInSettings(true)]
    public class TroopMgr : Singleton<TroopMgr>
    {
        /// <summary>
        /// Says who asked for a deselect. DeselectTroopBasedOnInteractionMode uses it only in RTS
        /// mode, where a skill cast keeps the troop selected.
        /// </summary>
        public enum WhoWannaDeselectTroopEnum
        {
            UserSelect,
            CastingSkill_Active,
            CastingSkill_Construct
        }

        /// <summary>
        /// Strategy mode lets a selection slow time when BulletTimeMode is on. RTS keeps the
        /// selection time scale at 1 and keeps the selection while a skill is being cast.
        /// </summary>
        public enum UserInteractionModeEnum
        {
            Strategy,
            RTS
        }

        /// <summary>
        /// Static, so it outlives the manager instance. InitDataAfterInstance overwrites it from
        /// the "UserInteractionMode" save key.
        /// </summary>
        public static UserInteractionModeEnum UserInteractionMode = UserInteractionModeEnum.Strategy;
        /// <summary>
        /// Only has an effect in Strategy mode, where a selection sets "SlowDown_TroopSelect" to
        /// 0.2 instead of 1.
        /// </summary>
        public static bool BulletTimeMode = true;

        //玩家自己可控制的队伍，还包括了没有控制状态的自己的队伍
        protected List<Troop> _AllTroops = new List<Troop>();

        //所有撤退的troop
        protected List<Troop> _AllTroopsEvacuated = new List<Troop>();

        /// <summary>
        /// Strength of the hover highlight. Color.white * 0.35 gives (0.35, 0.35, 0.35, 0.35), so
        /// alpha is scaled along with the RGB channels.
        /// </summary>
        const float tint = 0.35f;

        /// <summary>
        /// Every selection change, including the ones made by Clear and the deselect methods, runs
        /// through this setter, so indicator, time-scale and sound side effects always happen
        /// together.
        /// </summary>
        public Troop TroopSelected {
            get => _TroopSelected;
            set {
                // The redirect goes one level only: selecting an escort selects its EscortTarget,
                // but that target's own EscortTarget is not followed.
                if( value != null && null != value.EscortTarget ) {
                    value = value.EscortTarget;
                }
                // Runs before the equality check, so selecting the same troop again still
                // refreshes the ability display, even though the rest of the setter is skipped.
                AbilityHold.Show( value );
                if( _TroopSelected == value )
                    return;
                // The old troop's lock-target and ammo-supply indicators are hidden before the
                // field changes. Entries that compare equal to null, including destroyed Unity
                // objects, are skipped.
                if( _TroopSelected != null ) {
                    _TroopSelected.Selected = false;
                    _TroopSelected.OnSelected(false);
                    foreach (var unit in _TroopSelected.LockTargetUnits) {
                        if(  unit != null  &&   unit._SpriteSelectedIndicator != null  )
                            unit._SpriteSelectedIndicator.ShowLocked(false);
                    }
                    foreach( var unit in _TroopSelected.ListAmmoSupplyTargetUnits ) {
                        if( unit != null && unit._SpriteSelectedIndicator != null )
                            unit._SpriteSelectedIndicator.ShowLocked( false );
                    }
                    
                }
                _TroopSelected = value;
                // The new troop gets the same two indicator sets shown, which mirrors the clearing
                // step above.
                if( _TroopSelected != null ) {
                    _TroopSelected.Selected = true;
                    _TroopSelected.OnSelected(true);
                    foreach (var unit in _TroopSelected.LockTargetUnits) {
                        if (unit != null  &&  unit._SpriteSelectedIndicator != null)
                            unit._SpriteSelectedIndicator.ShowLocked(true);
                    }
                    foreach (var unit in _TroopSelected.ListAmmoSupplyTargetUnits) { 
                        if ( unit != null && unit._SpriteSelectedIndicator != null)
                            unit._SpriteSelectedIndicator.ShowLocked(true);
                    }
                }

                // Time Scale Related.
                try {
                    // No selection removes the entry entirely, while any selection sets it. An
                    // exception anywhere in this block, including in the sound call, lands in the
                    // catch, which writes Time.timeScale = 1 directly and bypasses the time-scale
                    // manager.
                    if ( _TroopSelected == null ) {
                        Singleton<MivadorTimeScaleMgr>.shared.Remove( "SlowDown_TroopSelect" );
                    } else {
                        // Strategy with bullet time gives 0.2; Strategy without it, and every RTS
                        // case, give 1. The entry is still set to 1 in those cases rather than
                        // removed.
                        if( UserInteractionMode == UserInteractionModeEnum.Strategy ) {
                            if( TroopMgr.BulletTimeMode )
                                Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale( "SlowDown_TroopSelect", 0.2f );
                            else
                                Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale( "SlowDown_TroopSelect", 1 );
                        } else {
                            Singleton<MivadorTimeScaleMgr>.shared.SetTimeScale( "SlowDown_TroopSelect", 1 );
                        }
                        // The sound plays only on a real change to a non-null troop, because a
                        // repeated selection returned earlier.
                        AudioMgr.PlaySoundOnTroopSelect( _TroopSelected );
                    }
                } catch {
                    // 我勒个 是真的会有这种情况..好像是Time.Scale修改做了什么, 导致刚打开Unity时..进入FullScreen前...
                    Time.timeScale = 1;
                }
                 
            }
        }

        public mobile.IFlagmanPath FlagmanPathProvider { get; set; }
        /// <summary>
        /// Cleared by Clear. Nothing else in this class reads it.
        /// </summary>
        public Troop TroopMouseHover { get; set; }
        private Troop _TroopSelected;

        //玩家控制的队伍，仅计算队伍属于玩家的时候的数据，玩家自由切换也仅用这个数据
        public List<Troop> AllPlayerTroops {
            // Builds a new list on each call, so changes to the returned list do not touch the
            // registry. It reads _AllTroops directly without purging, but IsLocalTroop returns
            // false for destroyed entries, so they are still left out. Allies treated as local are
            // included.
            get {
                List<Troop> allPlayerTroops = new List<Troop>();
                foreach (var troop in _AllTroops) {
                    if (IsLocalTroop(troop)) {
                        allPlayerTroops.Add(troop);
                    }
                }
                return allPlayerTroops;
            }
        }


        /// <summary>
        /// 取得地图上所有LIVE的队伍
        /// </summary>
        public List<Troop> AllTroops {
            // Returns the backing list itself, not a copy. Register, UnRegister and Clear change
            // the registry through this getter, and every read first purges destroyed troops.
            get {
                // 如果这一步没做, 会出现 _AllTroops 中包含Destroyed Troop的情况
                int originalTroopsCount = _AllTroops.Count;
                // Walks backwards so that RemoveAt only shifts indices that were already checked.
                // With [A, null, B], index 2 keeps B, index 1 is removed, and index 0 keeps A.
                for( int i = originalTroopsCount - 1; i >= 0; i-- )
                {
                    if (_AllTroops[i] == null) {
                        _AllTroops.RemoveAt(i);
                    }
                }
                return _AllTroops;
            }
        }

        public List<Troop> AllTroopsEvacuated {
            get {
                // Same in-place purge as AllTroops, for the evacuated list, and it also returns
                // the live list.
                for (int i = _AllTroopsEvacuated.Count - 1; i >= 0; i--) {
                    if (_AllTroopsEvacuated[i] == null) {
                        _AllTroopsEvacuated.RemoveAt(i);
                    }
                }
                return _AllTroopsEvacuated;
            }
        }

        /// <summary>
        /// 取消当前队伍选择
        /// </summary>
        public void DeSelectCurrentTroop()
        {
            // Nothing happens when no troop is selected, so no message is sent and the FSM state
            // is not switched.
            if (null == TroopMgr.shared.TroopSelected)
            {
                return;
            }
            // The troop is marked unselected first, then the setter clears indicators, the
            // time-scale entry and the field.
            TroopMgr.shared.TroopSelected.Selected = false;
            TroopMgr.shared.TroopSelected = null;
            
            // The message goes out before the FSM moves to NoneSelect.
            // DeselectTroopBasedOnInteractionMode sends the same message but never switches the
            // FSM state.
            Share<MessageCenter>.shared.SendMessage("WM.TROOP.SELECTCHANGED", null);
            CurrentBaseT<fsm.BattleFSMController>.current.SwitchState(fsm.BattleFSMController.BattleStateType.NoneSelect);
        }

        /// <summary>
        /// Backing fields for the two hover properties. Each tints its operator's parent troop
        /// independently of the other.
        /// </summary>
        TroopOperator m_TroopNeedOperatorUnderCursor;
        TroopOperator troopOpratorUnderCursor;

        /// <summary>
        /// The equality check means that assigning the same operator every frame does not restart
        /// the tint. When it changes, the old parent troop's units stop tinting before the new
        /// troop's units start.
        /// </summary>
        public TroopOperator TroopNeedOperatorUderCursor
        {
            get => m_TroopNeedOperatorUnderCursor;
            set
            {
                if (m_TroopNeedOperatorUnderCursor == value)
                {
                    return;
                }
                if (m_TroopNeedOperatorUnderCursor != null)
                {//reset color tint
                    // ParentTroop?.Units passes null to EmptyIfNull when the operator has no
                    // parent troop.
                    foreach (var unit in IEnumerableExtension.EmptyIfNull(m_TroopNeedOperatorUnderCursor.ParentTroop?.Units))
                    {
                        unit.StopTint();
                    }
                }

                m_TroopNeedOperatorUnderCursor = value;
                if (m_TroopNeedOperatorUnderCursor != null)
                {//tint
                    foreach (var unit in IEnumerableExtension.EmptyIfNull(m_TroopNeedOperatorUnderCursor.ParentTroop?.Units))
                    {
                        unit.StartTint(Color.white*tint);
                    }
                }
            }
        }


        /// <summary>
        /// Same tint swap as TroopNeedOperatorUderCursor but with its own field. Here a null
        /// ParentTroop is checked explicitly before the units are enumerated.
        /// </summary>
        public TroopOperator ArtilleryUnderCursor
        {
            get => troopOpratorUnderCursor;
            set {
                if (troopOpratorUnderCursor == value)
                {
                    return;
                }
                if (troopOpratorUnderCursor != null)
                {//reset color tint
                    if(troopOpratorUnderCursor.ParentTroop != null) {
                        foreach (var unit in IEnumerableExtension.EmptyIfNull(troopOpratorUnderCursor.ParentTroop.Units))
                        {
                            unit.StopTint();
                        }
                    }
                }
                troopOpratorUnderCursor = value;
                if (troopOpratorUnderCursor != null)
                {//tint
                    if(troopOpratorUnderCursor.ParentTroop != null) {
                        foreach (var unit in IEnumerableExtension.EmptyIfNull(troopOpratorUnderCursor.ParentTroop.Units))
                        {
                            unit.StartTint(Color.white*tint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Strategy mode always deselects. RTS deselects only for UserSelect or an unknown value,
        /// so skill casts keep the selection. When it deselects, it clears the manager's current
        /// selection whichever troop that is.
        /// </summary>
        public void DeselectTroopBasedOnInteractionMode( Troop t,
            TroopMgr.WhoWannaDeselectTroopEnum mode ) {

            if (null == t) {
                return;
            }
            // Starts true, so in Strategy mode the switch is never reached and deselecting is
            // always allowed.
            bool okToDeselect = true;

            if( UserInteractionMode == UserInteractionModeEnum.RTS ) {
                switch ( mode ) {
                    case WhoWannaDeselectTroopEnum.UserSelect:
                        okToDeselect = true;
                        break;
                    case WhoWannaDeselectTroopEnum.CastingSkill_Active:
                    case WhoWannaDeselectTroopEnum.CastingSkill_Construct:
                        okToDeselect = false;
                        break;
                    default:
                        okToDeselect = true;
                        break;
                }
            }

            if (okToDeselect) {
                t.Selected = false;
                TroopMgr.shared.TroopSelected = null;

                Share<MessageCenter>.shared.SendMessage( "WM.TROOP.SELECTCHANGED", null );
            }
        }

        /// <summary>
        /// Loads the two static modes from save storage. A missing key falls back to Strategy mode
        /// with bullet time on.
        /// </summary>
        protected override void InitDataAfterInstance()
        {
            byte[] data = Singleton<GameSaveMgr>.shared.Storage.Load("UserInteractionMode");
            // A saved int equal to Strategy's value, or no data, gives Strategy. Any other value,
            // for example 1, gives RTS.
            UserInteractionMode = (data == null || BitConverter.ToInt32(data) == (int)UserInteractionModeEnum.Strategy) ? UserInteractionModeEnum.Strategy : UserInteractionModeEnum.RTS;

            data = Singleton<GameSaveMgr>.shared.Storage.Load("BulletTimeMode");
            // Only a saved value of exactly 1 keeps bullet time on. A saved 0 or any other number
            // turns it off.
            BulletTimeMode = (data == null || BitConverter.ToInt32(data) == 1);
        }

        /// <summary>
        /// Toggles the same lock indicators that the TroopSelected setter toggles, but for any
        /// troop and without changing the selection.
        /// </summary>
        public void ShowLockedUnits( Troop t, bool show )
        {
            if (null == t) {
                return;
            }
            foreach (var unit in t.LockTargetUnits) {
                if( unit != null && unit._SpriteSelectedIndicator != null)
                    unit._SpriteSelectedIndicator.ShowLocked(show);
            }
            foreach( var unit in t.ListAmmoSupplyTargetUnits ) {
                if( unit != null && unit._SpriteSelectedIndicator != null )
                    unit._SpriteSelectedIndicator.ShowLocked( show );
            }
        }

        private TroopMgr() { }

        /// <summary>
        /// Resets for a new battle. Clearing the selection through its setter hides indicators and
        /// removes the time-scale entry. Nulling army makes the next Army access create a fresh
        /// one. Clearing AllTroops empties the backing list because its getter returns that list.
        /// </summary>
        public void Clear()
        {
            TroopMouseHover = null;
            army = null;
            TroopSelected = null;
            AllTroops.Clear();
            AllTroopsEvacuated.Clear();
            AllTroopNeedOperator.Clear();
            TroopNeedOperatorUderCursor = null;
        }

        /// <summary>
        /// Null, including a destroyed troop, is never local. An ally flagged as treated-as-local
        /// counts as local. Otherwise the troop is local when its group matches the network local
        /// player group.
        /// </summary>
        public bool IsLocalTroop(Troop t)
        {
            if (t == null) {
                return false;
            }
            if (t.AllyTroopButTreatedAsLocalTroopWhenPlayerSelectWithMouse()) {
                return true;
            }
            return IsLocalTroop(t.GroupID);
        }

        public bool IsLocalTroop( int groupId ) {
            return groupId == SWSNetworkManager.shared.LocalPlayerGroupID;
        }

        /// <summary>
        /// Returns false when the point is within 0.5 m (squared distance ≤ 0.25) of a same-team
        /// troop's destination, of any misc object, or of a non-walkable building. For example, a
        /// gap of 0.4 m gives 0.16 ≤ 0.25, so the point is invalid.
        /// </summary>
        bool IsPosValid(Troop t, UnityEngine.Vector3 pos)
        {
            // All three distance tests use the position passed through NormalizePositionV3, not
            // the raw pos.
            UnityEngine.Vector3 newDestination = GameUtility.NormalizePositionV3(pos);

            HashSet<int> setGroupIdInSameTeam = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(t.GroupID));

            foreach (var TroopUnking in AllTroops) {

                // The troop itself and troops escorting it never block it, so an escort may share
                // its target's destination.
                if (TroopUnking == null || TroopUnking == t || TroopUnking.EscortTarget == t) {
                    continue;
                }

                // When GetAllGroupsInTeam returns null, only troops of the exact same GroupID
                // count as same-team.
                if ((null == setGroupIdInSameTeam && t.GroupID == TroopUnking.GroupID)
                    || (null != setGroupIdInSameTeam && setGroupIdInSameTeam.Contains(TroopUnking.GroupID))) {
                    var range = TroopUnking.Destination - newDestination;

                    if (range.sqrMagnitude <= 0.5f * 0.5f) {
                        return false;
                    }
                }
            }

            // Misc objects block on distance alone, whatever their team.
            foreach (var baseUnit in TroopUnitMgr.shared.HashMiscObject) {
                var range = baseUnit.transform.position - newDestination;
                if (range.sqrMagnitude <= 0.5f * 0.5f) {
                    return false;
                }
            }
            foreach (var troopUnitBuilding in TroopUnitMgr.shared.Buildings) {
                var range = troopUnitBuilding.transform.position - newDestination;
                // Buildings block only when BuildingPositionWalkable is false, so a walkable
                // building position stays usable.
                if (range.sqrMagnitude <= 0.5f * 0.5f && !troopUnitBuilding.BuildingPositionWalkable ) {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 设置目标点位，并检测是否会有重叠问题
        /// 如果有重叠的话，会设置目标位置到一个不重叠的位置
        /// </summary>
        /// <param name="troop"></param>
        /// <param name="destination"></param>
        public Vector3 SetDestinationAndAvoidTroopOverlap(Troop troop, Vector3 destination, bool instant_calpath = false, bool checkCarrier = true, bool checkTent = true) {

            // #检查点位合法性
            if (troop == null) {
                // Each guard here returns the destination unchanged without issuing a move: a null
                // troop, no units, a disabled troop, a missing or disabled agent, a troop in a
                // tent, or one that is evacuating.
                return destination;
            }
            if (troop.Units.Count == 0) {
                return destination;
            }
            if (troop.enabled == false) {
                return destination;
            }
            if (troop.Agent == null || troop.Agent.enabled == false) {
                return destination;
            }
            if (troop._inTent != null) {
                return destination;
            }
            if(troop._evacuatingRoutine != null) {
                return destination;
            }

            // A live captain that is possessed keeps the troop out of group movement, so no move
            // order is issued.
            if(null != troop.CaptainUnit && troop.CaptainUnit.IsUnitAlive && troop.CaptainUnit.IsPossess )
            {
                // 如果已经有玩家附着上去..就不再允许视为搭队伍移动..
                return destination;
            }

            // 搭乘飞船之类的
            if (checkCarrier && troop.CaptainUnit != null && 
                troop.CaptainUnit.IsUnitAlive && troop.CaptainUnit.TroopUnitMovementType == TroopUnit.TroopUnitMovementTypeEnum.FOOTMAN 
                && !troop.ContainsProperty( "CAN.NOT.ENTER.CARRIER" ) 
                && !(troop.CaptainUnit is TroopUnitCarrierPlatform) 
                && IsLocalTroop(troop)) {

                // Boarding is tried only for a local troop whose live captain is a footman and is
                // not itself a carrier, and whose troop lacks "CAN.NOT.ENTER.CARRIER".
                TroopUnitCarrierPlatform carrier;
                // The carrier under the destination must share the troop's GroupID and belong to
                // another troop. Boarding replaces the move, so SetDestination is never called on
                // this path.
                if (Share<TroopUnitCarrierPlatformMgr>.shared.IsPointerOverCarrier(troop, destination, out carrier)
                   && null != carrier
                   && carrier.GroupID == troop.GroupID
                   && carrier.ParentTroop != troop
                   ) {
                    carrier.AddPassenger(troop);
                    return destination;
                }
            }

            // Entering a building needs a local troop that escorts nothing, has no Operator, lacks
            // "CAN.NOT.ENTER.BUILDING", and has an available building under the destination.
            IBuildingFunction provider = null;
            // 帐篷指定
            if ( checkTent && IsLocalTroop(troop) && troop.EscortTarget == null && troop.Operator == null 
                && !troop.ContainsProperty( "CAN.NOT.ENTER.BUILDING" ) 
                && TroopUnitBuildingFunctionMgr.shared.IsPointerOverAvailableBuilding(destination, out provider) && provider != null) {

                // Ownership is handed over only within the same team. The troop is still sent to
                // the raw destination below even when the teams differ.
                if( TroopTeamMgr.GetTeamByGroupID( provider.GroupID ) == TroopTeamMgr.GetTeamByGroupID( troop.GroupID ) ) {
                    provider.Owner = troop;

                }

                // The building path skips the overlap checks and moves to the exact destination.
                return troop.SetDestination(destination, instant_calpath: instant_calpath);
            }

            // #需要检查点位的情况
            HashSet<int> setGroupIdInSameTeam = TroopTeamMgr.GetAllGroupsInTeam(TroopTeamMgr.GetTeamByGroupID(troop.GroupID));

            // Compares against every same-team destination within 1 m, a wider radius than
            // IsPosValid's 0.5 m. A higher-priority troop pushes the other troop and keeps
            // looping; a lower-priority troop moves itself and returns at once.
            foreach (var troopOthers in AllTroops) {
                if ((null == setGroupIdInSameTeam && troopOthers.GroupID == troop.GroupID)
                    || (null != setGroupIdInSameTeam && setGroupIdInSameTeam.Contains(troopOthers.GroupID))) { 

                    // Self and own escorts are skipped, so escorts can keep the escorted troop's
                    // destination.
                    if ( troopOthers == troop || troopOthers.EscortTarget == troop  ) {    // 2020年6月14日 开放重合点位
                        continue;
                    }

                    // 检查新的目标点是否在其他部队的指定范围1m内
                    var range = troopOthers.Destination - destination;
                    // For example, another troop's destination 0.8 m away gives 0.64 ≤ 1, which is
                    // a clash.
                    if (range.sqrMagnitude <= 1f * 1f) {
                        if (troop.HasHigherDestinationPriorityThan(troopOthers)) {
                            // For a moving troop, the troop command's CommandParamW and every
                            // unit's UnitCommandParamW are rewritten along with the destination,
                            // so the stored command parameters stay in line with it.
                            if(troopOthers.IsTroopMoving ) {
                                var otherNewDestinationSuggest = SuggestDestination(troopOthers,troopOthers.Destination);
                                troopOthers.TroopCommand.CommandParamW = otherNewDestinationSuggest;
                                foreach (var troopUnit in troopOthers.Units) {
                                    troopUnit.UnitCommandParamW = otherNewDestinationSuggest;
                                }
                                troopOthers.SetDestination( otherNewDestinationSuggest, instant_calpath: instant_calpath);
                            }
                            else {
                                // An idle troop only gets a new destination, searched from its own
                                // current destination.
                                troopOthers.SetDestination(SuggestDestination(troopOthers, troopOthers.Destination), instant_calpath: instant_calpath);
                            }
                        }
                        else {
                            // The lower-priority troop gives way: it searches near its requested
                            // point and returns immediately, without checking the remaining
                            // troops.
                            var newDestination = troop.SetDestination(SuggestDestination(troop, destination), instant_calpath: instant_calpath);
                            return newDestination;
                        }
                    }
                }
            }

            // Runs even when no clash was found, with alternatives off, so the requested point
            // itself must still pass IsPosValid. The value returned is whatever SetDestination
            // returns.
            var newDestinationSuggestion = SuggestDestination(troop, destination, false);
            var validNewDestination = troop.SetDestination(newDestinationSuggestion, instant_calpath: instant_calpath);
            return validNewDestination;
        }


        /// <summary>
        /// One NavMeshPath reused by every CalculatePath call in both SuggestDestination overloads,
        /// so no path object is allocated per candidate.
        /// </summary>
        private static NavMeshPath _path = new NavMeshPath();
        /// <summary>
        /// Breadth-first search over grid cells near destination. It looks for a cell at least 0.5
        /// m from every entry in listExistingPos, at least 1 m from buildings and misc objects, and
        /// fully reachable on the agent's NavMesh from destination. If no cell qualifies, it
        /// returns the normalized destination.
        /// </summary>
        public static Vector3 SuggestDestination(NavMeshAgent a, Vector3 destination, List<Vector3> listExistingPos) {
            NavMeshQueryFilter filter = new NavMeshQueryFilter();
            filter.agentTypeID = a.agentTypeID;
            filter.areaMask = a.areaMask;

            var newDestination = GameUtility.NormalizePositionV3(destination);

            // Grid indices already tested. A repeat visit returns false, so each cell is queued at
            // most once. Cells rejected for blockers are not cached and are tested again whenever
            // they come up.
            HashSet<Vector3Int> cache = new HashSet<Vector3Int>();
            var suggestionQueue = new Queue<Vector3>();
            Func<Vector3, bool> IsPosConnect = posEnd => {
                foreach (var troopUnitBuilding in TroopUnitMgr.shared.Buildings) {
                    var range = troopUnitBuilding.transform.position - posEnd;
                    if (range.sqrMagnitude <= 1f * 1f) {
                        return false;
                    }
                }

                foreach (var baseUnit in TroopUnitMgr.shared.HashMiscObject) {
                    if (baseUnit != null) {
                        var range = baseUnit.transform.position - posEnd;
                        if (range.sqrMagnitude <= 1f * 1f) {
                            return false;
                        }
                    }
                }

                // 内存里试试有没有算过连接..
                Vector3Int posIndex = GameUtility.Position2GridIndexV3(posEnd);
                if (cache.Contains(posIndex)) {
                    return false;
                }
                cache.Add(posIndex);

                // 计算能不能到达
                Vector3 finalPos = GameUtility.GridIndex2PositionV3(GameUtility.Position2GridIndexV3(posEnd));
                // The path is measured from the original destination to the cell centre, and only
                // PathComplete counts. A partial path rejects the cell.
                bool reachable = NavMesh.CalculatePath(destination, finalPos, filter, _path) && _path.status == NavMeshPathStatus.PathComplete;
                return reachable;
            };

            Action<Vector3Int> EnqueueGridIndex = posIndex => {
                Vector3 newFinalPos = GameUtility.GridIndex2PositionV3(posIndex);
                if (IsPosConnect(newFinalPos)) {
                    suggestionQueue.Enqueue(newFinalPos);
                }
            };
            // If the cell has an entry in DictAlternativePos, its mapped cell is queued before the
            // cell itself.
            Action<Vector3> EnqueueGridIndexSet = (pos) =>
            {
                Vector3Int posIndex = GameUtility.Position2GridIndexV3(pos);
                if (Singleton<MapGridMgr>.shared.DictAlternativePos.ContainsKey(posIndex))
                {
                    EnqueueGridIndex(Singleton<MapGridMgr>.shared.DictAlternativePos[posIndex]);
                }
                EnqueueGridIndex(posIndex);
            };

            // When the destination cell has an alternative, the search starts from the four x/z
            // neighbours of that alternative, not from the alternative itself. Otherwise it starts
            // from the normalized destination, which is queued without any reachability check.
            Vector3Int newPosIndex_0 = GameUtility.Position2GridIndexV3(destination);
            if (Singleton<MapGridMgr>.shared.DictAlternativePos.ContainsKey(newPosIndex_0)) {

                newPosIndex_0 = Singleton<MapGridMgr>.shared.DictAlternativePos[newPosIndex_0];

                EnqueueGridIndex(newPosIndex_0 + Vector3Int.left);
                EnqueueGridIndex(newPosIndex_0 + Vector3Int.right);
                EnqueueGridIndex(newPosIndex_0 + new Vector3Int(0, 0, 1));
                EnqueueGridIndex(newPosIndex_0 + new Vector3Int(0, 0, -1));

            } else {
                suggestionQueue.Enqueue( GameUtility.NormalizePositionV3( destination ) );
            }

            // The counter drops before each dequeue and the loop breaks at 0. Starting from 100,
            // at most 99 positions are examined.
            int loopLimit = 100;

            while (suggestionQueue.Count > 0) {
                loopLimit--;
                if (loopLimit <= 0) {
                    break;
                }

                Vector3 pos = suggestionQueue.Dequeue();
                bool isThisPosFine = true;
                // The first stored position within 0.5 m disqualifies the candidate.
                foreach (var existingPos in listExistingPos) {
                    if ((pos - existingPos).sqrMagnitude <= 0.5f * 0.5f) {
                        isThisPosFine = false;
                        break;
                    }
                }
                // A fine candidate ends the search. Otherwise its four neighbours, one GridSize
                // step away in x and z, are queued, so the search grows outward ring by ring.
                if (isThisPosFine) {
                    newDestination = pos;
                    break;
                } else {
                    // 去 x+ x- z+ z-

                    EnqueueGridIndexSet(pos + Vector3.right * GameUtility.GridSize.x);
                    EnqueueGridIndexSet(pos + Vector3.left * GameUtility.GridSize.x);
                    EnqueueGridIndexSet(pos + Vector3.forward * GameUtility.GridSize.z);
                    EnqueueGridIndexSet(pos + Vector3.back * GameUtility.GridSize.z);
                }
            }

            return newDestination;
        }

        /// <summary>
        /// 建议新的可行的部队站位置
        /// 原理是检查4个方向一圈的点位是否满足条件
        /// 不满足条件就继续向外一个风向的一圈继续判断是否满足
        /// </summary>
        /// <param name="t"></param>
        /// <param name="destination"></param>
        /// <returns></returns>
        public Vector3 SuggestDestination(Troop t, Vector3 destination, bool useAlternativePos = true )
        {
            // Agent type comes from the troop's agent. The area mask comes from the first unit's
            // agent when one exists, so the search respects where the units can walk.
            NavMeshQueryFilter filter = new NavMeshQueryFilter();
            filter.agentTypeID = t.Agent.agentTypeID;
            if (t.Units.Count > 0 && t.Units[0] != null && t.Units[0].Agent != null ) {
                filter.areaMask = t.Units[0].Agent.areaMask;
            } else {
                filter.areaMask = t.Agent.areaMask;
            }

            // Returned unchanged if the search finds nothing.
            Vector3 newDestination = GameUtility.NormalizePositionV3(destination);

            HashSet<Vector3Int> cache = new HashSet<Vector3Int>();
            var queue = new Queue<Vector3>();
            // Only the destination's mapped alternative cell is queued here. It is searched only
            // after the main queue runs dry.
            var alternativeQueue = new Queue<Vector3>();
            // Same blocker, cache and reachability test as the static overload. The cache is
            // shared by both queues, so a cell reached from either queue is tested once.
            Func<Vector3, bool> IsPosConnect = posEnd => {
                foreach( var troopUnitBuilding in TroopUnitMgr.shared.Buildings ) {
                    var range = troopUnitBuilding.transform.position - posEnd;
                    if( range.sqrMagnitude <= 1f * 1f ) {
                        return false;
                    }
                }

                foreach( var baseUnit in TroopUnitMgr.shared.HashMiscObject ) {
                    if( baseUnit != null ) {
                        var range = baseUnit.transform.position - posEnd;
                        if( range.sqrMagnitude <= 1f * 1f ) {
                            return false;
                        }
                    }
                }

                // 内存里试试有没有算过连接..
                Vector3Int posIndex = GameUtility.Position2GridIndexV3(posEnd);
                if (cache.Contains(posIndex)) {
                    return false;
                }
                cache.Add(posIndex);

                // 计算能不能到达
                Vector3 finalPos = GameUtility.GridIndex2PositionV3(GameUtility.Position2GridIndexV3(posEnd));
                bool reachable = NavMesh.CalculatePath(destination, finalPos, filter, _path) && _path.status == NavMeshPathStatus.PathComplete;

                return reachable;

            };
            Action<Queue<Vector3>, Vector3Int> EnqueueGridIndex = (target_queue, posIndex) => {
                Vector3 newFinalPos = GameUtility.GridIndex2PositionV3(posIndex);
                if (IsPosConnect(newFinalPos)) {
                    target_queue.Enqueue(newFinalPos);
                }
            };
            Action<Queue<Vector3>, Queue<Vector3>, Vector3> EnqueueGridIndexSet = (target_queue, alternative_queue, pos )
                => {
                    var posIndex = GameUtility.Position2GridIndexV3( pos );

                    if (Singleton<MapGridMgr>.shared.DictAlternativePos.ContainsKey(posIndex)) {
                        EnqueueGridIndex(target_queue, Singleton<MapGridMgr>.shared.DictAlternativePos[posIndex]);
                    }
                    EnqueueGridIndex( target_queue, posIndex );
                };

            Vector3Int newPosIndex = GameUtility.Position2GridIndexV3(destination);
            // With alternatives on and a mapping, the destination cell goes into the main queue
            // and its mapped cell into alternativeQueue, and both must pass IsPosConnect first. If
            // the destination cell fails, the loop goes straight to the alternative.
            if (Singleton<MapGridMgr>.shared.DictAlternativePos.ContainsKey(newPosIndex) && useAlternativePos) {

                EnqueueGridIndex( queue, newPosIndex );
                Vector3Int newPosIndexAlternative = Singleton<MapGridMgr>.shared.DictAlternativePos[newPosIndex];
                EnqueueGridIndex( alternativeQueue, newPosIndexAlternative );

            } else {
                // Without a mapping, the normalized destination is queued unchecked and tested
                // only by IsPosValid.
                queue.Enqueue(GameUtility.NormalizePositionV3(destination));
            }

            // Only main-queue dequeues use up the budget; swapping in the alternative queue does
            // not.
            int loopLimit = 100;

            while (queue.Count > 0 || alternativeQueue.Count > 0)
            {
                if (queue.Count > 0)
                {
                    loopLimit--;
                    if (loopLimit <= 0)
                    {
                        break;
                    }

                    Vector3 pos = queue.Dequeue();
                    // Validity here is IsPosValid's 0.5 m same-team, misc-object and building
                    // test, not a caller-supplied list.
                    if (IsPosValid(t, pos))
                    {
                        newDestination = pos;
                        break;
                    }
                    else
                    {
                        // 去 x+ x- z+ z-
                        EnqueueGridIndexSet(queue, alternativeQueue, pos + Vector3.right * GameUtility.GridSize.x);
                        EnqueueGridIndexSet(queue, alternativeQueue, pos + Vector3.left * GameUtility.GridSize.x);
                        EnqueueGridIndexSet(queue, alternativeQueue, pos + Vector3.forward * GameUtility.GridSize.z);
                        EnqueueGridIndexSet(queue, alternativeQueue, pos + Vector3.back * GameUtility.GridSize.z);
                    }
                }
                else
                {
                    // The pending alternatives are copied into a new main queue and then cleared,
                    // so each alternative batch runs once.
                    queue = new Queue<Vector3>(alternativeQueue);
                    alternativeQueue.Clear();
                }
            }

            return newDestination;
        }

        /// <summary>
        /// 注册troop到管理器中
        /// </summary>
        /// <param name="t"></param>
        public void Register(Troop t)
        {
            // Goes through the purging getter. There is no duplicate check, so registering twice
            // stores the troop twice, and UnRegister's List.Remove drops only the first copy.
            AllTroops.Add(t);
        }

        public void RegisterEvacuated(Troop t) {
            // Same as Register but for the evacuated list, with no duplicate check either.
            AllTroopsEvacuated.Add(t);
        }

        /// <summary>
        /// 释放忘了troop
        /// </summary>
        /// <param name="t"></param>
        public void UnRegister(Troop t) {
            // Removes only the first matching entry and quietly does nothing when the troop is
            // absent.
            AllTroops.Remove(t);
        }
        public void UnRegisterEvacuated(Troop t) {
            AllTroopsEvacuated.Remove(t);
        }

        /// <summary>
        /// 获取玩家自己的队伍组
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public List<Troop> TroopsOfGroup(int groupID)
        {
            // Returns every registered troop whose GroupID equals groupID exactly, for any player,
            // and not the troops of its whole team.
            var result = new List<Troop>();
            foreach (var troop in AllTroops)
            {
                if (troop.GroupID == groupID)
                {
                    result.Add(troop);
                }
            }
            return result;
        }
        
        /// <summary>
        /// 获取最近的troop单位
        /// </summary>
        /// <param name="selfTroop"></param>
        /// <param name="maxDistance"></param>
        /// <param name="alliesInclude"></param>
        /// <returns></returns>
        public Troop NearestTroop(Troop selfTroop, float maxDistance, bool alliesInclude)
        {
            // Unity's bool conversion returns null for a null or destroyed selfTroop.
            if(!selfTroop)
            {
                return null;
            }
            Troop result = null;

            // Distance is between transform positions. maxDistance is inclusive, and on a tie the
            // first troop found wins. For example, troops at 3 m and 5 m with max 4 return the 3 m
            // troop; with max 2 the result is null.
            float minD = Mathf.Infinity;
            foreach (var troop in AllTroops)
            {
                if(selfTroop == troop)
                {
                    continue;
                }
                // With alliesInclude false, only the same GroupID is excluded, so other groups on
                // the same team can still be returned.
                if (alliesInclude == false && selfTroop.GroupID == troop.GroupID)
                {
                    continue;
                }
                var d = (troop.transform.position - selfTroop.transform.position).magnitude;
                if ( d > maxDistance)
                {
                    continue;
                }
                if (d < minD)
                {
                    minD = d;
                    result = troop;
                }
            }
            return result;
        }

        /// <summary>
        /// Created on first access. Clear nulls it, so the next read builds a new Army.
        /// </summary>
        LORVIRA.Mobile.Army army;
        public LORVIRA.Mobile.Army Army
        {
            get
            {
                if(army == null)
                {
                    army = new LORVIRA.Mobile.Army();
                }
                return army;
            }
            
        }
    
        //字段说明
        //AllPlayerTroops玩家所有的
        //TroopNeedOperatorUderCursor玩家需要指挥的队伍当前鼠标下面
        //AllTroops整个游戏所有的
        //AllTroopsEvacuated整个游戏残存的
        public readonly List<TroopOperator> AllTroopNeedOperator = new List<TroopOperator>();
    }

    /// <summary>
    /// 用来保存的队伍数据
    /// </summary>
    [Serializable]
    [IncludeInSettings(true)]
    public class TroopSaveData
    {
        /// <summary>
        /// Fields without [NonSerialized] make up the saved record. The fields marked
        /// [NonSerialized] further down are skipped by serializers that honour that attribute.
        /// </summary>
        public int GroupID;
        public int MaxUnitCount;
        public int TotalExp;
        public int SkillPoint;
        public bool HasHero;
        public List<AbilitySaveData> ListAbilities;
        public HeroSaveData TheHeroSaveData;
        public TroopUnitSaveData HeroData;
        public List<TroopUnitSaveData> ListUnitData;
        public string TroopName;
        public string TroopGroupName;
        public Vector2Int RowCol;
        public Vector2 UnitGap;
        public TroopSpawnDataItem SpawnData;
        public PortraitData CustomizedPortrait;

        // 这说明这个Data里是不是有Upgrade, Null的话, 必须从外面转入, 要不然下次显示会出错...
        // 为什么要这样
        // 因为我们不知道Troop 是不是知道Player Level, PlayerLevel在外面...
        // 如果直接传入的话..Troop每次还得去知道...很烦..
        // 而且也不知道什么时候会Reorganize...
        [NonSerialized] public TroopUpgradeData UpgradeData;

        // 下面是为实现回复默认值
        // 隐式认为当前队伍信息在..
        // 因为之前有一些没有声明隐式关系的..有就有了...
        [NonSerialized] public bool HasUnitStat = true;
        /// <summary>
        /// When built with its initializers, the object starts with the three Has flags true and
        /// this count at -1.
        /// </summary>
        [NonSerialized] public int OverrideUnitCount = -1;
        [NonSerialized] public bool HasAbility = true;
        [NonSerialized] public bool HasExpSP = true;

        /// <summary>
        /// No initializer, so it stays null until some caller assigns a dictionary.
        /// </summary>
        [NonSerialized]  public Dictionary<string,object> DictProperties;
    }
}
