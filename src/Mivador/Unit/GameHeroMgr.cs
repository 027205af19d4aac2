/*
 * Tracks the local player's troops through a battle and settles each hero's fate, driven only by
 * messages received after Awake registers with MessageCenter. OnDestroy unregisters it.
 * WM.TROOP.CREATE adds a local troop to the survivor and all-troops lists. WM.TROOP.REMOVE either
 * records an evacuation or rolls a wound and status for the hero. WM.GAME.END stops further list
 * changes, and WM.GAME.RESETSCENE clears everything for the next round. On WM.GAME.RESULT with the
 * local team's bit set, every fielded hero marked dead, missing or captured is set back to Injured
 * and loses its hero event.
 */
using System.Linq;
using UnityEngine;
using Mivador.LevelDesign;

namespace Mivador.Unit
{
    public class GameHeroMgr : CurrentBaseT<GameHeroMgr>
    {
        /// <summary>
        /// Set by WM.GAME.END and cleared by WM.GAME.RESETSCENE. While it is true, create and
        /// remove messages leave the lists and hero statuses untouched.
        /// </summary>
        private bool _gameEnd = false;

        // 己方存活角色. 战斗流程中动态指派.
        public System.Collections.Generic.List<Troop> ListTroopSurvial = new System.Collections.Generic.List<Troop>();

        // 己方撤退角色. 战斗流程中动态指派.
        public System.Collections.Generic.List<Troop> ListTroopEvacuated = new System.Collections.Generic.List<Troop>();

        // 缓存当前回合总共出场的角色
        public System.Collections.Generic.List<Troop> ListTroopAll = new System.Collections.Generic.List<Troop>();

