/*
 * Turns a move command into a hero ability. Triggering it shows a path indicator for the troop. A
 * valid click drops the troop's attack mode and locked targets and orders it to the clicked point,
 * adjusted so it does not overlap other troops. While the indicator is visible, this class is the
 * active cursor handler and shows a move or move-disabled cursor depending on whether the point is
 * walkable.
 */
namespace Mivador
{
    namespace Unit
    {
        using Mivador.Unit;
        using UnityEngine;

        /// <summary>
        /// 移动技能
        /// 
        /// 为了节约效果开发时间，使用高级命令对战，但是创建一个英雄技能脚本，用于区分UI
        /// </summary>
        public class AbilityMove : TroopAbilityBase, ICursorHandler, ITroopAbilityHasTargetSelector
        {
            protected Troop _lastTroop;
            protected GameObject _Indicator;

            /// <summary>
            /// 位置指示器
            /// </summary>
            [SerializeField]
            GameObject PosIndicator;

            SimplePathIndicator m_ati;
            protected override void Awake()
            {
                base.Awake();

                // Handlers are wired once, and the cursor handler is enabled and disabled along
                // with the indicator's visibility.
                this.m_ati = this.GetComponentInChildren<SimplePathIndicator>(true);
                if (null != this.m_ati)
                {
                    this.m_ati.OnClick += (bool valid, Vector3 pos) => { this.OnClick(valid, pos); };
                    this.m_ati.OnInvisible += () => { CursorCurrent.Current.DisableCursorHandler(this); };
                    this.m_ati.OnVisible += () => { CursorCurrent.Current.EnableCursorHandler(this); };
                }
            }

            /// <summary>
            /// The type is fixed; the setter ignores writes.
            /// </summary>
            public override TroopAbilityTypeEnum AbilityType { get => TroopAbilityTypeEnum.AdvancedCommand; set { } }
            public override bool RequireConfirmUI => false;// 不需要再显示“确定取消”两个按钮

            public override string Description
            {
                // Reads return localized text, while writes go to DataDescription.
                get { return LocalizedDataDescription(); }
                set { DataDescription = value; }
            }

            public override void OnTrigger(Troop t)
            {
                base.OnTrigger(t);

                // 临时记录
                this._lastTroop = t;

                // The cursor helper is found under PosIndicator, inactive children included, and
                // is bound to the troop before the indicator shows.
                CursorSimpleHelper csh = this.PosIndicator.GetComponentInChildren<CursorSimpleHelper>(true);
                if (null != csh)
                    csh.Owner = t;

                if (null != this.m_ati)
                    this.m_ati.Show(t, t.Agent);
            }

            // 点击左键，表示使用完技能在什么地方结束
            private void OnClick(bool valid, Vector3 pos)
            {
                // Clicks before any trigger are ignored. Once a troop is recorded, it is
                // deselected even when the click is invalid.
                if (null == this._lastTroop)
                    return;

                // 反选渲染
                this.DeSelTroop(_lastTroop);

                if (!valid)
                    return;

                pos = GameUtility.NormalizePositionV3(pos, true);

                //处理非法，当前所有兵失去攻击目标
                foreach (var _u in _lastTroop.Units.EmptyIfNull())
                {
                    // Units without a current battle are skipped; the others turn off positive
                    // attack mode before the move.
                    if (null == _u || null == _u.BattleMgr || null == _u.BattleMgr.CurrentBattle)
                        continue;

                    TroopUnitBattleBase wubattle = _u.BattleMgr.CurrentBattle as TroopUnitBattleBase;
                    wubattle?.SetPossitiveAttackMode(false);
                }

                this._lastTroop.UnlockAllTargetUnits();
                // The destination is first set to the clicked point. The MOVE command then uses
                // the position returned by the overlap check, which may differ.
                this._lastTroop.SetDestination(pos);

                // 避免与其他部队重叠
                pos = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(this._lastTroop, pos);
                this._lastTroop.ExecuteCommand(TroopCommandEnum.MOVE, pos);
                // Waypoints are shown only when _inTent is null.
                if (null == this._lastTroop._inTent)// 建筑兵，不显示兵士移动线
                    this._lastTroop.ShowWayPoints(true);

                // 取消选中的troop
                Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(Singleton<TroopMgr>.shared.TroopSelected, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);

                // 引导
                if (TutorialEnabled && Mivador.UI.TutorialManager.CurrentTutorial <= Mivador.UI.TutorialManager.TutorialType.KEYBOARD_ADVANCED_COMMAND_MOVE)
                    Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", Mivador.UI.TutorialManager.TutorialType.KEYBOARD_ADVANCED_COMMAND_MOVE);
            }

            // 技能被打断，整个技能失败
            public override bool Interrupt()
            {
                // Always interruptible, and OnInterruption does nothing.
                return true;
            }

            public override void OnInterruption(Troop t)
            {
            }

            
            public override void CancelAbility(Troop t)
            {
                base.CancelAbility(t);
            }
            #region ICursorHandler
            public bool OnSetCursor()
            {
                // Shows the move cursor on walkable ground and the disabled one otherwise. It
                // returns true even when the indicator or troop is missing.
                if(null != m_ati && null != this._lastTroop)
                    _lastTroop.SetCursor(m_ati.IsWalkable ? CursorDataTypeEnum.Ability_Move : CursorDataTypeEnum.Ability_MoveDisabled);
                return true;
            }
            #endregion
        }
    }
}
