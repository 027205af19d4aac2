/*
 * A jump attack: the player picks a landing point below the troop with a range indicator, and
 * every living unit jumps from a slot near the troop down to a slot around that point, damaging
 * enemies where it lands. OnTrigger, or BoltTriggerAbility with a Vector3 parameter, sets up the
 * indicator, whose click runs OnClick. OnClick builds both slot sets with CalculateFormation and
 * gives each unit's Ability_JumpSlash_WorkerThread one start/end pair. Workers register in
 * ability_worker_threads, call OnWorkerThreadStart as they take off and OnWorkerThreadFinished
 * when done, and Interrupt and IsAllFinished work from that list.
 */
using Mivador.Weapon;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

namespace Mivador.Unit
{
    public class Ability_JumpSlash : TroopAbilityUpgradableT<Ability_JumpSlash.Data>, ITroopAbilityWorkerThreadMgr,
        ITroopAbilityHasTargetSelector, IBoltTriggerAbility, ITroopAbilityRangeConstraint
    {
        /// <summary>
        /// Per-level values read through DataByLevelStartFrom1. N_DamageTimes multiplies the unit's
        /// DefaultDamage on landing, CD becomes the cooldown in Init, and S_DamageRadius appears
        /// here only in the description text.
        /// </summary>
        [System.Serializable]
        public class Data
        {
            [Header("伤害倍数")]
            public float N_DamageTimes;
            [Header("伤害半径")]
            public float S_DamageRadius;
            [Header("技能 CD")]
            public float CD;
        }

        [Header("格子指示")]
        public GameObject PrefabRangeIndicator;
        /// <summary>
        /// Upper bound on how far below the indicator a target may lie; the grid check also
        /// requires a drop of more than 2 m.
        /// </summary>
        [Header("发动技能最大许可落差, （单位：米）")]
        public float MaxHeightThatCanUseThisAbility = 7.6f;
        [Header("击打地面特效")]
        public GameObject PrefabHitEffect;
        /// <summary>
        /// Troop from the latest trigger. OnClick acts on it, and OnWorkerThreadFinished clears its
        /// CurrentActionAbility.
        /// </summary>
        protected Troop _lastTroop;
        /// <summary>
        /// Created on the first trigger and reused afterwards; its position is the jump's start
        /// point in OnClick.
        /// </summary>
        protected GameObject _Indicator;
        /// <summary>
        /// Workers currently running this ability. They add themselves when their run begins and
        /// are removed as each one finishes.
        /// </summary>
        [HideInInspector] protected List<ITroopAbilityWorkerThread> ability_worker_threads = new List<ITroopAbilityWorkerThread>();
        protected override object[] GetDescriptionParams()
        {
            Data data = DataByLevelStartFrom1(AbilityLevel);
            return new object[] { data.S_DamageRadius, data.N_DamageTimes};
        }
        public override void Init()
        {
            base.Init();
            CD = DataByLevelStartFrom1(AbilityLevel).CD;
        }
        /// <summary>
        /// 根据等级获取改变之后的描述
        /// </summary>
        public override string DescriptionByLevelStartFrom1(int level)
        {
            string ss = "";
            try
            {
                string desc = LocalizedDataDescription();
                Data d = DataByLevelStartFrom1(level);
                ss = desc.Replace("{0}", FormatColor(d.S_DamageRadius.ToString(), "#FF0000"))
                    .Replace("{1}", FormatColor(d.N_DamageTimes.ToString(), "#FF0000"));
                ss += CoolDownDescription(ActualCD(d.CD));
            }
            catch { }
            return ss;
        }
        /// <summary>
        /// Returns world positions on the NavMesh for the troop's slots around target_pos. Slot
        /// offsets come from one of three sources: the grid cell's custom formation, the troop's
        /// own formation when the cell's RowCol is zero, or a formation sized by RowCol. An offset
        /// is kept only if NavMesh sampling within 0.5 m lands on the same normalized position.
        /// With check_connected, it is also kept only if a path from the captain's agent reaches
        /// it, and then the path's last corner is used.
        /// </summary>
        protected Vector3[] CalculateFormation(Troop troop, Vector3 target_pos, bool check_connected)
        {
            List<Vector3> sublist = new List<Vector3>();
            //check
            Vector2Int rowcol = GameUtility.Position2GridIndex(target_pos);
            IMapGridInfo mgi = Singleton<MapGridMgr>.shared.GridInfo(rowcol, target_pos);
            // A RowCol side of 0 counts as floor. So (0,3) gives 15 slots, (2,3) gives 6, and the
            // zero-RowCol case caps at 25 or the unit count, whichever is smaller.
            int floor = 5;
            int cnt = floor * floor;
            if(mgi.IsCustomFormationPosition && mgi.CustomFormationPosition.Length>0){
                sublist.AddRange(mgi.CustomFormationPosition);
                cnt = mgi.CustomFormationPosition.Length;
            }
            else if (mgi.RowCol == Vector2Int.zero)
            {
                sublist.AddRange(TroopFormation.UpdateTroopFormation(troop));
                cnt = Mathf.Min(troop.Units.Count, cnt);
            }
            else
            {
                if (0 == mgi.RowCol.x)
                {
                    cnt = floor * mgi.RowCol.y;
                }
                else if (0 == mgi.RowCol.y)
                {
                    cnt = floor * mgi.RowCol.x;
                }
                else
                {
                    cnt = mgi.RowCol.x * mgi.RowCol.y;
                }
                // If the cell faces within about 45° of world forward (|cos| ≥ 0.707), RowCol is
                // used as given. Otherwise rows and columns are swapped before building the
                // formation, and troop.RowCol is set to match.
                if (Mathf.Abs(Vector3.Dot(mgi.Forward, Vector3.forward)) >= 0.707f) // vertical
                {
                    troop.RowCol = mgi.RowCol;
                    sublist.AddRange(TroopFormation.UpdateTroopFormation(troop, cnt, mgi.RowCol));
                }
                else // horizental
                {
                    Vector2Int reserve = mgi.RowCol;
                    reserve.x = mgi.RowCol.y;
                    reserve.y = mgi.RowCol.x;
                    troop.RowCol = reserve;
                    sublist.AddRange(TroopFormation.UpdateTroopFormation(troop, cnt, reserve));
                }
                if (0 == mgi.RowCol.x)
                {
                    cnt = floor * mgi.RowCol.y;
                }
                else if (0 == mgi.RowCol.y)
                {
                    cnt = floor * mgi.RowCol.x;
                }
                else
                {
                    cnt = mgi.RowCol.x * mgi.RowCol.y;
                }
            }
            // Slots beyond cnt are dropped, keeping the first cnt in order.
            if (sublist.Count > cnt)
            {
                Vector3[] a = new Vector3[cnt];
                for (int i = 0; i < cnt; i++)
                {
                    a[i] = sublist[i];
                }
                sublist.Clear();
                sublist.AddRange(a);
            }
            // The request taken here is held while slots are sampled and released just before
            // returning.
            string req = Singleton<GateLinkMgr>.shared.RequestLinkUpdate(troop.GroupID);
            var filter = new NavMeshQueryFilter();
            filter.agentTypeID = troop.Agent.agentTypeID;
            filter.areaMask = -1;
            {
                // i only advances when a slot is kept, so RemoveAt never skips the next entry. The
                // result may hold fewer slots than cnt, or none at all.
                for (int i = 0; i < sublist.Count;)
                {
                    var t = target_pos + sublist[i];
                    if (NavMesh.SamplePosition(t, out var nmh_t, 0.5f, NavMesh.AllAreas))
                    {
                        var pt = GameUtility.NormalizePositionV3(nmh_t.position);
                        var pm = GameUtility.NormalizePositionV3(t);
                        var path = new UnityEngine.AI.NavMeshPath();
                        // A slot is rejected when its sampled NavMesh point normalizes to a
                        // different position than the requested one.
                        if (pt == pm)
                        {
                            if (!check_connected)
                            {
                                sublist[i] = nmh_t.position;
                                i++;
                            }
                            else
                            {
                                if (NavMesh.CalculatePath(troop.CaptainUnit.Agent.nextPosition, nmh_t.position, filter, path))
                                {
                                    sublist[i] = path.corners[path.corners.Length - 1];
                                    i++;
                                }
                                else
                                {
                                    sublist.RemoveAt(i);
                                }
                            }
                        }
                        else
                        {
                            sublist.RemoveAt(i);
                        }
                    }
                    else
                    {
                        sublist.RemoveAt(i);
                    }
                }
                Singleton<GateLinkMgr>.shared.ReleaseLinkReq(req);
                return sublist.ToArray();
            }
        }



        /// <summary>
        /// Runs when the indicator reports a click, or from BoltTriggerAbility. Start slots are
        /// taken around the indicator and must be reachable from the captain; end slots around the
        /// target only need NavMesh. If either list is empty, nothing happens. Otherwise the troop
        /// gets the target as its destination and a move-attack command, its agent is warped to the
        /// click point, and each living unit's worker receives a start/end pair.
        /// </summary>
        void OnClick(bool valid, Vector3 pos)
        {
            if (!valid) return;
            var troop = _lastTroop;
            if (troop == null)
            {
                return;
            }

            Vector3 startPos = _Indicator.transform.position;
            Vector3 targetPos = pos + new Vector3(0.01f, 0, 0.01f);



            //formation

            var offsetStartPos = new List<Vector3>(CalculateFormation(troop, startPos, true));
            var offsetEndPos = new List<Vector3>(CalculateFormation(troop, targetPos, false));
            if (offsetStartPos.Count == 0 || offsetEndPos.Count == 0)
            {
                return;
            }
            troop.SetDestination(targetPos, false, false, default, false, true, true);
            Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(troop, targetPos, true, true, true);
            troop.ExecuteCommand(TroopCommandEnum.MOVEATTACK, targetPos);
            troop.Agent.Warp(pos);
            troop.CurrentActionAbility = this;
            int i = 0;
            // Dead units are skipped, so the slot index i counts living units only; slots wrap
            // with modulo when there are fewer slots than units.
            foreach (var u in troop.Units)
            {
                if (u.IsUnitAlive)
                {
                    // Each unit's worker component is added on first use and reused afterwards;
                    // TakeEffect restarts it if it is still running.
                    var worker_thread = u.GetComponent<Ability_JumpSlash_WorkerThread>();
                    if (worker_thread == null)
                    {
                        worker_thread = u.gameObject.AddComponent<Ability_JumpSlash_WorkerThread>();
                    }
                    worker_thread.WorkerThreadMgr = this;
                    worker_thread.TakeEffect(
                       DataByLevelStartFrom1(AbilityLevel), offsetStartPos[i % offsetStartPos.Count], offsetEndPos[i % offsetEndPos.Count], PrefabHitEffect);
                    i++;
                }
            }


            // After dispatch, the confirm sound plays, ability data and the UI are refreshed, and
            // the troop is deselected.
            AudioMgr.CriPlayUISound(CriCueSheet_ConfirmSkill, CriCueName_ConfirmSkill);
            troop.UpdateListAbilityInternalData();
            Share<MessageCenter>.shared.SendMessage("WM.UI.UPDATETROOPABILITY", troop);
            DeSelTroop(troop);
        }

        /// <summary>
        /// The range is one grid cell's width.
        /// </summary>
        public float MaxRange => GameUtility.GridSize.x;
        /// <summary>
        /// Stores the troop and shows the indicator at its captain. The indicator and its click and
        /// grid-check handlers are created only on the first call, and the indicator stays hidden
        /// until a captain is present.
        /// </summary>
        public override void OnTrigger(Troop t)
        {
            base.OnTrigger(t);
            _lastTroop = t;
            if (_Indicator == null)
            {
                _Indicator = Instantiate(PrefabRangeIndicator);
                AttackRangeIndicator ari = _Indicator.GetComponent<AttackRangeIndicator>();
                ari._lastTroop = t;
                ari.OnClick += OnClick;
                ari.IsValidGrid += (v) =>
                {
                    // A grid is valid only if it lies more than 2 m and at most
                    // MaxHeightThatCanUseThisAbility below the indicator. With the default 7.6, a
                    // 5 m drop passes, while 1.5 m or 8 m fails.
                    var diff = _Indicator.transform.position.y - v.y;
                    return diff > 0 && diff <= MaxHeightThatCanUseThisAbility && diff > 2f;
                };
                _Indicator.SetActive(false);
            }
            if (t.Captain != null)
            {
                _Indicator.transform.position = t.Captain.transform.position;
                _Indicator.SetActive(true);
                _Indicator.GetComponent<AttackRangeIndicator>().Show(t.Captain.transform, 1);
            }
        }
        /// <summary>
        /// Refuses if any worker is not Interruptable. Otherwise it interrupts workers from the end
        /// of the list. Each InterruptEffect reports back through OnWorkerThreadFinished, which
        /// removes that worker, so the loop shrinks the list; null entries are removed directly.
        /// </summary>
        public override bool Interrupt()
        {
            bool interrupted = true;
            if (_lastTroop != null)
            {
                foreach (var wt in ability_worker_threads)
                {
                    if (!wt.Interruptable)
                    {
                        interrupted = false;
                        return interrupted;
                    }
                }
                while (ability_worker_threads.Count > 0)
                {
                    var wt = ability_worker_threads[ability_worker_threads.Count - 1];
                    if (wt != null)
                    {
                        wt.InterruptEffect();
                    }
                    else
                    {
                        ability_worker_threads.RemoveAt(ability_worker_threads.Count - 1);
                    }
                }
            }
            return interrupted;
        }
        public void AddWorkerThread(ITroopAbilityWorkerThread worker_thread)
        {
            ability_worker_threads.Add(worker_thread);
        }

        /// <summary>
        /// Workers call this as they leave the ground; the cooldown starts only if the ability is
        /// still Available at that moment.
        /// </summary>
        public void OnWorkerThreadStart(ITroopAbilityWorkerThread worker_thread)
        {
            if (Available)
            {
                StartCD();
            }
        }

        /// <summary>
        /// When the last worker is removed, the troop's CurrentActionAbility set in OnClick is
        /// cleared, provided it still points at this ability.
        /// </summary>
        public void OnWorkerThreadFinished(ITroopAbilityWorkerThread worker_thread)
        {
            if (worker_thread == null || ability_worker_threads == null)
            {
                return;
            }
            ability_worker_threads.Remove(worker_thread);
            if (ability_worker_threads.Count == 0 && _lastTroop != null)
            {
                if (_lastTroop.CurrentActionAbility != null && _lastTroop.CurrentActionAbility == this)
                {
                    _lastTroop.CurrentActionAbility = null;
                }
            }
        }
        /// <summary>
        /// This overload never starts the ability.
        /// </summary>
        public bool BoltTriggerAbility(Troop t, int abilityLevelStartFrom1, float timeout, object w, object l, System.Action<bool> onFinished)
        {
            return false;
        }
        /// <summary>
        /// Network trigger path: Params[0] must be a Vector3 target. The indicator is hidden and
        /// placed at the troop's normalized position to act as the start point, then OnClick runs
        /// as if clicked.
        /// </summary>
        public bool BoltTriggerAbility(BoltTroopTriggerAbility.BoltTroopTriggerAbilityParams p)
        {
            _lastTroop = p.troop;
            if (_Indicator == null)
            {
                _Indicator = Instantiate(PrefabRangeIndicator);
                AttackRangeIndicator ari = _Indicator.GetComponent<AttackRangeIndicator>();
                ari._lastTroop = p.troop;
                ari.OnClick += OnClick;
                ari.IsValidGrid += (v) =>
                {
                    var diff = _Indicator.transform.position.y - v.y;
                    return diff > 0 && diff <= MaxHeightThatCanUseThisAbility && diff > 2f;
                };
            }
            _Indicator.SetActive(false);

            if (p.Params[0] is Vector3 targetPos)
            {
                if (!_Indicator.GetComponent<AttackRangeIndicator>().IsValidGrid(targetPos))
                {
                    p.ErrorMsg = "ability targetPos is invalid";
                }
                _Indicator.transform.position = GameUtility.NormalizePositionV3(p.troop.transform.position);
                OnClick(true, targetPos);
                return true;
            }
            p.ErrorMsg = "可选参数1 only accepts Vector3 type!";
            return false;
        }
        /// <summary>
        /// True when no worker is registered, including when the list is null.
        /// </summary>
        public bool IsAllFinished
        {
            get
            {
                return (ability_worker_threads?.Count ?? 0) == 0;
            }
        }
    }
}