        private void Awake()
        {
            base.Awake();
            Share<MessageCenter>.shared.Register(this);
        }
        /// <summary>
        /// Adds the wound status once, skipping it if one with the same ID exists, then picks a
        /// status by weighted roll. The weights 1, 1000, 25 and 10 sum to 1036, giving cumulative
        /// bounds of 1, 1001, 1026 and 1036. A roll of 500 gives Missing, 1010 gives Captured, and
        /// 0.5 gives Injured. Because the last bound equals the full sum, some status is always
        /// chosen.
        /// </summary>
        private void DetermineHeroFate(Troop t)
        {
            if (t == null || t.Data == null || t.Data.TheHeroSaveData == null) return;

            // Any exception while reaching or adding the wound is swallowed, so the status roll
            // below still runs.
            try
            {
                HeroNegativeStatusWound wound = new HeroNegativeStatusWound();
                if (t.Data.TheHeroSaveData.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects.Find((e) => e.ID == wound.ID) == null)
                {
                    t.Data.TheHeroSaveData.HeroStatusMgr.HeroNegativeStatusMgr.ListObjects.Add(wound);
                }
            }
            catch { }

            // 不排除战士被击杀后再次战斗(或由于消失bug),则被击杀的战斗员可能会再次登场. 重复击杀时候 状态会被覆盖为最后一次击杀的类型.

            HeroSaveData.HeroStatusEnum[] candidates =
            {
                HeroSaveData.HeroStatusEnum.Injured,
                HeroSaveData.HeroStatusEnum.Missing,
                HeroSaveData.HeroStatusEnum.Captured,
                HeroSaveData.HeroStatusEnum.Dead
            };

            float[] weights = { 1, 1000, 25, 10 };

            float partialSum = 0;
            float randNumber = UnityEngine.Random.value * weights.Sum();
            for (int i = 0; i < weights.Length; i++)
            {
                partialSum += weights[i];
                if (partialSum >= randNumber)
                {
                    t.Data.TheHeroSaveData.HeroStatus = candidates[i];
                    if (t.Data.TheHeroSaveData.HeroStatus == HeroSaveData.HeroStatusEnum.Missing)
                    {
                        // A Missing result also queues a hero event carrying the hero ID and the
                        // value 5.
                        Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListEvent.Add(new GameHeroEventSaveData(t.Data.TheHeroSaveData.HeroID, 5));
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Walks every troop fielded this round, including evacuated ones. It undoes a dead,
        /// missing or captured result by removing the matching hero event and setting the status to
        /// Injured.
        /// </summary>
        private void DetermineAllHeroesFate()
        {
            GameSaveSlot cgs = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;

            foreach (Troop t in this.ListTroopAll)
            {
                if (t == null || t.Data == null || t.Data.TheHeroSaveData == null) continue;
                if (t.Data.TheHeroSaveData.IsHeroDeadOrMissingOrCaptured())
                {
                    // Matching events are identified by the enum name Hero followed by the hero
                    // ID. Find returns only the first match, so only that one event is removed.
                    GameEventSaveData heroEvent = cgs.ListEvent.Find(e => e.getEventStr() == GameEventSaveData.EventTypeEnum.Hero.ToString() + t.Data.TheHeroSaveData.HeroID);
                    if (heroEvent != null)
                    {
                        cgs.ListEvent.Remove(heroEvent);
                    }

                    t.Data.TheHeroSaveData.HeroStatus = HeroSaveData.HeroStatusEnum.Injured;
                }
            }
        }
        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
            base.OnDestroy();
        }

        [OnMessage("WM.GAME.END")]
        void OnMsgGameEnd(object w, object l)
        {
            _gameEnd = true;
        }

        [OnMessage("WM.GAME.RESETSCENE")]
        void OnMsgGameReset(object w, object l)
        {
            // Empties all three lists and re-enables tracking, so the next round starts from
            // nothing.
            this.ListTroopAll.Clear();
            this.ListTroopSurvial.Clear();
            this.ListTroopEvacuated.Clear();

            _gameEnd = false;
        }


        [OnMessage("WM.GAME.RESULT")]
        void OnMsgGameResult(object w, object l)
        {
            // w is read as a team bitmask. For example, if group 0 maps to team 2, the test checks
            // the mask bit 4, and w = 5 passes.
            if (((int)w & (1 << TroopTeamMgr.GetTeamByGroupID(0))) > 0)
            {
                DetermineAllHeroesFate();
            }
        }

        [OnMessage("WM.TROOP.REMOVE")]
        void OnMsgTroopRemove(object w, object l)
        {
            Troop t = w as Troop;
            // The evacuation flag is read and Evacuated is set before the game-end and local-troop
            // checks. Any removed troop can be flagged this way.
            bool b = false;
            if (t._evacuatingRoutine != null)
            {
                b = t._evacuatingRoutine.UnitEvacuatedFlag;
            }
            // 这里另外处理逃离地图的.
            if (b)
            {
                t.Evacuated = true;
            }

            // 游戏已经结束, 不再管理
            if (_gameEnd) return;
            // 游戏环境无效. 不再管理
            if (t == null) return;

            // 非己方英雄
            if (t == null || !Singleton<TroopMgr>.shared.IsLocalTroop(t))
            {
                return;
            }

            // A troop that did not evacuate gets a fate roll, is marked not surviving and leaves
            // the survivor list. An evacuated troop is added to the evacuated list but stays in
            // the survivor list.
            if (!b)
            {
                // 常规命运.

                if (t.Data != null && t.Data.TheHeroSaveData != null)
                    DetermineHeroFate(t);

                // 否则判定命运.
                t.Survival = false;

                ListTroopSurvial.Remove(t);
            }
            else
            {
                ListTroopEvacuated.Add(t);
            }
        }

        [OnMessage("WM.TROOP.CREATE")]
        void OnMsgTroopCreate(object w, object l)
        {
            Troop t = w as Troop;

            // 游戏已经结束, 不再管理
            if (_gameEnd) return;
            // 游戏环境无效. 不再管理
            if (t == null) return;

            // 非己方英雄
            if (t == null || !Singleton<TroopMgr>.shared.IsLocalTroop(t))
            {
                return;
            }

            // 处于可放置角色状态, 则不算上阵
            if (t.Data != null)
            {
                this.ListTroopSurvial.Add(t);
                this.ListTroopAll.Add(t);
            }
        }
    }
}
