/*
 * Troop is the MonoBehaviour that leads a squad of TroopUnit objects: its own NavMeshAgent marks
 * the leader's path, and each move order becomes one formation slot per unit, found by adding the
 * unit's offset to the destination and sampling the navmesh. Orders enter through ExecuteCommand,
 * SetDestination or ExecuteCommandToPostion; UpdateTroopFormation fills PositionOffsetInTroop
 * first, and OnUnitReachDestination later swaps slots between units whose routes would cross.
 * Units[0] is treated as the captain throughout, and several members prune or reorder Units to
 * keep it so. Troop state lives in a string-keyed property bag, an experience total that drives
 * level and skill points, and a stack of ability lists, and the Pun* methods mirror changes to
 * other clients through PunRPC handlers. Coroutines run ammo supply, reloading and locked-target
 * pursuit, and OnPhotonInstantiate rebuilds the TroopData on remote clients from the instantiation
 * bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Mivador.CommonInterface;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;
using Debug = UnityEngine.Debug;

namespace Mivador.Unit
{
    /// <summary>
    /// Each unit moves with its own NavMeshAgent; the troop's agent only gives the leader point
    /// that unit slots are derived from. The troop is also the selectable object and the receiver
    /// of Photon instantiation data.
    /// </summary>
    public class Troop : MonoBehaviour, ISelectable, IPunInstantiateMagicCallback
    {
        public const string SpecialStatus_LockBuildingUnit = "SpecialStatus_LockBuildingUnit";
        public const string CAN_NOT_ENTER_BUILDING = "CAN.NOT.ENTER.BUILDING";
        public const string CAN_NOT_ENTER_CARRIER = "CAN.NOT.ENTER.CARRIER";
        [HideInInspector]
        public Building.BuildingAttacher DesiredAttacher;
        [HideInInspector]
        public TroopUnitBuilding DesiredBuilding;
        [NonSerialized, HideInInspector]
        public bool IsConstructing = false;
        public TroopOperator DesiredOprator { get; set; } = null;
        [HideInInspector]
        public KeyCode Hotkey = KeyCode.None;
        /// <summary>
        /// Only CurrentListAbility is searched, so while a pushed ability list is active, a ladder
        /// ability in the base list is not seen. The result is true only when such an ability
        /// exists and its Ladder is set; both tests use the types' own conversion to bool, not a
        /// plain null check.
        /// </summary>
        public bool IsCarryingLadder
        {
            get
            {
                var ability = CurrentListAbility
                    .Where(m => m is TroopAbilityDiscardLadder)
                    .Cast<TroopAbilityDiscardLadder>()
                    .FirstOrDefault();
                return ability && ability.Ladder;
            }
        }
        [SerializeField]
        string TroopFriendlyGroupName;
        [SerializeField]
        string TroopFriendlyName;

        [Header("Troop负责探测大范围内的敌人，小队成员仅探测极小范围内的敌人")]
        public bool TroopDetectEnemies = false;
        [HideInInspector]
        public bool TroopFacePositionValid = false;
        [HideInInspector]
        public Vector3 TroopFacePosition = Vector3.zero;
        [HideInInspector]
        public Transform TroopFaceTarget = null;
        /// <summary>
        /// When true, Start initialises the troop itself after one frame; when false, Start does
        /// not call Init.
        /// </summary>
        public bool PrePlacement = false;
        /// <summary>
        /// Survival and Evacuated decide in DestroyTroop whether the troop object is destroyed or
        /// only deactivated.
        /// </summary>
        public bool Survival = true;
        public bool Evacuated = false;
        [HideInInspector]
        public TroopOperator TroopOperator;
        [HideInInspector]
        public float MinHpPercent;
        [HideInInspector]
        public TroopFormation TheTroopFormation;

        public bool CanMoveToPossessUnitPosition
        {
            get
            {
                // hold状态不能移动手动跟随
                if (HoldRadius > 0f)
                    return false;

                // 需要保护的troop不能移动手动跟随
                if (LockTargetUnits != null && LockTargetUnits.Count > 0)
                    return false;

                // 移动状态不能移动手动跟随
                if (!IsCommandFinished && TroopCommand.Command == TroopCommandEnum.MOVE)
                    return false;

                // Any exception thrown by the parent or siege-tower checks below is swallowed, and
                // the property then falls through to true.
                try
                {
                    // 正在运输的兵不能移动手动跟随
                    if (this.transform.parent != null)
                        return false;

                    // 攻城塔不能移动手动跟随
                    if (Units.Count > 0 && Units[0] != null)
                    {
                        var cmp = Units[0].GetComponent<TroopUnitSiegeTowerForAbility>();
                        if (null != cmp)
                            return false;
                    }
                }
                catch { }

                return true;
            }
        }

        public string TroopReadableGroupName
        {
            get
            {
                return TroopFriendlyGroupName;
            }

            set
            {
                TroopFriendlyGroupName = value;
                // The value is stored first. Only the client in charge of the view broadcasts it,
                // and only in multiplayer with a PhotonView. The receiving handler writes the
                // backing field directly, so the change does not bounce back.
                if (InChargeOfThisView && Singleton<SWSNetworkManager>.shared.IsMultiPlayers && null != m_view)
                {
                    m_view.RPC("Internal_RPCOthersUpdateTroopReadableGroupName", RpcTarget.Others, value);
                }
            }
        }

        public string TroopReadableName
        {
            get
            {
                return TroopFriendlyName;
            }

            set
            {
                TroopFriendlyName = value;
                // Same pattern as the group name: write locally, then broadcast one way from the
                // owning client to Others.
                if (InChargeOfThisView && Singleton<SWSNetworkManager>.shared.IsMultiPlayers && null != m_view)
                {
                    m_view.RPC("Internal_RPCOthersUpdateTroopReadableName", RpcTarget.Others, value);
                }
            }
        }

        /// <summary>
        /// True as soon as a TroopOperator reference exists, even when no operator troop is
        /// attached to it yet; HasOperators below requires an actual operator.
        /// </summary>
        public bool CanOperate
        {
            get
            {
                return null != this.TroopOperator;
            }
        }

        public bool HasOperators
        {
            get
            {
                return null != this.TroopOperator && this.TroopOperator.HasOperators;
            }
        }

        /// <summary>
        /// Null unless HasOperators is true, so callers can read it without checking the operator
        /// component themselves.
        /// </summary>
        public Troop Operator
        {
            get
            {
                if (!HasOperators)
                    return null;
                return this.TroopOperator.Operator;
            }
        }

        public int Casualty { get; set; } = 0;

        [HideInInspector]
        public AIMgr AIMgr { get; private set; }
        [HideInInspector]
        public TroopRadar Radar { get; protected set; }

        /// <summary>
        /// Derived from TroopUnitKey on every read, so it changes when the captain changes.
        /// </summary>
        public HeroKeys.HeroType TroopUnitType
        {
            get
            {
                return HeroKeys.GetTypeByKey(TroopUnitKey);
            }
        }

        public string TroopUnitKeyFromTroopData { get; set; }
        public string TroopUnitKey
        {
            get
            {
                // A troop in a tent may have no units, so the key saved from troop data wins
                // there. Outside a tent the captain's key is used, and without a captain the key
                // for HeroType.Undefine is returned.
                if (null != _inTent && !string.IsNullOrEmpty(TroopUnitKeyFromTroopData))
                    return TroopUnitKeyFromTroopData;

                if (null == CaptainUnit)
                    return HeroKeys.GetKeyByType(HeroKeys.HeroType.Undefine);

                return CaptainUnit.TroopUnitKey;
            }
        }

        /// <summary>
        /// Editor aid: draws a red line from the troop to its leader agent's destination whenever
        /// gizmos are drawn.
        /// </summary>
        public void OnDrawGizmos()
        {
            if (null != Agent)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawLine(transform.position, Agent.destination);
            }
        }

        public bool IsLocalTroop
        {
            get
            {
                return Singleton<TroopMgr>.shared.IsLocalTroop(this);
            }
        }

        /// <summary>
        /// Cursor data comes from the first unit only. When there is no unit, or no entry for this
        /// cursor type, the default cursor is restored instead.
        /// </summary>
        public void SetCursor(CursorDataTypeEnum cursor)
        {
            if (Units.Count > 0 && null != Units[0])
            {
                var cursorData = Units[0].GetCursor(cursor);
                if (null != cursorData)
                {
                    GameUtility.SetCursor(cursorData.Cursor, cursorData.Hotspot);
                    return;
                }
            }
            GameUtility.ResetToDefaultCursor();
        }

        /// <summary>
        /// Subclasses may return false; GetSaveData then produces nothing for them.
        /// </summary>
        public virtual bool IsRealTroop => true;

        public bool _TroopEnabled = true;
        public virtual bool TroopEnabled
        {
            // Reads true only when both the flag and the component itself are enabled.
            get => _TroopEnabled && this.enabled;
            set
            {
                this._TroopEnabled = value;

                // The setter switches the leader agent and its off-mesh-link traversal together;
                // CoReload uses this to freeze the leader while a unit reloads.
                var agent = GetComponent<NavMeshAgent>();
                agent.enabled = value;
                agent.autoTraverseOffMeshLink = value;

                // On re-enable the agent is warped to where the transform is now, so the leader
                // restarts from the troop's current position.
                if (value)
                {
                    GetComponent<NavMeshAgent>().Warp(this.transform.position);
                }
            }
        }

        /// <summary>
        /// Index 0 is the captain for nearly every method here. Slots may be null while the troop
        /// is still spawning, and entries are swapped by UpdateTroopFormation and
        /// OnUnitReachDestination to keep captaincy and offsets matched.
        /// </summary>
        public List<TroopUnit> Units = new List<TroopUnit>();

        // 重生的兵
        public List<TroopUnit> UnitsSpawn = new List<TroopUnit>();

        // 到终点的兵
        List<TroopUnit> UnitsReachDestination = new List<TroopUnit>();
        // 行军到终点的兵
        List<TroopUnit> UnitsMarch = new List<TroopUnit>();

        /// <summary>
        /// Resolution order: first unit; then, in possess mode, the controller's possessed unit;
        /// then the operator captain of an escort target that has operators. Null when none of
        /// these applies.
        /// </summary>
        public TroopUnit CaptainUnit
        {
            get
            {
                if (Units.Count > 0)
                    return Units[0];
                // possess mode
                if (HasPossessUnit)
                {
                    if (null != CurrentBaseT<LORVIRA.PossessController>.current)
                        return CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit;
                }
                else if (null != EscortTarget && EscortTarget.HasOperators)
                {
                    return EscortTarget.TroopOperator.OperatorCaptainUnit;
                }
                return null;
            }
        }

        /// <summary>
        /// In possess mode only a possessed hero counts, even when Units[0] is a hero; otherwise
        /// the captain is returned if it is a hero.
        /// </summary>
        public TroopUnit HeroUnit
        {
            get
            {
                if (HasPossessUnit)  // possess mode
                {
                    if (CurrentBaseT<LORVIRA.PossessController>.current != null
                        && CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit != null
                        && CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit.IsHero)
                        return CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit;
                    return null;
                }
                else if (CaptainUnit != null && CaptainUnit.IsHero)
                    return CaptainUnit;
                return null;
            }
        }

        /// <summary>
        /// Counts live, non-null, non-hero units. Example: a hero plus eight soldiers, two of them
        /// dead, gives 6.
        /// </summary>
        public int UnitCountExceptHero
        {
            get
            {
                int count = 0;
                Units.ForEach(e =>
                {
                    if (null != e && e.IsUnitAlive && !e.IsHero)
                        count++;
                });
                return count;
            }
        }


        public GameObject FlagMan { get; set; }

        public GameObject _Captain;
        /// <summary>
        /// The cached captain is returned while it exists; a destroyed GameObject compares equal to
        /// null here, which forces the captain to be resolved again.
        /// </summary>
        public GameObject Captain
        {
            get
            {
                if (null != _Captain)
                    return _Captain;

                // Resolution removes dead or null units from the front of Units until a live one
                // is found, so reading Captain can shrink the list. With no live unit the cache
                // stays null and the list ends up empty.
                while (Units.Count > 0)
                {
                    if (null != Units[0] && Units[0].IsUnitAlive)
                    {
                        _Captain = Units[0].gameObject;
                        break;
                    }
                    Units.RemoveAt(0);
                }

                return _Captain;
            }

            set
            {
                _Captain = value;

                // Setting a captain warps the leader agent to the captain's position, but only
                // when that captain has an enabled agent, so troop and captain start their paths
                // from the same point.
                if (null != _Captain)
                {
                    NavMeshAgent _cp_agent = _Captain.GetComponent<NavMeshAgent>();
                    if (null != _cp_agent && _cp_agent.enabled)
                    {
                        _agent.Warp(_cp_agent.transform.position);
                    }
                }
            }
        }

        [NonSerialized]
        public Troop EscortTarget = null;        // Troop有operator或有heroUnit时，可作为EscortTarget
        [HideInInspector]
        public TroopUnitCarrierPlatform CarrierPlatform;

        /// <summary>
        /// Update calls this whenever GroupID changes, so IsPlayerTroop follows group reassignment.
        /// </summary>
        public void CheckPlayerTroop()
        {
            IsPlayerTroop = TroopUnitUtility.IsPlayerGroup(GroupID, true);
        }

        public Vector2 UnitsGap = new Vector2(0.4f, 0.4f);
        /// <summary>
        /// Without Data, or with AutoUpdateUnitGap off, the raw gap is returned. Otherwise each
        /// axis is scaled by the larger of the hero and unit scaler. Example: gap (0.4, 0.4), hero
        /// scaler x 1.5 and z 1.2, unit scaler 1.0 on both axes, gives (0.6, 0.48).
        /// </summary>
        public Vector2 UnitsGapScaled
        {
            get
            {
                if (null == Data || !Data.AutoUpdateUnitGap)
                    return UnitsGap;
                else
                    return Vector2.Scale(UnitsGap, new Vector2(Mathf.Max(Data.HeroScaler.x, Data.UnitScaler.x), Mathf.Max(Data.HeroScaler.z, Data.UnitScaler.z)));
            }
        }

        public Vector2 TroopUnitPositionRandomRange = Vector2.zero;
        /// <summary>
        /// UpdateTroopFormation overwrites RowCol from grid info; RowColOrg, captured in Awake,
        /// lets ReCreate put the original shape back.
        /// </summary>
        public Vector2Int RowCol = new Vector2Int(3, 3);
        [HideInInspector]
        public Vector2Int RowColOrg = new Vector2Int(3, 3);

        /// <summary>
        /// ListAbility holds what is active now. _ListAbilityOrg collects the abilities added
        /// through AddAbility, and RestoreAbility rebuilds ListAbility from it. _ListOfListAbility
        /// is a stack of replacement lists: while it is non-empty, CurrentListAbility returns its
        /// top list instead of ListAbility.
        /// </summary>
        [Header("军队以及英雄能力列表")]
        public List<ITroopAbility> ListAbility = new List<ITroopAbility>();
        protected List<ITroopAbility> _ListAbilityOrg = new List<ITroopAbility>();   // 编辑器生成的原始能力
        public List<ITroopAbility> ListAbilityOrg
        {
            get { return _ListAbilityOrg; }
        }
        protected List<List<ITroopAbility>> _ListOfListAbility = new List<List<ITroopAbility>>();

        [Header("指定测试数据")]
        public TroopData Data;

        [HideInInspector]
        public TroopUnit NearestTarget = null;
        [HideInInspector]
        public TroopUnit NearestTargetRegardlessRadarRange = null;
        public List<TroopUnit> ListNearestTarget = new List<TroopUnit>();

        public int GroupID = 0;

        [HideInInspector]
        public bool HasPossessUnit = false;

        /// <summary>
        /// Free-form troop state keyed by string. Values are boxed objects, so readers must ask for
        /// the exact stored type; the AddProperty overload without a value stores an empty string
        /// as a plain flag.
        /// </summary>
        protected Dictionary<string, object> _properties = new Dictionary<string, object>();
        public void AddProperty(string p, object value)
        {
            AddProperty(p, value, true);
        }

        /// <summary>
        /// A null value removes the key locally, without a removal broadcast of its own, instead of
        /// storing null. The value is then sent to Others when unpdateOtherClients is true.
        /// </summary>
        public void AddProperty(string p, object value, bool unpdateOtherClients)
        {
            if (null == value)
            {
                RemoveProperty(p);
            }
            else
            {
                _properties[p] = value;
            }

            if (unpdateOtherClients)
            {
                PunOthersClientAddProperty(p, value);
            }
        }

        /// <summary>
        /// Reads the current float, which is 0 when the key is absent or does not hold a boxed
        /// float, because Property&lt;T&gt; swallows the failed unboxing. It then adds the value,
        /// stores the sum and broadcasts it. Example: stored 1.5 plus 2 gives 3.5; a stored boxed
        /// int reads as 0, so adding 2 stores 2.
        /// </summary>
        public void IncreaseFloatProperty(string p, float value)
        {
            AddProperty(p, value + Property(p, 0.0f));
        }
        /// <summary>
        /// Flag-style property without a value. It is stored locally only and is not sent to other
        /// clients.
        /// </summary>
        public void AddProperty(string p)
        {
            _properties[p] = string.Empty;
        }

        /// <summary>
        /// Removal is local unless updateOtherClients is true; the single-argument overload below
        /// never broadcasts.
        /// </summary>
        public void RemoveProperty(string p, bool updateOtherClients)
        {
            _properties.Remove(p);
            if (updateOtherClients)
            {
                PunOthersRemoveTroopProperty(p);
            }
        }

        public void RemoveProperty(string p)
        {
            RemoveProperty(p, false);
        }

        public bool ContainsProperty(string p)
        {
            return _properties.ContainsKey(p);
        }

        /// <summary>
        /// The cast is an unboxing conversion, so a stored value of another type, such as a boxed
        /// int read as float, is caught and defaultValue is returned instead of throwing.
        /// </summary>
        public T Property<T>(string p, T defaultValue = default)
        {
            T val = defaultValue;
            try
            {
                if (_properties.ContainsKey(p))
                    val = (T)_properties[p];
            }
            catch { }
            return val;
        }

        /// <summary>
        /// Debug helper that logs each key and value pair.
        /// </summary>
        public void TestPrintAllProperties()
        {
            if (null != _properties)
            {
                foreach (var it in _properties)
                {
                    Debug.Log(string.Format("{0},{1}", it.Key, it.Value));
                }
            }
        }

        /// <summary>
        /// Untyped lookup that returns the stored object as it is, or defaultValue when the key is
        /// absent.
        /// </summary>
        public object Property(string p, object defaultValue = null)
        {
            if (_properties.ContainsKey(p))
                return _properties[p];
            return defaultValue;
        }

        // 经验获得 ///////////
        int _ExpGain = 0;
        /// <summary>
        /// Every assignment recomputes level, in-level experience and skill points through
        /// UpdateInGameLevel.
        /// </summary>
        public int ExpGain
        {
            get
            {
                return _ExpGain;
            }

            private set
            {
                _ExpGain = value;

                UpdateInGameLevel();
            }
        }

        /// <summary>
        /// Calls the RPC method as an ordinary local method, not through Photon, so the gain
        /// applies only on the client in charge of the view.
        /// </summary>
        public void GainExp(int val)
        {
            PhotonNetworkExpGain(val);
        }

        [PunRPC]
        public void PhotonNetworkExpGain(int val)
        {
            // An attached operator troop receives the same experience before this troop does.
            if (InChargeOfThisView)
            {
                if (HasOperators)
                {
                    Operator.ExpGain += val;
                }
                ExpGain += val;
            }
        }

        [HideInInspector]
        public int TroopLevel = 0;
        [HideInInspector]
        public int ExpInLevel = 0;

        [HideInInspector]
        public int TroopSkillPoint = 0;

        /// <summary>
        /// Finds the level reached by cumulative experience from TroopUpgradeData. Without Data
        /// nothing changes. Without upgrade data the whole total counts as in-level experience and
        /// TroopLevel stays as it is.
        /// </summary>
        void UpdateInGameLevel()
        {
            if (null == Data)
                return;

            TroopUpgradeData tu = Data.TroopUpgradeData;
            if (null == tu)
            {
                ExpInLevel = ExpGain;
                return;
            }

            // level starts at -1, and count adds one per-level cost per pass until it reaches
            // ExpGain; loop caps the search at 999 passes. Example with costs 100 then 200 and
            // ExpGain 250: level 0 gives a count of 100, level 1 gives 300, and the loop stops at
            // level 1.
            int loop = 999;
            int level = -1;
            int count = 0;
            do
            {
                loop--;
                level++;
                count = count + tu.ExpAtLevel(level);
            }
            while (count < ExpGain && 0 < loop);
            // Subtracting the last cost leaves the experience needed to reach that level, so in
            // the example count becomes 100 and ExpInLevel 150. With ExpGain exactly 100, the loop
            // stops at level 0 and ExpInLevel is the full 100.
            count = count - tu.ExpAtLevel(level);

            // 没有升级
            ExpInLevel = ExpGain - count;

            // 升级了
            if (TroopLevel < level)
            {
                // The upgrade effect is created on CaptainUnit as it is, while the sound is played
                // only when a captain exists.
                Singleton<LORVIRA.TroopEffectMgr>.shared.Create("TroopUpgrade", CaptainUnit);
                if (CaptainUnit)
                    CaptainUnit.UnitSound.CriPlaySound("UI_FX", "UI_FX_Combat_Levelup_3D");
            }

            // Skill points are granted once for each level crossed, using the table entry of the
            // level being left: going from 0 to 2 adds SPAtLevel(0) plus SPAtLevel(1). If level is
            // below TroopLevel, the loop does not run, the level drops and no points are taken
            // back.
            int skillPoint = 0;
            while (TroopLevel < level)
            {
                skillPoint += tu.SPAtLevel(TroopLevel);
                TroopLevel++;
            }
            TroopLevel = level;

            if (skillPoint > 0)
            {
                TroopSkillPoint += skillPoint;
            }
        }

        /// <summary>
        /// Experience needed to leave the current level: read from TroopUpgradeData when present,
        /// otherwise from the shared hero experience table; 0 without Data.
        /// </summary>
        public int ExpRequired()
        {
            int exp = 0;

            if (null != Data)
            {
                TroopUpgradeData tu = Data.TroopUpgradeData;
                if (null != tu)
                {
                    exp = tu.ExpAtLevel(TroopLevel);
                }
                else
                    exp = Singleton<GameReadOnlyDataMgr>.shared.DataHeroExperience.XPForLevelUp(this.TroopLevel);
            }

            return exp;
        }

        /// <summary>
        /// Kill tallies per enemy key. AddEnemyKillCount files a null or empty key under "Default",
        /// so EnemyKillCount("Default") reads those kills.
        /// </summary>
        Dictionary<string, int> _dictEnemyKillCount = new Dictionary<string, int>();

        public int EnemyKillCount(string key)
        {
            int count = 0;
            _dictEnemyKillCount.TryGetValue(key, out count);
            return count;
        }

        /// <summary>
        /// Adds to the existing count, which is 0 for a new key; a negative count lowers the tally.
        /// </summary>
        public void AddEnemyKillCount(string key, int count)
        {
            if (string.IsNullOrEmpty(key))
                key = "Default";

            int oldCount = 0;
            _dictEnemyKillCount.TryGetValue(key, out oldCount);

            count = oldCount + count;
            _dictEnemyKillCount[key] = count;
        }

        /// <summary>
        /// The top of the pushed ability-list stack when there is one, otherwise ListAbility.
        /// </summary>
        public List<ITroopAbility> CurrentListAbility
        {
            get
            {
                if (_ListOfListAbility.Count <= 0)
                    return ListAbility;
                return _ListOfListAbility[_ListOfListAbility.Count - 1];
            }
        }

        /// <summary>
        /// Virtual so subclasses can supply a different leader agent; the base returns the agent
        /// cached in Awake.
        /// </summary>
        public virtual NavMeshAgent Agent
        {
            get { return _agent; }
        }

        /// <summary>
        /// Empty hook for subclasses.
        /// </summary>
        public virtual void OnSelected(bool select)
        {
        }

        public virtual bool AllyTroopButTreatedAsLocalTroopWhenPlayerSelectWithMouse()
        {
            return false;
        }

        /// <summary>
        /// Decides whether this troop may claim a destination over troop t. Any pinned state of t
        /// makes the answer false: a first unit without an agent, constructing, an operator slot, a
        /// "Carrier" property, sitting in a tent or escorting. Ties go to this troop because the
        /// comparison is &gt;=.
        /// </summary>
        public bool HasHigherDestinationPriorityThan(Troop t)
        {
            if (t.Units.Count > 0 && null == t.Units[0].Agent)
                return false;

            if (t.IsConstructing)
                return false;

            if (t.CanOperate)
                return false;

            if (t.ContainsProperty("Carrier"))
                return false;

            if (null != t._inTent)
                return false;

            if (null != t.EscortTarget)
                return false;

            // For the local player's troop, the check on whether t can move is skipped and only
            // the priorities are compared.
            if (Singleton<TroopMgr>.shared.IsLocalTroop(this))
                return DestinationPriority >= t.DestinationPriority;

            if (!t.CanTroopMove)
                return false;

            return DestinationPriority >= t.DestinationPriority;
        }

        [NonSerialized]
        public int? m_destinationPriority = null;
        /// <summary>
        /// An explicit m_destinationPriority overrides the computed value. Otherwise a disabled
        /// troop or agent gets 100, a troop holding position 90 and any other troop 50. So a moving
        /// troop (50) does not outrank a holding one (90), while the holding one does outrank it.
        /// </summary>
        public int DestinationPriority
        {
            get
            {
                if (m_destinationPriority.HasValue)
                    return m_destinationPriority.Value;

                if (!this.enabled)
                    return 100;
                if (null == _agent || !_agent.enabled)
                    return 100;
                if (TroopCommandEnum.HOLD_POSITION == TroopCommand.Command)
                    return 90;
                return 50;
            }
        }

        public bool CanTroopMove
        {
            get
            {
                if (!this.enabled)
                    return false;
                if (null == _agent || !_agent.enabled)
                    return false;

                if (TroopCommandEnum.HOLD_POSITION == TroopCommand.Command)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// True while the leader agent has a path or is still computing one; failing that, true
        /// while a move-type command is unfinished.
        /// </summary>
        public bool IsTroopMoving
        {
            get
            {
                if (null != _agent)
                {
                    if (_agent.hasPath || _agent.pathPending)
                        return true;
                }

                return (TroopCommand.Command == TroopCommandEnum.MOVE
                    || TroopCommand.Command == TroopCommandEnum.MOVEATTACK_SLOWLY
                    || TroopCommand.Command == TroopCommandEnum.MOVEATTACK
                    ) && !IsCommandFinished;
            }
        }

        /// <summary>
        /// With operators and at least one unit, only the first unit's flag counts. Otherwise every
        /// live unit must be finished: dead or null units are ignored, and an empty troop counts as
        /// finished.
        /// </summary>
        public bool IsCommandFinished
        {
            get
            {
                bool isCommandFinished = true;
                if (this.HasOperators && this.Units.Count > 0)
                    return this.Units[0].TroopCommandFinished;

                foreach (var tu in Units)
                {
                    if (null != tu && tu.IsUnitAlive && !tu.TroopCommandFinished)
                    {
                        isCommandFinished = false;
                        break;
                    }
                }
                return isCommandFinished;
            }
        }

        /// <summary>
        /// Cuts a long move into waypoints spaced at least segmentLength apart along the navmesh
        /// path, each added as a partial command, followed by one final non-partial command at the
        /// exact destination. Returns false with an empty list when the length is under 4.5, no
        /// complete path exists or the path has fewer than two corners.
        /// </summary>
        public bool SplitCommand(TroopCommandEnum cmd, Vector3 destination, float segmentLength, List<TroopCommandData> listResultCommand)
        {
            listResultCommand.Clear();
            if (segmentLength < 4.5f)
                return false;

            // The query uses the first unit's agent type and area mask when that unit has an
            // agent, so the path matches what the soldiers can walk; otherwise it uses the leader
            // agent's.
            NavMeshQueryFilter filter = new NavMeshQueryFilter();
            if (Units.Count > 0 && null != Units[0] && null != Units[0].Agent)
            {
                filter.agentTypeID = Units[0].Agent.agentTypeID;
                filter.areaMask = Units[0].Agent.areaMask;
            }
            else
            {
                filter.agentTypeID = Agent.agentTypeID;
                filter.areaMask = Agent.areaMask;
            }

            var path = new NavMeshPath();
            // The path is calculated to the grid-snapped destination, while the final command
            // below keeps the destination exactly as given.
            Vector3 gridPosition = GameUtility.GridIndex2PositionV3(GameUtility.Position2GridIndexV3(destination, false));
            if (!NavMesh.CalculatePath(this.transform.position, gridPosition, filter, path)
                || path.status != NavMeshPathStatus.PathComplete)
                return false;

            float walked = 0f;
            Vector3[] corners = path.corners;
            if (null == corners || corners.Length < 2)
                return false;

            // walked is the distance covered since the last cut; from is the current start point,
            // which can lie partway along a corner segment after a cut.
            Vector3 from = corners[0];
            int i = 1;
            while (i < corners.Length)
            {
                float segment = (from - corners[i]).magnitude;
                bool split = false;
                // A cut is tried only on a segment that reaches the remaining length, is nearly
                // level (height difference under 0.5) and is at least 5 long.
                if (walked + segment >= segmentLength && Mathf.Abs(from.y - corners[i].y) < 0.5f && segment >= 5f)
                {
                    Vector3 dir = (corners[i] - from).normalized;
                    // Probes every 2.5 units from where segmentLength is reached. Each probe is snapped to the map
                    // grid, because command targets elsewhere are grid-normalised too.
                    for (float step = Mathf.Max(2.5f, segmentLength - walked); step < segment; step += 2.5f)
                    {
                        Vector3 point = GameUtility.GridIndex2PositionV3(GameUtility.Position2GridIndexV3(from + dir * step, false));
                        NavMeshHit navHit;
                        // A probe is accepted when it lies more than 5 units from the destination
                        // and the navmesh has a point within 0.5 of it; the waypoint uses that
                        // navmesh point.
                        if ((point - destination).sqrMagnitude > 25f
                            && NavMesh.SamplePosition(point, out navHit, 0.5f, filter)
                            && (navHit.position - point).sqrMagnitude < 0.25f)
                        {
                            split = true;
                            walked = 0f;
                            // After a cut, from moves to the probe and i is not advanced, so the
                            // rest of the same segment is examined again. Example with
                            // segmentLength 10 on one straight, level segment from 0 to 30: cuts
                            // fall at 10 and 20; the last 10 gives no probe because the first step
                            // equals the remaining length, and the final command goes to 30.
                            from += dir * step;
                            listResultCommand.Add(new TroopCommandData()
                            {
                                Command = cmd,
                                CommandID = Guid.NewGuid().ToString(),
                                CommandParamW = navHit.position,
                                IsPartial = true,
                            });
                            break;
                        }
                    }
                }

                // Without a cut, the whole segment counts as walked and the next corner becomes
                // the start.
                if (!split)
                {
                    walked += segment;
                    from = corners[i];
                    i++;
                }
            }

            listResultCommand.Add(new TroopCommandData()
            {
                Command = cmd,
                CommandID = Guid.NewGuid().ToString(),
                CommandParamW = destination,
                IsPartial = false,
            });
            return true;
        }

        /// <summary>
        /// Replaces the current command's type and target without a new CommandID and without
        /// calling the units' own ExecuteCommand. It only refreshes the leader destination, the
        /// formation and each unit's slot, and resets the units' finished flags. w must hold a
        /// Vector3.
        /// </summary>
        public void UpdateCommand(TroopCommandEnum command, object w, object l)
        {
            TroopCommand.Command = command;
            TroopCommand.CommandParamL = l;
            Vector3 pos = GameUtility.NormalizePositionV3((Vector3)w, true);
            TroopCommand.CommandParamW = pos;
            _agent.destination = pos;
            UpdateTroopFormation(pos);
            foreach (var tu in Units)
            {
                NavMeshHit navHit;
                NavMesh.SamplePosition(pos + tu.PositionOffsetInTroop, out navHit, 2.5f, tu.Agent.areaMask);
                tu.DesiredAgentDestination = navHit.position;
                tu.TroopCommandFinished = false;
            }
        }

        /// <summary>
        /// Records the command under a fresh GUID, lets BeforeExecuteCommand replace the record,
        /// then passes the command on to the units. The returned ID lets callers match the command
        /// later.
        /// </summary>
        public string ExecuteCommand(TroopCommandEnum command, object w = null, object l = null, bool clearCommandBuffer = true, bool normalizePosition = true)
        {
            TroopCommand.Command = command;
            TroopCommand.CommandID = Guid.NewGuid().ToString();
            TroopCommand.CommandParamW = w;
            TroopCommand.CommandParamL = l;
            BeforeExecuteCommand?.Invoke(out TroopCommand);

            // The leader agent is unstopped even when the command is only recorded below.
            if (null != Agent && Agent.enabled)
                Agent.isStopped = false;

            // In a tent or while evacuating, the command is recorded but not sent to any unit.
            if (null != _inTent)
                return TroopCommand.CommandID;

            if (null != _evacuatingRoutine)
                return TroopCommand.CommandID;

            if (command == TroopCommandEnum.MOVE
                || command == TroopCommandEnum.MOVEATTACK
                || command == TroopCommandEnum.MOVEATTACK_SLOWLY)
            {
                // w must box a Vector3. It is grid-normalised unless normalizePosition is false,
                // and the result replaces the stored command target.
                Vector3 pos = normalizePosition ? GameUtility.NormalizePositionV3((Vector3)w, true) : (Vector3)w;
                TroopCommand.CommandParamW = pos;

                // A bool in l decides whether the leader agent rotates along its path; any other
                // value leaves rotation on.
                bool updateRotation = true;
                if (l is bool)
                    updateRotation = (bool)l;

                if (_agent.enabled)
                {
                    _agent.destination = pos;
                    _agent.updateRotation = updateRotation;
                }

                // The formation is updated before the loop because each unit's slot is the
                // destination plus the offset this step assigns.
                UpdateTroopFormation(pos);
                foreach (var tu in Units)
                {
                    if (null == tu || null == tu.Agent)
                        continue;

                    NavMeshHit navHit;
                    // Each slot is the navmesh point nearest to destination plus offset, searched
                    // within 2.5 units using the unit's own area mask.
                    NavMesh.SamplePosition(pos + tu.PositionOffsetInTroop, out navHit, 2.5f, tu.Agent.areaMask);
                    tu.DesiredAgentDestination = navHit.position;
                    tu.ExecuteCommand(command, TroopCommand.CommandParamW, TroopCommand.CommandParamL);

                    // On troops that are not local, a MOVE also starts each unit's battle manager.
                    if (!IsLocalTroop && command == TroopCommandEnum.MOVE && null != tu.BattleMgr)
                        tu.BattleMgr.StartBattle();
                }
            }
            else
            {
                // Other commands go unchanged to live units that have agents; no formation is
                // computed for them.
                foreach (var tu in Units)
                {
                    if (null == tu || null == tu.Agent || !tu.IsUnitAlive)
                        continue;
                    tu.ExecuteCommand(command, TroopCommand.CommandParamW, TroopCommand.CommandParamL);
                }
            }

            return TroopCommand.CommandID;
        }

        /// <summary>
        /// One current or queued order. CommandParamW carries the target, boxed, and SplitCommand
        /// sets IsPartial on every waypoint except the last.
        /// </summary>
        [Serializable]
        public class TroopCommandData
        {
            public TroopCommandEnum Command;
            public string CommandID = "";
            public bool IsPartial;
            public object CommandParamW; // world, x = teDrawscriptMono地图的x对应的世界坐标x，z = 地图的y对应的世界坐标z
            public object CommandParamL; // local，保留为了复制用，ListMapGridData.Count * MapGridSize（地图格子边长）
        }

        [HideInInspector]
        public TroopCommandData TroopCommand = new TroopCommandData();
        [HideInInspector]
        public List<TroopCommandData> ListTroopCommand = new List<TroopCommandData>();

        public static string MOVE_TO_NEAREST_ENEMY = "MOVE_TO_NEAREST_ENEMY";
        public static string KEEP_FORMATION = "KEEP_FORMATION";

        /// <summary>
        /// Starts at -1 so the first Update always runs the group-dependent setup.
        /// </summary>
        private int _lastGroupID = -1;

        [Header("下达移动命令，DurationDontSeeking秒内不进行索敌")]
        public float DurationDontSeeking = 2f;
        [Header("DurationDontSeeking秒后，DurationRestoreSeeking秒内索敌范围恢复正常")]
        public float DurationRestoreSeeking = 4f;

        /// <summary>
        /// Per-frame upkeep of the leader agent, the locked targets and the group-dependent
        /// navigation masks.
        /// </summary>
        private void Update()
        {
            // Off-mesh links are completed at once, so the leader jumps across them instead of
            // traversing them.
            if (null != _agent && _agent.isOnOffMeshLink)
            {
                _agent.CompleteOffMeshLink();
            }

            // Dead or destroyed locked targets are removed backwards so the remaining indices stay
            // valid.
            if (LockTargetUnits.Count > 0)
            {
                for (int i = LockTargetUnits.Count - 1; i >= 0; i--)
                {
                    if (null == LockTargetUnits[i] || !LockTargetUnits[i].IsUnitAlive)
                    {
                        LockTargetUnits.RemoveAt(i);
                    }
                }
            }

            if (this._lastGroupID != this.GroupID)
            {
                this._lastGroupID = this.GroupID;
                CheckPlayerTroop();
                // For groups other than the local player's, the mask becomes the one
                // NavMeshExtensions returns for this group, and it is copied to every unit; the
                // local player's group keeps the mask set in Awake.
                if (null != _agent && this.GroupID != Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID)
                {
                    _agent.areaMask = NavMeshExtensions.GetValidAreaMaskExcludeOwnRoadBlockAreas(this.GroupID);
                    foreach (var tu in Units)
                    {
                        if (null != tu && null != tu.Agent)
                        {
                            tu.Agent.areaMask = this._agent.areaMask;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only for a complete path from the troop's position, using the leader agent's type
        /// and area mask; a missing or disabled agent gives false.
        /// </summary>
        public bool PositionReachable(Vector3 destination)
        {
            if (null == Agent || !Agent.enabled)
                return false;

            var path = new NavMeshPath();
            NavMeshQueryFilter filter = new NavMeshQueryFilter()
            {
                agentTypeID = Agent.agentTypeID,
                areaMask = Agent.areaMask,
            };

            if (NavMesh.CalculatePath(this.transform.position, destination, filter, path)
                && path.status == NavMeshPathStatus.PathComplete)
                return true;
            return false;
        }

        /// <summary>
        /// The override lasts only for this synchronous call, so the chosen priority applies to the
        /// destination and overlap handling inside it. The previous value, which may be null, is
        /// put back afterwards.
        /// </summary>
        public void ExecuteCommandToPostionTemporarilyChangeDestinationPriority(Vector3 pos, TroopCommandEnum command, int destinationPriority)
        {
            var old_destinationPriority = this.m_destinationPriority;
            this.m_destinationPriority = destinationPriority;
            ExecuteCommandToPostion(pos, command);
            this.m_destinationPriority = old_destinationPriority;
        }

        /// <summary>
        /// Order matters: the leader's destination is set first, with a synchronous path and no
        /// unit updates; then TroopMgr adjusts the position to avoid overlapping other troops; only
        /// the adjusted position is sent as the command.
        /// </summary>
        public void ExecuteCommandToPostion(Vector3 pos, TroopCommandEnum command)
        {
            pos = GameUtility.NormalizePositionV3(pos, true);

            // gridDir is reset to zero here because setGridInput is true and the grid vector is
            // zero.
            SetDestination(pos, false, false, Vector3Int.zero, true, true, true);

            pos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(this, pos, true, true, true);
            ExecuteCommand(command, pos, null);
        }

        /// <summary>
        /// Written only by SetDestination, and only when setGridInput is true.
        /// </summary>
        [HideInInspector]
        public Vector3Int gridDir = Vector3Int.zero;
        /// <summary>
        /// Moves the leader agent and, unless told otherwise, every unit's slot. Returns the
        /// position actually used, which is pos unchanged whenever one of the early exits applies.
        /// </summary>
        public virtual Vector3 SetDestination(Vector3 pos, bool showWaypoints = false, bool updateUnitsDestination = true, Vector3Int gridDirInput = default, bool setGridInput = false, bool instant_calpath = false, bool normalizedPosition = true)
        {
            if (null == _agent || _agent.speed == 0)         // slow的单位有可能速度是0
                return pos;

            // A troop in a tent does not move; the tent's path shower previews the route from the
            // tent instead.
            if (null != _inTent)
            {
                if (null != _inTent.pathShower)
                {
                    _inTent.pathShower._agent.Warp(_inTent.transform.position);
                    _inTent.pathShower._agent.SetDestination(pos);

                    _inTent.pathShower.Show(true);
                    _inTent.pathShower.ShowEffect();
                }
                return pos;
            }
            if (null != _evacuatingRoutine)
            {
                return pos;
            }

            if (!TroopEnabled)
                return pos;

            if (setGridInput)
            {
                gridDir = gridDirInput;
            }

            if (normalizedPosition)
                pos = GameUtility.NormalizePositionV3(pos, true);

            // Restarting CoSetDestination pauses target seeking for the new order.
            StopDestination();
            _lastCoSetDestination = StartCoroutine(CoSetDestination());

            // When the captain has physics off, the leader is snapped to the captain's position so
            // the new path starts where the soldiers are. This is skipped while the captain is on
            // an off-mesh link or off the navmesh.
            if (null != Captain)
            {
                var tu = Captain.GetComponent<TroopUnit>();
                if (null == tu || !tu.PhysicsEnable)
                {
                    var captainTu = Captain.GetComponent<TroopUnit>();
                    if (captainTu != null && captainTu.Agent != null && !captainTu.Agent.isOnOffMeshLink && captainTu.Agent.isOnNavMesh)
                    {
                        _agent.Warp(Captain.transform.position);
                        this.transform.position = Captain.transform.position;
                    }
                }
            }
            if (null != _agent && _agent.enabled)
            {
                // With instant_calpath the path is computed synchronously and assigned, and if no
                // path is found the destination is set the normal way. Otherwise the old path is
                // cleared first and the agent plans on its own.
                if (instant_calpath)
                {
                    NavMeshPath path = new NavMeshPath();
                    if (_agent.CalculatePath(pos, path))
                    {
                        _agent.SetPath(path);
                    }
                    else
                    {
                        _agent.destination = pos;
                    }
                }
                else
                {
                    _agent.ResetPath();
                    _agent.destination = pos;
                }
            }

            // ExecuteCommandToPostion stops here, so only the leader moves.
            if (!updateUnitsDestination)
                return pos;
            // Formation and arrival tracking must be refreshed before slots are read from
            // PositionOffsetInTroop.
            InitNavigationData(pos);
            for (int i = 0; i < Units.Count; ++i)
            {
                var tu = Units[i];
                if (null == tu)
                    continue;
                if (null == tu.Agent)
                    continue;

                NavMeshHit navHit;
                NavMesh.SamplePosition(pos + tu.PositionOffsetInTroop, out navHit, 2.5f, tu.Agent.areaMask);
                tu.DesiredAgentDestination = navHit.position;
                // Units in chaos still get their slot recorded and their status set, but they are
                // not sent there.
                if (!tu.Chaos)
                    tu.SetDestination(tu.DesiredAgentDestination, false, true, instant_calpath);

                tu.TroopUnitStatus = TroopUnit.TroopUnitStatusEnum.NAVIGATION;
                tu.Agent.updateRotation = true;

                tu.OnUnitNavigation?.Invoke();
            }

            var radar = GetComponentInChildren<TroopRadar>();
            if (null != radar)
            {
                radar.ForceDetect();
            }
            // 路点菊花
            ShowWayPoints(showWaypoints);

            return pos;
        }

        /// <summary>
        /// Stops only the seeking-restore coroutine; TargetSeekingFactor keeps whatever value it
        /// had reached.
        /// </summary>
        public void StopDestination()
        {
            if (null != _lastCoSetDestination)
                StopCoroutine(_lastCoSetDestination);
        }

        [HideInInspector]
        public float ExpGainedRatio = 1f;

        [HideInInspector]
        public float CauseDamageRatio = 1f;
        /// <summary>
        /// 0 right after a destination order, ramping back to 1 in CoSetDestination.
        /// </summary>
        [HideInInspector]
        public float TargetSeekingFactor = 1f;

        [HideInInspector]
        public bool IsPlayerTroop = false;
        
        protected GameObject GOTroopSound = null;
        /// <summary>
        /// Caches the AI manager, the radar (inactive ones included), the agent, the waypoint
        /// visualiser and the PhotonView, and registers with the message center, which OnDestroy
        /// undoes.
        /// </summary>
        protected void Awake()
        {
            this.AIMgr = Mivador.Unit.AIMgr.CreateAIMgrIfNotExist(this.gameObject);

            Radar = GetComponentInChildren<TroopRadar>(true);
            _agent = GetComponent<NavMeshAgent>();
            if (null != _agent)
            {
                // The agent's mask is intersected with the mask from
                // GetValidAreaMaskExcludeAllRoadBlockAreas; Update may later replace it for groups
                // other than the local player's.
                _agent.areaMask = _agent.areaMask & NavMeshExtensions.GetValidAreaMaskExcludeAllRoadBlockAreas();
            }
            _WayPointsVisualization = GetComponent<NavigationWayPointsVisualization>();
            // Captured before any formation change so ReCreate can restore it.
            RowColOrg = RowCol;
            Share<MessageCenter>.shared.Register(this, true);

            m_view = GetComponent<PhotonView>();
            // When a dying unit was fighting an artillery battle, every ability in ListAbility is
            // finished and the list is emptied; exceptions in the handler are swallowed.
            OnUnitDeath += new Action<TroopUnit>(unit =>
            {
                try
                {
                    if (HasOperators)
                    {
                        var count = Operator.Units.Count;
                    }
                    
                    if (unit.BattleMgr.CurrentBattle is TroopUnitBattleArtillery)
                    {
                        foreach(var ability in ListAbility)
                        {
                            ability.OnFinish(this);
                        }
                        ListAbility.Clear();
                    }
                }
                catch
                { }
            });
        }

        /// <summary>
        /// Waits one frame. A pre-placed troop then initialises itself and sets its leader
        /// destination to its own position so it stays where it is.
        /// </summary>
        IEnumerator Start()
        {
            bool waitTroopData = (null != Data);
            yield return null;

            if (PrePlacement)
            {
                Init();
                if (null != _agent)
                    _agent.destination = this.transform.position;
            }
        }

        /// <summary>
        /// Set at the end of Init, or directly by OnPhotonInstantiate on remote clients; cleared by
        /// ReCreate.
        /// </summary>
        protected bool _init = false;

        public bool IsInit
        {
            get
            {
                return _init;
            }
        }

        /// <summary>
        /// Puts the formation shape and arrival tracking back to their start, clears the init flag
        /// so Init can run again, unregisters, then hands the troop to TroopSpawn to be rebuilt.
        /// </summary>
        public void ReCreate()
        {
            RowCol = RowColOrg;
            UnitsReachDestination.Clear();
            UnitsMarch.Clear();
            _init = false;
            Singleton<TroopMgr>.shared.UnRegister(this);

            TroopSpawn.ReCreate(this, null);
        }

        /// <summary>
        /// Applies the saved hero status effects to this troop when Data carries hero save data.
        /// </summary>
        public void InitHeroStatus()
        {
            if (null != Data && null != Data.TheHeroSaveData)
            {
                Data.TheHeroSaveData.HeroStatusMgr.TakeEffect(this);
            }
        }

        /// <summary>
        /// With overwrite, each unit takes its stats from the hero save data, hero units through
        /// the hero path and the others through the unit path; missing save data is passed on as
        /// null. Each ability is then told the units are ready, and equipment effects are applied
        /// again.
        /// </summary>
        public void OnTroopUnitsReady(bool overwrite = true)
        {
            if (overwrite)
            {
                foreach (var tu in Units)
                {
                    if (tu.IsHero)
                    {
                        tu.OverwriteHeroData(Data?.TheHeroSaveData);
                    }
                    else
                    {
                        tu.OverwriteUnitData(this, Data?.TheHeroSaveData);
                    }
                }
            }

            foreach (var a in ListAbility)
            {
                a.OnTroopUnitsReady(this);
            }

            ApplyAdditionalPropertiesAfterRecreate();
        }

        /// <summary>
        /// Hotkeys are assigned before the abilities receive OnTroopCreate.
        /// </summary>
        public void OnTroopCreate()
        {
            InitAbilityHotKey();
            InitHeroStatus();
            foreach (var a in ListAbility)
            {
                a.OnTroopCreate(this);
            }
        }

        /// <summary>
        /// Active abilities take E to P, and constructing abilities Z to M, in list order; other
        /// types are skipped and keep their hotkey. Example: [active, passive, constructing,
        /// active] gives E, none, Z, R. A ninth active or eighth constructing ability keeps
        /// whatever HotKey it had.
        /// </summary>
        public void InitAbilityHotKey()
        {
            int activeAbilityHotkeyIndex = 0;
            var ActiveAbilityHotkeys = new KeyCode[]
            {
                KeyCode.E,
                KeyCode.R,
                KeyCode.T,
                KeyCode.Y,
                KeyCode.U,
                KeyCode.I,
                KeyCode.O,
                KeyCode.P,
            };

            int ConstructingAbilityHotkeyIndex = 0;
            var ConstructingAbilityHotkeys = new KeyCode[]
            {
                KeyCode.Z,
                KeyCode.X,
                KeyCode.C,
                KeyCode.V,
                KeyCode.B,
                KeyCode.N,
                KeyCode.M,
            };

            foreach (var a in ListAbility)
            {
                if (a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.PassiveAbility
                    || a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.AdvancedCommand
                    || a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Trait
                    )
                {
                    continue;
                }
                else if (a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.ActiveAbility)
                {
                    if (activeAbilityHotkeyIndex < ActiveAbilityHotkeys.Length)
                        a.HotKey = ActiveAbilityHotkeys[activeAbilityHotkeyIndex++];
                }
                else if (a.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Constructing)
                {
                    if (ConstructingAbilityHotkeyIndex < ConstructingAbilityHotkeys.Length)
                        a.HotKey = ConstructingAbilityHotkeys[ConstructingAbilityHotkeyIndex++];
                }
            }
        }

        /// <summary>
        /// One-time setup: registration, GroupID injection, unit detachment and leader placement,
        /// the moving-sound object, then BattleEnable. _init is set last, and a second call returns
        /// at once.
        /// </summary>
        public void Init()
        {
            if (IsInit)
                return;

            Singleton<TroopMgr>.shared.Register(this);

            // 注入groupid
            var itemInfos = this.GetComponentsInChildren<ItemInfo>();
            // Every ItemInfo below the troop takes the troop's GroupID.
            foreach (var it in itemInfos)
            {
                it.GroupID = this.GroupID;
            }

            // 分离士兵，这里要注意：
            // 放到招募行为执行（需要等士兵动画渐入后）：士兵会从水底下冒出（猜想是缩放带来的错误，渐入其实是缩放从一开始执行的）
            // 放在开始就执行的话：士兵血条会上下乱晃（目前没有找到为什么）
            foreach (var tu in Units)
            {
                if (_TroopEnabled)
                    tu.transform.SetParent(null);
                tu.ParentTroop = this;
                tu.Init = true;
                // Each unit's base speed is copied from the leader agent, so the leader's
                // configured speed sets the squad's pace.
                tu.AgentSpeed.Org = this._agent.speed;

                var agent = tu.GetComponentInChildren<NavMeshAgent>();
                if (null != agent)
                    agent.enabled = true;
            }

            // An enabled troop detaches its units and warps the leader to the troop position,
            // recording that grid cell as the last destination, so an order to that same cell does
            // not count as a new one.
            if (_TroopEnabled)
            {
                foreach (var tu in Units)
                {
                    tu.transform.SetParent(null);
                    tu.Init = true;
                }
                _agent.Warp(this.transform.position);
                _lastMapDestination = GameUtility.Position2GridIndexV3(_agent.nextPosition, true);
            }
            else
            {
                // A disabled troop keeps its units parented, so they move with the troop
                // transform.
                foreach (var tu in Units)
                {
                    tu.transform.SetParent(this.transform);
                    tu.Init = true;
                }
            }

            // The moving-sound object lives outside the troop hierarchy and is destroyed in
            // OnDestroy.
            var effTroopMoving = Resources.Load<GameObject>("SoundEffect/SETroopMoving");
            if (null != effTroopMoving)
            {
                var go = GameObject.Instantiate(effTroopMoving);
                go.SetActive(true);
                GOTroopSound = go;

                var setmc = go.GetComponent<SETroopMovingController>();
                if (null != setmc)
                {
                    setmc._Troop = this;
                }
            }

            BattleEnable = true;

            _init = true;
        }

        [NonSerialized]
        PhotonView m_view = null;
        /// <summary>
        /// Snapshot used for saving and for the removal message. Returns null for troops that are
        /// not real, and for dead ones unless ignoreAlive is set.
        /// </summary>
        public TroopSaveData GetSaveData(bool ignoreAlive = false)
        {
            if (!IsRealTroop)
                return null;

            if (!IsTroopAlive && !ignoreAlive)
                return null;
            TroopSaveData tsd = new TroopSaveData();

            tsd.GroupID = GroupID;
            tsd.TotalExp = ExpGain;
            tsd.SkillPoint = TroopSkillPoint;
            tsd.RowCol = RowCol;
            tsd.UnitGap = UnitsGap;
            // An exception here, for example from missing hero save data, skips the remaining Data
            // fields in this block; the rest of the snapshot is still built.
            try
            {
                if (null != Data)
                {
                    tsd.TheHeroSaveData = Data.TheHeroSaveData.Clone();
                    tsd.CustomizedPortrait = Data.CustomizedPortrait.Clone();
                    tsd.SpawnData = Data.SpawnDataItem?.Duplicate();
                    tsd.HasHero = null != Data.PrefabHero;
                }
            }
            catch { }
            tsd.ListAbilities = new List<AbilitySaveData>();
            tsd.TroopGroupName = TroopReadableGroupName;
            tsd.TroopName = TroopReadableName;
            // A shallow copy: the dictionary is new, but its values are the same objects the troop
            // holds.
            tsd.DictProperties = new Dictionary<string, object>();
            foreach (var it in _properties)
            {
                tsd.DictProperties[it.Key] = it.Value;
            }
            if (null != Data)
            {
                tsd.UpgradeData = Data.TroopUpgradeData;
                tsd.MaxUnitCount = Data.InitUnitCount;
            }

            // Abilities are saved from ListAbility, the active list, not from _ListAbilityOrg.
            foreach (var a in ListAbility)
            {
                tsd.ListAbilities.Add(a.GetSaveData());
            }

            // The hero is saved on its own and is left out of the unit list.
            TroopUnit hu = HeroUnit;
            if (null != hu)
            {
                tsd.HeroData = hu.GetSaveData();
            }

            tsd.ListUnitData = new List<TroopUnitSaveData>();
            foreach (var it in Units)
            {
                if (it == hu)
                    continue;
                tsd.ListUnitData.Add(it.GetSaveData());
            }

            return tsd;
        }

        /// <summary>
        /// Searches _ListAbilityOrg, so abilities that RestoreAbility filtered out of ListAbility
        /// are still found.
        /// </summary>
        public ITroopAbility GetAbility(string abilityID)
        {
            foreach (var ability in _ListAbilityOrg)
            {
                if (ability.AbilityID == abilityID)
                    return ability;
            }
            return null;
        }

        /// <summary>
        /// Seeking is off for DurationDontSeeking seconds, then rises linearly over
        /// DurationRestoreSeeking. With 2 and 4 it stays 0 until 2 s, is 0.25 at 3 s and reaches 1
        /// at 6 s. The handle is cleared at the end, leaving StopDestination nothing to stop.
        /// </summary>
        protected IEnumerator CoSetDestination()
        {
            TargetSeekingFactor = 0.0f;
            yield return new WaitForSeconds(DurationDontSeeking);
            float timer = 0.0f;
            while (timer < DurationRestoreSeeking)
            {
                timer += Time.deltaTime;
                TargetSeekingFactor = Mathf.Lerp(0.0f, 1.0f, timer / DurationRestoreSeeking);
                yield return null;
            }
            TargetSeekingFactor = 1.0f;

            _lastCoSetDestination = null;
        }

        /// <summary>
        /// Releases the troop data, the separate sound object and the message-center registration.
        /// </summary>
        void OnDestroy()
        {
            if(null != Data)
            {
                Data.TryDestroy();
                Data = null;
            }

            if (null != GOTroopSound)
                Destroy(GOTroopSound);

            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        /// <summary>
        /// Forced destruction empties Units first, so the unit-count guard in DestroyTroop lets it
        /// through.
        /// </summary>
        [PunRPC]
        public void Internal_PunDestroyTroop(bool forceDestroy)
        {
            if (forceDestroy)
                Units.Clear();
            DestroyTroop(forceDestroy);
        }

        /// <summary>
        /// Single player runs the handler directly. In multiplayer the RPC goes to all clients,
        /// this one included, and nothing happens without a PhotonView.
        /// </summary>
        public void PunDestroyTroop(bool forceDestroy)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunDestroyTroop(forceDestroy);
                return;
            }

            if (null != m_view)
            {
                m_view.RPC("Internal_PunDestroyTroop", RpcTarget.All, forceDestroy);
            }
        }

        /// <summary>
        /// Ends the troop only when it has no units, is not in possess mode and is not in a
        /// limitless tent.
        /// </summary>
        public virtual void DestroyTroop(bool forceDestroy = false)
        {
            if (Units.Count > 0)
                return;

            if (HasPossessUnit)
                return;
            if (Property(TroopUnitBuildingFunction_Tent_Limitless.KeyTroopUnitBuildingFunction_Tent_Limitless, false))
                return;
            try
            {
                if (null != CarrierPlatform)
                    CarrierPlatform.OnPassengerTroopDie(this);
            }
            catch { }

            // Non-forced removal passes ignoreAlive true and so sends save data even for the empty
            // troop; forced removal passes false, so the payload is null unless the troop still
            // counts as alive.
            Share<MessageCenter>.shared.SendMessage("WM.TROOP.REMOVE", this, GetSaveData(!forceDestroy));
            Singleton<TroopMgr>.shared.UnRegister(this);
            // Evacuated troops are kept in TroopMgr's evacuated registry.
            if (Evacuated)
            {
                Singleton<TroopMgr>.shared.RegisterEvacuated(this);
            }
            UnlockAllTargetUnits();

            // Survival true with Evacuated false, or forceDestroy, leads to the destruction below.
            // Survival false or Evacuated true, without force, only deactivates the GameObject, so
            // the object and its data stay in memory.
            bool shouldDestroyDirecly = ((Survival && !Evacuated) || forceDestroy);
            if (!shouldDestroyDirecly)
            {
                gameObject.SetActive(false);
                return;
            }

            // Each ability's GameObject is destroyed, taken one at a time from the front as the
            // list shrinks.
            while (ListAbility.Count > 0)
            {
                var ability = ListAbility[0];
                ListAbility.RemoveAt(0);
                try
                {
                    if (ability != null && ability.GO != null)
                        Destroy(ability.GO);
                }
                catch { }
            }

            Singleton<TroopMgr>.shared.UnRegisterEvacuated(this);

            if (null != CurrentBaseT<GameHeroMgr>.current && null != CurrentBaseT<GameHeroMgr>.current.ListTroopAll)
                CurrentBaseT<GameHeroMgr>.current.ListTroopAll.Remove(this);

            // Destroyed through the network manager rather than with a direct Destroy call.
            Singleton<SWSNetworkManager>.shared.Destroy(this.gameObject);
        }

        /// <summary>
        /// Removes tu from every tracking list and from the troop transform, deselects it, hands
        /// captaincy to the new first unit when needed, and ends the troop if nothing keeps it
        /// alive. autoDestroyTroop false skips both the captain handover and the destruction.
        /// </summary>
        public virtual void RemoveUnit(TroopUnit tu, bool autoDestroyTroop = true)
        {
            if (tu.transform.parent == transform)
            {
                tu.transform.SetParent(null);
            }

            UnitsSpawn.Remove(tu);
            Units.Remove(tu);
            UnitsReachDestination.Remove(tu);
            UnitsMarch.Remove(tu);

            tu.Selected = false;
            // While the troop still spawns (TroopSpawn.CoSpawn), its slots to come are null: none of them
            // becomes captain.
            if (autoDestroyTroop && tu.IsCaptain && Units.Count > 0 && null != Units[0])
            {
                Captain = Units[0].gameObject;
                // Assigning Selected to itself runs the setter again on the new captain.
                Units[0].Selected = Units[0].Selected;
            }

            if (!IsTroopAlive && autoDestroyTroop)
            {
                DestroyTroop();
            }
        }

        /// <summary>
        /// Scene reset: destroys every unit object, then the troop data, then the troop itself with
        /// force, so the unit-count guard in DestroyTroop passes.
        /// </summary>
        [OnMessage("WM.GAME.RESETSCENE")]
        public void RemoveTroopAndUntis(object w, object l)
        {
            while (Units.Count > 0)
            {
                var tu = Units[0];
                if (null != tu)
                    tu.Selected = false;
                Units.RemoveAt(0);
                if (null != tu)
                    Destroy(tu.gameObject);
            }

            if (null != Data)
                Data.TryDestroy();
            Data = null;

            DestroyTroop(true);
        }

        /// <summary>
        /// Registers a unit that is being spawned, ignoring null and duplicates; the unit is not
        /// added to Units here.
        /// </summary>
        public void AddSpawnUnit(TroopUnit tu)
        {
            if (null == tu || UnitsSpawn.Contains(tu))
                return;
            tu.ParentTroop = this;
            UnitsSpawn.Add(tu);
            tu.GroupID = GroupID;
        }

        public virtual void AddUnit(TroopUnit tu) { AddUnit(tu, -1); }
        /// <summary>
        /// Null and duplicate units are ignored. An index outside the list appends, while index 0
        /// puts the unit in the captain position. The unit takes the troop's GroupID and the
        /// leader's area mask.
        /// </summary>
        public virtual void AddUnit(TroopUnit tu, int index)
        {
            if (null == tu || Units.Contains(tu))
                return;
            tu.ParentTroop = this;
            if (index < 0 || index >= Units.Count)
                Units.Add(tu);
            else
                Units.Insert(index, tu);
            tu.GroupID = GroupID;
            tu.Init = true;
            if (null != tu.Agent && null != _agent)
            {
                tu.Agent.areaMask = _agent.areaMask;
            }
        }

        /// <summary>
        /// Sets the target unit count locally and sends it to other clients.
        /// </summary>
        public virtual void UpdateInitUnitCount(int count)
        {
            if (null != Data)
                Data.InitUnitCount = count;
            PunOthersClientUpdateInitUnitCount(count);
        }

        /// <summary>
        /// Grid cell of the last order; InitNavigationData compares against it to tell a new
        /// destination from a repeat.
        /// </summary>
        Vector3Int _lastMapDestination = Vector3Int.zero;

        /// <summary>
        /// Computes each unit's PositionOffsetInTroop for a destination from the grid info there. A
        /// carried troop, one with a parent transform, is left untouched.
        /// </summary>
        public void UpdateTroopFormation(Vector3 destination)
        {
            if (null != this.transform.parent)
                return;

            // Before offsets are assigned, the captain is brought to index 0, either by adopting
            // the first unit or by swapping the cached captain forward, so the captain takes the
            // first offset.
            if (null == Captain)
            {
                if (Units.Count > 0)
                    Captain = Units[0].gameObject;
            }
            else
            {
                var captain_unit = Captain.GetComponent<TroopUnit>();
                var index = Units.IndexOf(captain_unit);

                if (index >= 0 && index != 0)
                {
                    var tmp = Units[0];
                    Units[0] = captain_unit;
                    Units[index] = tmp;
                }
            }

            var destIndex = GameUtility.Position2GridIndex(destination);
            IMapGridInfo mapGridInfo = Singleton<MapGridMgr>.shared.GridInfo(destIndex, destination);

            Vector3[] offset = null;
            // Custom grid positions are used only when there is one for every unit; a grid without
            // RowCol uses the default formation.
            if (mapGridInfo.IsCustomFormationPosition && mapGridInfo.CustomFormationPosition.Length >= Units.Count)
            {
                offset = mapGridInfo.CustomFormationPosition;
            }
            else if (mapGridInfo.RowCol == Vector2Int.zero)
            {
                offset = TroopFormation.UpdateTroopFormation(mapGridInfo, this);
            }
            else
            {
                // Otherwise the grid's RowCol is used, swapped when the grid's forward is more
                // than 45 degrees off world forward (|dot| under 0.707). Example: RowCol (2, 4)
                // with forward along world x gives dot 0 and RowCol (4, 2). RowCol is overwritten
                // in both cases.
                if (Mathf.Abs(Vector3.Dot(mapGridInfo.Forward, Vector3.forward)) >= 0.707f)
                {
                    RowCol = mapGridInfo.RowCol;
                    offset = TroopFormation.UpdateTroopFormation(mapGridInfo, this, Units.Count, mapGridInfo.RowCol);
                }
                else
                {
                    var rowCol = mapGridInfo.RowCol;
                    rowCol.x = mapGridInfo.RowCol.y;
                    rowCol.y = mapGridInfo.RowCol.x;
                    RowCol = rowCol;
                    offset = TroopFormation.UpdateTroopFormation(mapGridInfo, this, Units.Count, rowCol);
                }
            }

            var count = Units.Count;
            for (int i = 0; i < count; ++i)
            {
                if (null == Units[i])
                    continue;

                Units[i].PositionOffsetInTroop = offset[i];
            }
            // A lone unit always stands exactly on the destination.
            if (count == 1)
            {
                Units[0].PositionOffsetInTroop = Vector3.zero;
            }
        }

        public void UpdateTroopFormation()
        {
            UpdateTroopFormation(_agent.destination);
        }

        /// <summary>
        /// Places the troop at an unload point: the agent is enabled and warped there, and the
        /// transform is moved to match.
        /// </summary>
        public void SetUnloadStatus(Vector3 pos)
        {
            _agent.enabled = true;
            _agent.Warp(pos);
            transform.position = pos;
        }

        protected Coroutine _lastCoSetDestination = null;

        /// <summary>
        /// Hook that lets a subclass replace a unit's chosen target; the base keeps it.
        /// </summary>
        public virtual TroopUnit OnUnitFindTarget(TroopUnit tu, TroopUnit target)
        {
            return target;
        }

        /// <summary>
        /// Called per unit on arrival. Escort units, units not in this troop and units already
        /// counted are ignored. Otherwise TroopFormation may pick another unit to swap slots with,
        /// and tu moves from the marching list to the reached list.
        /// </summary>
        public virtual void OnUnitReachDestination(TroopUnit tu, UnitPathFinding upf)
        {
            if (null == tu || null == upf)
                return;

            if (tu.IsEscort)
                return;

            var index = Units.FindIndex(obj => obj == tu);
            if (index < 0)
                return;
            if (UnitsReachDestination.Contains(tu))
                return;

            // Grid step of the unit's last move, which tells the formation code the direction the
            // unit arrived from.
            Vector3Int dirIndex = upf.CurMapGrid - upf.PreMapGrid;
            int index2 = TroopFormation.UnitShouldChangeOffsetInTroop(Units, UnitsReachDestination, UnitsMarch, tu, dirIndex);

            // The captain never gives up its slot.
            if (index2 >= 0 && Units[index2].gameObject != Captain)
            {
                TroopUnit tu2 = Units[index2];
                if (null != tu.Agent && null != tu2.Agent)
                {
                    Vector3 disOft = (tu2.AgentPosition - tu.AgentPosition).normalized;
                    Vector3 formationOft = (tu2.Agent.destination - tu.Agent.destination).normalized;
                    // Swap only when the direction from tu to tu2 differs from the direction
                    // between their destinations by more than about 26 degrees, meaning their
                    // routes would cross. Example: tu at x 0 heading to x 2 and tu2 at x 1 heading
                    // to x 0 give dot -1, so they swap.
                    if (Vector3.Dot(disOft, formationOft) < 0.9f)
                    {
                        // List order, offsets and slot points are exchanged together so index,
                        // offset and destination stay matched, and both agents are sent to their
                        // new slots.
                        Units[index2] = Units[index];
                        Units[index] = tu2;
                        Vector3 OftTmp = tu2.PositionOffsetInTroop;
                        Vector3 pointTmp = tu2.DesiredAgentDestination;
                        tu2.PositionOffsetInTroop = tu.PositionOffsetInTroop;
                        tu2.DesiredAgentDestination = tu.DesiredAgentDestination;
                        tu.PositionOffsetInTroop = OftTmp;
                        tu.DesiredAgentDestination = pointTmp;
                        tu2.Agent.SetDestination(tu2.DesiredAgentDestination);
                        tu.Agent.SetDestination(tu.DesiredAgentDestination);
                    }
                }
            }
            UnitsMarch.Remove(tu);
            UnitsReachDestination.Add(tu);
        }

        public virtual bool BattleEnable { get; set; } = false;

        public Vector3 Destination
        {
            get
            {
                if (null == _agent)
                    return transform.position;
                return _agent.destination;
            }
        }

        /// <summary>
        /// Instantiates an ability from its prefab. Returns null for a missing prefab or
        /// TroopAbilityBase, and for traits, which are never added here. The copy takes the
        /// prefab's name without the suffix Unity adds to clones.
        /// </summary>
        public ITroopAbility AddAbility(TroopData.TroopAbilityData data, int insertIndex = -1)
        {
            var prefab = data.Prefab;
            if (null == prefab)
                return null;

            TroopAbilityBase ga = prefab.GetComponent<TroopAbilityBase>();
            if (null == ga)
                return null;

            if (ga.AbilityType == TroopAbilityBase.TroopAbilityTypeEnum.Trait)
                return null;

            var newGo = GameObject.Instantiate(prefab);
            newGo.name = prefab.name;
            var ability = newGo.GetComponent<TroopAbilityBase>();
            newGo.SetActive(true);

            ability.AbilityLevel = data.Level;
            // Save-data references are shared with the prefab's component, not copied; failures
            // are swallowed so Init still runs.
            try
            {
                ability.TheAbilitySaveData = ga.TheAbilitySaveData;
                ability.TheHeroSaveData = ga.TheHeroSaveData;
                ability.TroopOwner = this;
            }
            catch { }
            ability.Init();

            // A Count of 0 or less leaves the ability's own count in place.
            if (data.Count > 0)
                ability.Count = data.Count;

            // The index is checked against ListAbility only but used for both lists; an index out
            // of range appends to both.
            if (insertIndex >= 0 && insertIndex < ListAbility.Count)
            {
                ListAbility.Insert(insertIndex, ability);
                _ListAbilityOrg.Insert(insertIndex, ability);
            }
            else
            {
                ListAbility.Add(ability);
                _ListAbilityOrg.Add(ability);
            }

            return ability;
        }

        /// <summary>
        /// Removes every ability with that name from both lists, iterating backwards so removal
        /// does not skip entries; their GameObjects are not destroyed.
        /// </summary>
        public void RemoveAbilityByName(string name)
        {
            for (int i = _ListAbilityOrg.Count - 1; i >= 0; --i)
            {
                if (_ListAbilityOrg[i].AbilityName == name)
                    _ListAbilityOrg.RemoveAt(i);
            }
            for (int i = ListAbility.Count - 1; i >= 0; --i)
            {
                if (ListAbility[i].AbilityName == name)
                    ListAbility.RemoveAt(i);
            }
        }

        /// <summary>
        /// Every original ability is restored, then ListAbility is rebuilt from _ListAbilityOrg, in
        /// its order, keeping only abilities whose MaxCount is not 0. Abilities that reached
        /// ListAbility some other way are dropped.
        /// </summary>
        public void RestoreAbility(bool resetCD = false)
        {
            // 先初始化所有的
            foreach (var ability in _ListAbilityOrg)
            {
                ability.Restore();
            }
            // 检查是否保持最新
            ListAbility.Clear();
            foreach (var ability in _ListAbilityOrg)
            {
                if (ability.MaxCount != 0)
                {
                    ListAbility.Add(ability);
                    // Cooldown reset is opt-in and applies only to abilities that report
                    // CanRestore.
                    if (resetCD && ability.CanRestore)
                    {
                        ability.ResetCD();
                    }
                }
            }
        }

        /// <summary>
        /// Pushes a replacement list, which CurrentListAbility returns until it is removed; keep
        /// the same list reference to remove it later.
        /// </summary>
        public void Add2CurrentListAbility(List<ITroopAbility> list, bool updateUI = false)
        {
            _ListOfListAbility.Add(list);
            if (updateUI)
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", this, null);
        }

        /// <summary>
        /// Removes the first matching reference from anywhere in the stack, not only from the top.
        /// </summary>
        public void RemoveCurrentListAbility(List<ITroopAbility> list, bool updateUI = false)
        {
            if (_ListOfListAbility.Count > 0 && null != list)
                _ListOfListAbility.Remove(list);

            UpdateListAbilityInternalData();

            if (updateUI)
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", this, null);
        }

        /// <summary>
        /// Pops the top list, if there is one.
        /// </summary>
        public void RemoveCurrentListAbility()
        {
            if (_ListOfListAbility.Count > 0)
                _ListOfListAbility.RemoveAt(_ListOfListAbility.Count - 1);

            UpdateListAbilityInternalData();
        }

        public void UpdateListAbilityInternalData()
        {
            foreach (var ll in _ListOfListAbility)
            {
                for (int i = ll.Count - 1; i >= 0; --i)
                {
                    var ability = ll[i];
                    var abilityCount = ability.Count;
                }
            }

            for (int i = ListAbility.Count - 1; i >= 0; --i)
            {
                var ability = ListAbility[i];
                var abilityCount = ability.Count;
            }
        }

        /// <summary>
        /// Toggle-group abilities keep their on state as a troop property named by their GroupID.
        /// This removes every such flag it finds, locally only, and reports whether any was on.
        /// </summary>
        public bool ToggleOffAllToggleGroup()
        {
            var bToggleOff = false;
            foreach (var ability in ListAbility)
            {
                if (ability is ITroopAbilityToggleGroup
                    && !string.IsNullOrEmpty(ability.GroupID)
                    && ContainsProperty(ability.GroupID))
                {
                    bToggleOff = true;
                    RemoveProperty(ability.GroupID);
                }
            }
            return bToggleOff;
        }

        /// <summary>
        /// The ability fires first. An ability outside any toggle group then switches off all
        /// toggle groups, and the UI is refreshed only if one of them was actually on.
        /// </summary>
        public void TriggerAbility(ITroopAbility ability)
        {
            if (null == ability)
                return;

            ability.OnTrigger(this);

            var bToggleOff = false;
            if (!(ability is ITroopAbilityToggleGroup))
            {
                bToggleOff = ToggleOffAllToggleGroup();
            }

            if (bToggleOff)
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", this, null);
        }

        [HideInInspector]
        public ITroopAbility CurrentActionAbility = null;
        /// <summary>
        /// Returns true when nothing is running or the running ability accepted the interrupt; in
        /// that case other clients are told and the slot is cleared. False leaves the ability
        /// running.
        /// </summary>
        public bool InterruptAbility()
        {
            if (null == CurrentActionAbility)
                return true;
            if (CurrentActionAbility.Interrupt())
            {
                NetworkSceneAssistCurrent.PunAbility_OthersCancelAbility(this, CurrentActionAbility);
                CurrentActionAbility = null;
                return true;
            }
            return false;
        }

        protected NavMeshAgent _agent;
        NavigationWayPointsVisualization _WayPointsVisualization;

        /// <summary>
        /// Per-unit death callback; Awake adds the artillery handler to it.
        /// </summary>
        public Action<TroopUnit> OnUnitDeath;

        [HideInInspector]
        public List<Troop> PassengersInVehicle = null;
        [HideInInspector]
        public Troop VehicleTroop = null;

        /// <summary>
        /// Non-null while the troop is in a tent: orders are recorded, SetDestination only previews
        /// paths, and the troop counts as alive without units.
        /// </summary>
        [HideInInspector]
        public TroopUnitBuildingFunction_TentBase _inTent = null;

        /// <summary>
        /// Non-null while evacuating; ExecuteCommand and SetDestination then return before moving
        /// anything.
        /// </summary>
        [HideInInspector] // 军队疏散（撤离）
        public ItemEvacuatingRoutine _evacuatingRoutine = null;

        /// <summary>
        /// Refreshes offsets from the leader destination, then resets arrival tracking only when
        /// pos falls in a different grid cell than the last order, making all units marching and
        /// none reached. Repeated orders to the same cell keep units that already arrived out of
        /// slot swaps.
        /// </summary>
        protected void InitNavigationData(Vector3 pos)
        {
            UpdateTroopFormation();

            Vector3Int mapGridDest = GameUtility.Position2GridIndexV3(pos, true);
            if (mapGridDest != _lastMapDestination)
            {
                _lastMapDestination = mapGridDest;

                UnitsReachDestination.Clear();
                UnitsMarch.Clear();
                UnitsMarch.AddRange(Units);
            }
        }

        /// <summary>
        /// Negative means no hold, and a positive radius blocks possess-follow movement;
        /// ClearAllSpecialBattleStatus puts it back to -1.
        /// </summary>
        [NonSerialized]
        public float HoldRadius = -1f;

        /// <summary>
        /// Units this troop is locked onto. Update and CoCheckLckedTarget prune dead ones, and
        /// UnlockAllTargetUnits releases the rest.
        /// </summary>
        [NonSerialized]
        public List<TroopUnit> LockTargetUnits = new List<TroopUnit>();

        [NonSerialized]
        public List<TroopUnit> ListAmmoSupplyTargetUnits = new List<TroopUnit>();
        public AmmoConfig AmmoConfig;
        /// <summary>
        /// If a supply run was pending and the captain is alive and not reloading, the captain's
        /// battle is restarted. Each target is told supply is off, then the targets and the config
        /// are cleared.
        /// </summary>
        public void ClearAllAmmoSupplyTarget()
        {
            if (ListAmmoSupplyTargetUnits.Count > 0 && Units.Count > 0 && Units[0] != null && Units[0].IsUnitAlive && !Units[0].InProcessofReloadingAmmo)
            {
                Units[0].BattleMgr.ForceStartBattle();
            }
            foreach (var t in ListAmmoSupplyTargetUnits)
            {
                t.SetAmmoSupplyStatus(this, false);
            }
            ListAmmoSupplyTargetUnits.Clear();

            this.AmmoConfig = null;
        }

        /// <summary>
        /// Only one supply target at a time: earlier targets are cleared before tu is added, and
        /// the monitor is restarted.
        /// </summary>
        public void StartAmmoSupplyMonitor(TroopUnit tu, AmmoConfig config)
        {
            if (null == tu)
                return;

            ClearAllAmmoSupplyTarget();

            this.AmmoConfig = config;

            ListAmmoSupplyTargetUnits.Add(tu);
            if (null != m_lastCoCheckAmmoSupply)
                StopCoroutine(m_lastCoCheckAmmoSupply);
            m_lastCoCheckAmmoSupply = StartCoroutine(CoCheckAmmoSupply());
        }

        public AbilityAmmo_Cancel AmmoCancelOperation = null;
        Coroutine m_lastCoCheckAmmoSupply;
        /// <summary>
        /// Checks once a second. Dead targets are dropped without waiting; the leader and the
        /// captain head for the first live target, and the reload starts once the captain is within
        /// 1.25 units and not already reloading.
        /// </summary>
        IEnumerator CoCheckAmmoSupply()
        {
            var wait1 = new WaitForSeconds(1f);
            while (true)
            {
                if (ListAmmoSupplyTargetUnits.Count == 0)
                {
                    break;
                }

                var t = ListAmmoSupplyTargetUnits[0];
                if (t == null || !t.IsUnitAlive)
                {
                    ListAmmoSupplyTargetUnits.RemoveAt(0);
                    continue;
                }
                // A destination is reissued only when it is more than 1.25 off, so the leader is
                // not re-pathed every second.
                if ((this.Destination - t.transform.position).magnitude > 1.25f)
                    SetDestination(t.transform.position);
                // Reading Captain removes dead units from the front, so Units[0] below is the
                // captain. Its battle is stopped so it keeps walking to the target.
                if (null != Captain)
                {
                    var tu = Units[0];
                    tu.BattleMgr.StopBattle(true);

                    if ((tu.Agent.destination - t.transform.position).magnitude > 1.25f)
                        tu.Agent.SetDestination(t.transform.position);

                    // 如果队长在装弹就不要打断它
                    if (!tu.InProcessofReloadingAmmo)
                    {
                        // Once in range, the reload coroutine takes over; the targets and the
                        // config are cleared here and the monitor ends.
                        if ((tu.transform.position - t.transform.position).magnitude < 1.25f)
                        {
                            StartCoroutine(CoReload(tu, t, this.AmmoConfig));
                            m_lastCoCheckAmmoSupply = null;
                            foreach (var t2 in ListAmmoSupplyTargetUnits)
                            {
                                t2.SetAmmoSupplyStatus(this, false);
                            }
                            ListAmmoSupplyTargetUnits.Clear();
                            this.AmmoConfig = null;
                            yield break;
                        }
                    }
                }
                yield return wait1;
            }
            m_lastCoCheckAmmoSupply = null;
        }

        // 用于计算能力成功之后，士兵需要时间进行整备
        public Coroutine m_lastCoReload;
        /// <summary>
        /// Keeps tu beside the target for the reload time, then adds ammo. The death of either
        /// unit, or a cancel through AmmoCancelOperation, ends it without ammo.
        /// </summary>
        public IEnumerator CoReload(TroopUnit tu, TroopUnit target, AmmoConfig config)
        {
            tu.InProcessofReloadingAmmo = true;

            // Defaults to 5 seconds, replaced by the target's IAmmo reload time when it has one.
            float duration = 5f;
            if (null != target)
            {
                var ammoItem = target.GetComponentInChildren<IAmmo>();
                if (null != ammoItem)
                {
                    duration = ammoItem.ReloadDuration;
                }
            }

            bool continueProceed = false;

            if (null != tu)
            {
                // Obstacle avoidance is switched off so the unit can stand right against the
                // target; it is switched back on one second after the reload ends.
                tu.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
            }

            var troop = tu.ParentTroop;

            troop.AmmoCancelOperation?.Add2UI(this);

            // The leader is frozen during the reload, while the units keep their own agents.
            troop.TroopEnabled = false;
            while (true)
            {
                duration -= Time.deltaTime;
                if (duration <= 0)
                {
                    continueProceed = true;
                    break;
                }
                else if (null == tu || !tu.IsUnitAlive || null == target || !target.IsUnitAlive)
                {
                    break;
                }

                if (null != troop.AmmoCancelOperation && troop.AmmoCancelOperation.ShouldCancelAmmoOperation)
                {
                    troop.AmmoCancelOperation = null;
                    break;
                }

                // The unit follows a target that drifts more than 0.5 away.
                if ((tu.transform.position - target.transform.position).magnitude > 0.5f)
                {
                    tu.Agent.SetDestination(target.transform.position);
                }

                yield return null;
            }

            troop.AmmoCancelOperation?.RemoveFromUI(this);

            troop.TroopEnabled = true;
            if (continueProceed)
            {
                ReloadAmmo(target, config);
            }

            tu.InProcessofReloadingAmmo = false;

            tu.BattleMgr.ForceStartBattle();
            // The troop is then ordered to move-attack where the unit stands, with a temporary
            // priority of 0, below the 50, 90 and 100 that DestinationPriority otherwise returns.
            tu.ParentTroop.ExecuteCommandToPostionTemporarilyChangeDestinationPriority(tu.transform.position, TroopCommandEnum.MOVEATTACK, 0);

            // Avoidance is restored only if no new reload has started in the meantime.
            yield return new WaitForSeconds(1.0f);
            if (null != tu)
            {
                if (!tu.InProcessofReloadingAmmo)
                    tu.Agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
            }
        }

        /// <summary>
        /// Adds an Ammo component when the target lacks one, then loads it from config.
        /// </summary>
        public void ReloadAmmo(TroopUnit tutarget, AmmoConfig config)
        {
            var ammoCmp = tutarget.gameObject.AddComponentIfNotExists<Ammo>();
            ammoCmp.AddAmmo(config);
        }

        Coroutine m_lastCoCheckLckedTarget;

        /// <summary>
        /// Only one monitor runs; a new call restarts it.
        /// </summary>
        public void StartLockTargetsMonitor()
        {
            if (null != m_lastCoCheckLckedTarget)
                StopCoroutine(m_lastCoCheckLckedTarget);

            m_lastCoCheckLckedTarget = StartCoroutine(CoCheckLckedTarget());
        }
        
        /// <summary>
        /// Each second, drops dead targets and siege machines whose troop already has operators.
        /// With none left, the troop move-attacks its own position and the monitor stops; otherwise
        /// it heads for the target nearest to the troop.
        /// </summary>
        IEnumerator CoCheckLckedTarget()
        {
            var wait1 = new WaitForSeconds(1f);
            while (true)
            {
                yield return wait1;

                for (int i = LockTargetUnits.Count - 1; i >= 0; --i)
                {
                    var tu = LockTargetUnits[i];
                    if (null == tu || !tu.IsUnitAlive)
                    {
                        LockTargetUnits.RemoveAt(i);
                        continue;
                    }

                    if (null != tu.ParentTroop && tu.ParentTroop.HasOperators && tu.ContainProperty("SiegeMachineNeedOperator"))
                    {
                        LockTargetUnits.RemoveAt(i);
                        continue;
                    }
                }

                if (LockTargetUnits.Count == 0)
                {
                    m_lastCoCheckLckedTarget = null;
                    ExecuteCommandToPostion(this.transform.position, TroopCommandEnum.MOVEATTACK);
                    yield break;
                }

                LockTargetUnits.Sort(
                    new Comparison<TroopUnit>((TroopUnit a, TroopUnit b) =>
                    {
                        if ((a.AgentPosition - this.transform.position).sqrMagnitude < (b.AgentPosition - this.transform.position).sqrMagnitude)
                            return -1;
                        return 1;
                    }
                    ));

                var t = LockTargetUnits[0];
                // A building target is not approached; the loop waits one frame, then the usual
                // second, before checking again.
                if (t.IsBuilding)
                {
                    yield return null;
                    continue;
                }

                var pos = GameUtility.NormalizePositionV3(t.AgentPosition, true);

                // Only the leader is re-pathed. Units get fresh slots and unfinished flags but no
                // SetDestination call here.
                Agent.SetDestination(pos);
                foreach (var tu in Units)
                {
                    NavMeshHit navHit;
                    NavMesh.SamplePosition(pos + tu.PositionOffsetInTroop, out navHit, 2.5f, tu.Agent.areaMask);
                    tu.DesiredAgentDestination = navHit.position;
                    tu.TroopCommandFinished = false;
                }
            }
        }

        [NonSerialized]
        public TroopOperator TroopOperatorCandidate = null;
        /// <summary>
        /// Leaves operator candidacy, releases locked targets and hides their markers if this troop
        /// is selected, cancels hold, stops the lock monitor and ends any ammo supply.
        /// </summary>
        public void ClearAllSpecialBattleStatus()
        {
            if (null != TroopOperatorCandidate)
            {
                TroopOperatorCandidate.RemoveOperatorCandidate(this);
            }
            TroopOperatorCandidate = null;

            UnlockAllTargetUnits();

            if (Singleton<TroopMgr>.shared.TroopSelected == this)
            {
                Singleton<TroopMgr>.shared.ShowLockedUnits(this, false);
            }

            HoldRadius = -1f;
            if (AbilityHold.IsOwner(this))
            {
                AbilityHold.Show(this);
            }


            if (null != m_lastCoCheckLckedTarget)
            {
                StopCoroutine(m_lastCoCheckLckedTarget);
                m_lastCoCheckLckedTarget = null;
            }

            // Supply targets are released before the supply monitor is stopped.
            ClearAllAmmoSupplyTarget();

            if (null != m_lastCoCheckAmmoSupply)
            {
                StopCoroutine(m_lastCoCheckAmmoSupply);
                m_lastCoCheckAmmoSupply = null;
            }

        }

        /// <summary>
        /// Each locked unit is told it is released, then the list is emptied.
        /// </summary>
        public void UnlockAllTargetUnits()
        {
            foreach (var t in LockTargetUnits)
            {
                if (null != t)
                    t.SetLockedStatus(this, false);
            }
            LockTargetUnits.Clear();
        }

        /// <summary>
        /// Notifies abilities in every pushed list and in ListAbility. Because |= does not
        /// short-circuit, every call runs even after one returns true, and the UI is refreshed if
        /// any returned true.
        /// </summary>
        public void EnterSpecialStatus(string statusName)
        {
            var bToggleOff = false;

            foreach (var list in _ListOfListAbility.EmptyIfNull())
            {
                if (list.IsNullOrEmpty())
                    continue;
                foreach (ITroopAbility ability in list)
                {
                    if (null != ability)
                        bToggleOff |= ability.OnTroopSpecialStatusEnter(this, statusName);
                }
            }
            foreach (var ability in ListAbility.EmptyIfNull())
            {
                if (null != ability)
                    bToggleOff |= ability.OnTroopSpecialStatusEnter(this, statusName);
            }

            if (bToggleOff)
                Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", this, null);
        }

        /// <summary>
        /// True inside a tent or under the limitless-tent property.
        /// </summary>
        public bool IsTroopInTent
        {
            get
            {
                if (null != _inTent)
                    return true;

                if (Property(TroopUnitBuildingFunction_Tent_Limitless.KeyTroopUnitBuildingFunction_Tent_Limitless, false))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Alive with units or a possessed unit, while escorting a troop that has operators, or in
        /// a tent of either kind; DestroyTroop and GetSaveData both rely on this.
        /// </summary>
        public bool IsTroopAlive
        {
            get
            {
                if (Units.Count > 0 || HasPossessUnit)
                    return true;

                {
                    if (null != EscortTarget && EscortTarget.HasOperators)
                        return true;
                }

                if (null != _inTent)
                    return true;

                if (Property(TroopUnitBuildingFunction_Tent_Limitless.KeyTroopUnitBuildingFunction_Tent_Limitless, false))
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Toggles the path visualiser and, when showing, spawns a short-lived tips effect at the
        /// leader's destination.
        /// </summary>
        public void ShowWayPoints(bool show)
        {
            if (null != _WayPointsVisualization)
                _WayPointsVisualization.Show(show);
            if (show)
            {
                var prefab = Resources.Load<GameObject>("Game/VisualEffect/WayPointsTips");
                if (null != prefab && Agent.enabled)
                {
                    var wpt = GameObject.Instantiate<GameObject>(prefab);
                    wpt.transform.position = Agent.destination;
                    GameObject.Destroy(wpt, 0.48888892f);
                }
            }
        }

        /// <summary>
        /// The out parameter lets the hook replace TroopCommand with a new record before the
        /// command is sent on.
        /// </summary>
        public delegate void BeforeExecuteCommandFunc<T1>(out T1 b);
        public BeforeExecuteCommandFunc<TroopCommandData> BeforeExecuteCommand;

        bool _selected;
        /// <summary>
        /// Selection is passed on to every non-null unit.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                _selected = value;

                foreach (var u in Units)
                {
                    if (null == u)
                        continue;
                    u.Selected = value;
                }
            }
        }

        /// <summary>
        /// 0 without a PhotonView; PunTroopMergeArray skips such troops.
        /// </summary>
        public int ViewId
        {
            get
            {
                if (null == m_view)
                    return 0;
                return m_view.ViewID;
            }
        }

        public TroopPhotonData PhotonData { get; set; }

        public bool InChargeOfThisView
        {
            get
            {
                return Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view);
            }
        }

        public Texture2D CustomSkin { get; set; }

        public void ChangeCustomSkin(Texture2D tex)
        {
            CustomSkin = tex;
            foreach (var tu in Units)
            {
                if (null != tu && null != tu.dmgTexController)
                    tu.dmgTexController.ChangeCustomSkin(tex);
            }
        }

        /// <summary>
        /// Runs on clients that receive a troop created by another client; the creator returns at
        /// once. The troop is marked initialised so Init will not run again, then rebuilt from the
        /// bytes in InstantiationData. Each stage has its own try, so one failure does not stop the
        /// rest.
        /// </summary>
        public void OnPhotonInstantiate(PhotonMessageInfo info)
        {
            if (info.Sender.IsLocal)
                return;

            _init = true;
            Singleton<TroopMgr>.shared.Register(this);

            object[] instantiationData = info.photonView.InstantiationData;
            if (null == instantiationData || instantiationData.Length == 0)
                return;

            TroopPhotonData photonData = null;
            // Data that cannot be decoded leaves PhotonData null and ends setup right after
            // registration.
            try
            {
                photonData = TroopPhotonData.FromBinary((byte[])instantiationData[0]);
            }
            catch { }
            PhotonData = photonData;
            if (null == photonData)
                return;

            try
            {
                GroupID = photonData.GroupID;
            }
            catch { }

            try
            {
                if (null != photonData.BaseInfo && !string.IsNullOrEmpty(photonData.BaseInfo.TroopDataName))
                {
                    string troopDataName = photonData.BaseInfo.TroopDataName;
                    // TroopData is looked up by name under Resources and cloned, with its portrait
                    // cloned and regenerated. Failing that, the TroopDataMgr copy with that file
                    // name is used as it is, and as a last resort an empty TroopData is created.
                    var troopData = Resources.Load<TroopData>("Game/TroopData/" + troopDataName);
                    if (null != troopData)
                    {
                        Data = troopData.Clone();
                        Data.CustomizedPortrait = troopData.CustomizedPortrait.Clone();
                        Data.CustomizedPortrait.GeneratePortrait();
                    }

                    if (null == Data)
                    {
                        var dataByFileName = CurrentBaseT<TroopDataMgr>.current?.TroopDataByFileName(troopDataName);
                        if (null != dataByFileName)
                            Data = dataByFileName;
                    }
                }
            }
            catch { }

            if (null == Data)
                Data = ScriptableObject.CreateInstance<TroopData>();

            // Prefab addresses are Resources paths, and empty ones keep what Data already had.
            try
            {
                if (null != photonData.BaseInfo)
                {
                    if (!string.IsNullOrEmpty(photonData.BaseInfo.PrefabTroopAddress))
                        Data.PrefabTroop = Resources.Load<GameObject>(photonData.BaseInfo.PrefabTroopAddress);
                    if (!string.IsNullOrEmpty(photonData.BaseInfo.PrefabUnitAddress))
                        Data.PrefabTroopUnit = Resources.Load<GameObject>(photonData.BaseInfo.PrefabUnitAddress);
                    if (!string.IsNullOrEmpty(photonData.BaseInfo.PrefabHeroAddress))
                        Data.PrefabHero = Resources.Load<GameObject>(photonData.BaseInfo.PrefabHeroAddress);
                    Data.InitUnitCount = photonData.BaseInfo.InitUnitCount;
                }
            }
            catch { }

            // Unit and hero stat blocks are copied into the hero save data. When neither was sent,
            // the hero save data is dropped, and the battle-data step below then does nothing.
            try
            {
                if (null == Data.TheHeroSaveData)
                    Data.TheHeroSaveData = new HeroSaveData();

                bool hasProperty = false;
                if (null != photonData.UnitProperty)
                {
                    Data.TheHeroSaveData.UnitHP.CopyData(photonData.UnitProperty.UnitHP);
                    Data.TheHeroSaveData.UnitAtk.CopyData(photonData.UnitProperty.UnitAtk);
                    Data.TheHeroSaveData.UnitKnockDown.CopyData(photonData.UnitProperty.UnitKnockDown);
                    Data.TheHeroSaveData.UnitKnockDownResist.CopyData(photonData.UnitProperty.UnitKnockDownResist);
                    hasProperty = true;
                }
                if (null != photonData.HeroProperty)
                {
                    Data.TheHeroSaveData.HeroHP.CopyData(photonData.HeroProperty.HeroHP);
                    Data.TheHeroSaveData.HeroAtk.CopyData(photonData.HeroProperty.HeroAtk);
                    Data.TheHeroSaveData.HeroKnockDown.CopyData(photonData.HeroProperty.HeroKnockDown);
                    Data.TheHeroSaveData.HeroKnockDownResist.CopyData(photonData.HeroProperty.HeroKnockDownResist);
                    hasProperty = true;
                }
                if (!hasProperty)
                    Data.TheHeroSaveData = null;
            }
            catch { }

            try
            {
                if (null != Data.TheHeroSaveData)
                {
                    Data.TheHeroSaveData.UnitBattleData = photonData.UnitBattleData;
                    Data.TheHeroSaveData.HeroBattleData = photonData.HeroBattleData;
                }
            }
            catch { }

            // The ability list is rebuilt from the sent data, and each entry is also instantiated
            // through AddAbility.
            try
            {
                Data.ListAbility.Clear();
                if (null != photonData.AbilityData && null != photonData.AbilityData.Abilities)
                {
                    foreach (var abilityData in photonData.AbilityData.ToTroopAbilityData())
                    {
                        Data.ListAbility.Add(abilityData);
                        AddAbility(abilityData, -1);
                    }
                }
            }
            catch { }

            try
            {
                // Kill coin and kill exp are kept as troop properties; the two-argument
                // AddProperty also sends them to other clients.
                if (null != photonData.BaseInfo)
                {
                    AddProperty("UnitKillCoin", photonData.BaseInfo.UnitKillCoin);
                    AddProperty("UnitKillExp", photonData.BaseInfo.UnitKillExp);
                }
            }
            catch { }

            var view = GetComponent<PhotonView>();
            // A client that is not in charge of the view disables the leader agent.
            if (null != view && !Singleton<SWSNetworkManager>.shared.InChargeOfThisView(view) && null != _agent)
                _agent.enabled = false;
        }

        /// <summary>
        /// Applies equipment effects again after the troop is recreated.
        /// </summary>
        public void ApplyAdditionalPropertiesAfterRecreate()
        {
            ApplyEquipmentAfterRecreate();
        }

        /// <summary>
        /// Hero and unit effects are collected separately, and a failure leaves that effect null.
        /// Each unit then gets the hero or the unit effect according to IsHero.
        /// </summary>
        public void ApplyEquipmentAfterRecreate()
        {
            EquipEffectData heroEffect = null;
            EquipEffectData unitEffect = null;
            try
            {
                BoltTroopUpdateEquipment.CollectEquipEffect(Data.TheHeroSaveData.HeroAppearanceSlotSaveDatas, out heroEffect);
            }
            catch { }
            try
            {
                BoltTroopUpdateEquipment.CollectEquipEffect(Data.TheHeroSaveData.UnitAppearanceSlotSaveDatas, out unitEffect);
            }
            catch { }
            try
            {
                for (int i = 0; i < Units.Count; ++i)
                {
                    var tu = Units[i];
                    if (tu.IsHero)
                        BoltTroopUpdateEquipment.UpdateUnitData(tu, heroEffect);
                    else
                        BoltTroopUpdateEquipment.UpdateUnitData(tu, unitEffect);
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns null without Data or when serialisation throws.
        /// </summary>
        public byte[] CreateEquipmentPhotonData(List<EquipmentBaseDataWrapper> equips, bool updateHeroEquip, bool updateUnitEquip, bool appearanceOnly = false)
        {
            try
            {
                if (null == Data)
                    return null;

                var equipData = new EquipmentPhotonData();
                equipData.SerializeEquipment(equips);
                equipData.UpdateHeroEquip = updateHeroEquip;
                equipData.UpdateUnitEquip = updateUnitEquip;
                equipData.AppearanceOnly = appearanceOnly;
                return ProtoBufUtil.ToBinary(equipData);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Wraps any value for ProtoBuf; null input or a failed serialisation gives null.
        /// </summary>
        public byte[] CreateObjectPhotonData(object val)
        {
            try
            {
                if (null == val)
                    return null;
                return ProtoBufUtil.ToBinary(new ProtoBufUtil.ObjectDataWrapper(val));
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Sends equipment to other clients by default; does nothing in single player or without a
        /// view.
        /// </summary>
        public void PunOthersClientUpdateEquip(List<EquipmentBaseDataWrapper> equips, bool updateHeroEquip, bool updateUnitEquip, RpcTarget target = RpcTarget.Others, bool appearanceOnly = false)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersClientUpdateEquip", target, CreateEquipmentPhotonData(equips, updateHeroEquip, updateUnitEquip, appearanceOnly));
            }
        }

        /// <summary>
        /// Writes the field, not the property, so no further RPC is sent.
        /// </summary>
        [PunRPC]
        public void Internal_RPCOthersUpdateTroopReadableGroupName(string name)
        {
            TroopFriendlyGroupName = name;
        }

        [PunRPC]
        public void Internal_RPCOthersUpdateTroopReadableName(string name)
        {
            TroopFriendlyName = name;
        }

        [PunRPC]
        public void Internal_PunRpcOthersClientUpdateEquip(byte[] data)
        {
            try
            {
                if (null == data)
                    return;
                var equipData = ProtoBufUtil.FromBinary<EquipmentPhotonData>(data);
                equipData.DeserializeEquipment();
                BoltTroopUpdateEquipment.UpdateTroopEquipment(this, equipData.ListEquipmentDeserialized, equipData.UpdateHeroEquip, equipData.UpdateUnitEquip, equipData.AppearanceOnly);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public void PunOthersClientAddProperty(string key, object value, RpcTarget target = RpcTarget.Others)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersAddProperty", target, key, CreateObjectPhotonData(value));
            }
        }

        /// <summary>
        /// Applies a property sent by another client. Null or empty input is ignored, and the value
        /// is stored without being broadcast again.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersAddProperty(string p, byte[] value)
        {
            try
            {
                if (null == value)
                    return;
                if (string.IsNullOrEmpty(p))
                    return;
                object obj = ProtoBufUtil.FromBinary<ProtoBufUtil.ObjectDataWrapper>(value).GetObj();
                if (null == obj)
                    return;
                AddProperty(p, obj, false);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public void PunOthersClientUpdateInitUnitCount(int count, RpcTarget target = RpcTarget.Others)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOtherUpdateInitUnitCount", target, count);
            }
        }

        [PunRPC]
        public void Internal_PunRpcOtherUpdateInitUnitCount(int count)
        {
            try
            {
                Data.InitUnitCount = count;
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public void PunOthersClientAddUnitCount(int deltaUnitCount, RpcTarget target = RpcTarget.Others)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcAddUnit", target, deltaUnitCount);
            }
        }

        /// <summary>
        /// Adds a delta rather than setting the count.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcAddUnit(int deltaUnitCount)
        {
            if (null != Data)
                Data.InitUnitCount += deltaUnitCount;
        }

        public void PunOthersClientUnitProperty(string key, bool captainOnly, bool add)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRPCOthersClientUnitProperty", RpcTarget.Others, key, captainOnly, add);
            }
        }

        /// <summary>
        /// captainOnly targets Units[0] only, otherwise every unit. Adding to all units skips those
        /// that already hold the key, and errors are swallowed.
        /// </summary>
        [PunRPC]
        public void Internal_PunRPCOthersClientUnitProperty(string key, bool captainOnly, bool add)
        {
            if (Units.Count == 0)
                return;

            try
            {
                if (add)
                {
                    if (captainOnly)
                    {
                        Units[0].AddProperty(key);
                    }
                    else
                    {
                        foreach (var tu in Units)
                        {
                            if (!tu.ContainProperty(key))
                                tu.AddProperty(key);
                        }
                    }
                }
                else if (captainOnly)
                {
                    Units[0].RemoveProperty(key);
                }
                else
                {
                    foreach (var tu in Units)
                    {
                        tu.RemoveProperty(key);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Receivers run OnTroopUnitsReady with overwrite.
        /// </summary>
        public void PunOthersClienTroopReady()
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersClienTroopReady", RpcTarget.Others);
            }
        }

        /// <summary>
        /// Same dispatch as PunDestroyTroop: direct in single player, RPC to all clients otherwise.
        /// </summary>
        public void PunUnRegisterTroop()
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunUnRegisterTroop();
                return;
            }

            if (null != m_view)
            {
                m_view.RPC("Internal_PunUnRegisterTroop", RpcTarget.All);
            }
        }

        [PunRPC]
        public void Internal_PunUnRegisterTroop()
        {
            Singleton<TroopMgr>.shared.UnRegister(this);
        }

        /// <summary>
        /// Unlike the Pun*Others helpers, this targets all clients, the sender included, and the
        /// value must be of a type Photon can serialise.
        /// </summary>
        public void PunTroopAddProperty(string key, object value)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                Internal_PunTroopAddProperty(key, value);
                return;
            }

            if (null != m_view)
            {
                m_view.RPC("Internal_PunTroopAddProperty", RpcTarget.All, key, value);
            }
        }

        [PunRPC]
        public void Internal_PunTroopAddProperty(string key, object value)
        {
            AddProperty(key, value);
        }

        [PunRPC]
        public void Internal_PunRpcOthersClienTroopReady()
        {
            OnTroopUnitsReady(true);
        }

        public void PunOthersUpdateKillCoin(int value, bool unit, bool hero)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersUpdateKillCoin", RpcTarget.Others, value, unit, hero);
            }
        }

        public void PunOthersUpdateKillCoinIncrease(float value, bool unit, bool hero)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersUpdateKillCoinIncrease", RpcTarget.Others, value, unit, hero);
            }
        }

        /// <summary>
        /// Unit values go to Data and to every non-hero unit; hero values go to Data and to
        /// Units[0] only when it is a hero. An empty troop ignores the call, Data included.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersUpdateKillCoin(int value, bool changeunit, bool changehero)
        {
            if (Units.Count == 0)
                return;

            if (changeunit)
            {
                if (null != Data)
                    Data.UnitKillCoin = value;
                foreach (var tu in Units)
                {
                    if (!tu.IsHero)
                        tu.UnitKillCoin = value;
                }
            }

            if (changehero)
            {
                if (null != Data)
                    Data.HeroKillCoin = value;
                if (null != Units[0] && Units[0].IsHero)
                    Units[0].UnitKillCoin = value;
            }
        }

        /// <summary>
        /// Same unit and hero split as the kill-coin handler, for the float increase value.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersUpdateKillCoinIncrease(float value, bool changeunit, bool changehero)
        {
            if (Units.Count == 0)
                return;

            if (changeunit)
            {
                if (null != Data)
                    Data.UnitKillCoinIncrease = value;
                foreach (var tu in Units)
                {
                    if (!tu.IsHero)
                        tu.UnitKillCoinIncrease = value;
                }
            }

            if (changehero)
            {
                if (null != Data)
                    Data.HeroKillCoinIncrease = value;
                if (null != Units[0] && Units[0].IsHero)
                    Units[0].UnitKillCoinIncrease = value;
            }
        }

        public void PunOthersUpdateKillExp(int value, bool unit, bool hero)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersUpdateKillExp", RpcTarget.Others, value, unit, hero);
            }
        }

        public void PunOthersUpdateKillExpIncrease(float value, bool unit, bool hero)
        {
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
            {
                m_view.RPC("Internal_PunRpcOthersUpdateKillExpIncrease", RpcTarget.Others, value, unit, hero);
            }
        }

        /// <summary>
        /// Same unit and hero split as the kill-coin handler, applied to kill experience.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersUpdateKillExp(int value, bool changeunit, bool changehero)
        {
            if (Units.Count == 0)
                return;

            if (changeunit)
            {
                if (null != Data)
                    Data.UnitKillExp = value;
                foreach (var tu in Units)
                {
                    if (!tu.IsHero)
                        tu.UnitKillExp = value;
                }
            }

            if (changehero)
            {
                if (null != Data)
                    Data.HeroKillExp = value;
                if (null != Units[0] && Units[0].IsHero)
                    Units[0].UnitKillExp = value;
            }
        }

        /// <summary>
        /// Same unit and hero split, applied to the kill-experience increase.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersUpdateKillExpIncrease(float value, bool changeunit, bool changehero)
        {
            if (Units.Count == 0)
                return;

            if (changeunit)
            {
                if (null != Data)
                    Data.UnitKillExpIncrease = value;
                foreach (var tu in Units)
                {
                    if (!tu.IsHero)
                        tu.UnitKillExpIncrease = value;
                }
            }

            if (changehero)
            {
                if (null != Data)
                    Data.HeroKillExpIncrease = value;
                if (null != Units[0] && Units[0].IsHero)
                    Units[0].UnitKillExpIncrease = value;
            }
        }

        /// <summary>
        /// Exceptions from the RPC call, such as one for a value Photon cannot serialise, are
        /// swallowed.
        /// </summary>
        public void PunOthersUpdateTroopProperty(string key, object value)
        {
            try
            {
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
                {
                    m_view.RPC("Internal_PunRpcOthersUpdateTroopProperty", RpcTarget.Others, key, value);
                }
            }
            catch { }
        }

        [PunRPC]
        public void Internal_PunRpcOthersUpdateTroopProperty(string key, object value)
        {
            try
            {
                AddProperty(key, value);
            }
            catch { }
        }

        public void PunOthersRemoveTroopProperty(string key)
        {
            try
            {
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
                {
                    m_view.RPC("Internal_PunRpcOthersRemoveTroopProperty", RpcTarget.Others, key);
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes the key locally without sending the removal again.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcOthersRemoveTroopProperty(string key)
        {
            try
            {
                RemoveProperty(key);
            }
            catch { }
        }

        public void PunOthersShowCustomSkin(int index)
        {
            try
            {
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
                {
                    m_view.RPC("Internal_PunRpcOthersShowCustomSkin", RpcTarget.Others, index);
                }
            }
            catch { }
        }

        [PunRPC]
        public void Internal_PunRpcOthersShowCustomSkin(int index)
        {
            try
            {
                EmotionHotKey.ShowCustomSkin(this, index);
            }
            catch { }
        }

        /// <summary>
        /// Only the prefab's name is sent; receivers look the ability up by that name.
        /// </summary>
        public void PunTroopOthersLearnAbility(GameObject abilityPrefab, int OptionIfExisting, int InitLevel, int InitMaxCount, int InitCount)
        {
            try
            {
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
                {
                    m_view.RPC("Internal_PunRpcTroopOthersLearnAbility", RpcTarget.Others, abilityPrefab.name, OptionIfExisting, InitLevel, InitMaxCount, InitCount);
                }
            }
            catch { }
        }

        /// <summary>
        /// An unknown ability name is ignored.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcTroopOthersLearnAbility(string abilityName, int OptionIfExisting, int InitLevel, int InitMaxCount, int InitCount)
        {
            var ability = CurrentBaseT<AbilityMgr>.current.AbilityByName(abilityName);
            if (null == ability)
                return;

            BoltTroopLearnAbility.Static_BoltTroopLearnAbility(this, ability.gameObject, OptionIfExisting, InitLevel, InitMaxCount, InitCount);
        }

        /// <summary>
        /// Troops are sent as view IDs; entries that are not troops, or have no view, are skipped.
        /// </summary>
        public void PunTroopMergeArray(object[] array, int option)
        {
            try
            {
                if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer && null != m_view)
                {
                    var viewIds = new List<int>();
                    foreach (var obj in array)
                    {
                        var troop = obj as Troop;
                        // The cast to object makes the null test a plain reference check instead
                        // of Unity's overloaded comparison.
                        if ((object)troop != null && troop.ViewId != 0)
                            viewIds.Add(troop.ViewId);
                    }
                    m_view.RPC("Internal_PunRpcTroopMergeArray", RpcTarget.Others, viewIds.ToArray(), option);
                }
            }
            catch { }
        }

        /// <summary>
        /// IDs that no longer resolve are skipped. The merge runs when at least one troop remains,
        /// with option cast back to the merge enum.
        /// </summary>
        [PunRPC]
        public void Internal_PunRpcTroopMergeArray(int[] troopIDs, int option)
        {
            try
            {
                var troops = new List<object>();
                foreach (var id in troopIDs)
                {
                    var troop = Singleton<SWSNetworkManager>.shared.ComponentByViewID<Troop>(id);
                    if (null != troop)
                        troops.Add(troop);
                }

                if (troops.Count > 0)
                    BoltTroopMergeArray.MergeTroop(troops.ToArray(), (BoltTroopMergeArray.MergeOptionMaxUnit)option);
            }
            catch { }
        }
    }

}
