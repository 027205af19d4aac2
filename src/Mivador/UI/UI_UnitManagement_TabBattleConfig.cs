using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Rewired.Controller;

namespace Mivador.UI
{
	/// <summary>
	/// Battle settings tab. Edits go to a private copy of the unit's battle data, which is written
	/// back only by ApplyBattleData.
	/// </summary>
	public class UI_UnitManagement_TabBattleConfig : MonoBehaviour
	{
		[Header("通用")    ] 	public UI_ScrollValueInput InputRadarDetectRange;           //邻域搜索半径
		public UI_ScrollValueInput AttackInterval;                  //锁敌间隔

		public UI_ScrollValueInput StalemateDistance;               //纠缠距离

		public UI_ScrollValueInput StalemateSpeed;                  //纠缠速度	

		[Space(10)]
		[Header("近战")    ]
		public UI_ScrollValueInput DodgeAgile;                      //躲避
		public UI_ScrollValueInput AttackBravery;                   //攻击

		[Space(10)]
		[Header("远程")    ]
		public UI_ScrollValueInput ArrowDistribution;               //射击范围参数
		public UI_ScrollValueInput StalemateDuration;               //纠缠持续时间 

		public UI_ScrollValueInput ArrowSpeed;                      //子弹飞行速度
		                                                            
		public UI_ScrollValueInput ArrowWindage;                    //子弹风阻

		private UnitBattleDataItem _tempItem;

		public float CalculateAgile(float attackInterval)
		{
			return 0.0f;
		}

		public Vector2 CalculateRangeStalemateDuration(float AttackInterval)
		{
			return new Vector2(0.5f, 1.0f);
		}

		public void Init(UnitBattleDataItem item, Mivador.Unit.HeroKeys.HeroType unitType)
		{
			var settings = UnitManagementPreferences.DefaultPreference;
			//数据解包
			//兵种类型图鉴处理
			_tempItem = item.Duplicate();

			// Bow and crossbow show ranged fields, knights and knight spears show horseman
			// fields, horse archers show both, and every other type falls back to the melee
			// fields.
			switch (unitType)
            {
                case Mivador.Unit.HeroKeys.HeroType.Bow:
                case Mivador.Unit.HeroKeys.HeroType.CrossBow:
					{
						ToggleMeleeConfigs(false);
						ToggleRangeConfigs(true);
						ToggleHorsemanConfigs(false);
						break;
					}
				case Mivador.Unit.HeroKeys.HeroType.Knight:
				case Mivador.Unit.HeroKeys.HeroType.KnightSpear:
					{
						ToggleMeleeConfigs(false);
						ToggleRangeConfigs(false);
						ToggleHorsemanConfigs(true);
						break;
					}
                case Mivador.Unit.HeroKeys.HeroType.HorseArcher:
                    {
						ToggleMeleeConfigs(false);
						ToggleRangeConfigs(true);
						ToggleHorsemanConfigs(true);
						break;
					}
                default:
                    {
						ToggleRangeConfigs(false);
						ToggleMeleeConfigs(true);
						ToggleHorsemanConfigs(false);
                        break;
					}
            }

			// Runs after the switch so that ArrowDistribution is shown only for Bow, even when the
			// ranged group was enabled for another type.
			ToggleConfigByUnitType(unitType, true);

			//邻域搜索半径
			if (InputRadarDetectRange != null)
			{
				if (settings != null)
				{
					// The range limits are set before Value, so the starting value is read against
					// the preference limits. Without preferences the control keeps its own limits.
					InputRadarDetectRange.SetSetting(settings.BattleDataItem.SettingRadarRange);
				}
				InputRadarDetectRange.Value = _tempItem.RadarDetectRange.y;
				// Only the far end of the range is editable. The near end is always reset to 0 on
				// confirm.
				InputRadarDetectRange.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.RadarDetectRange = new Vector2(0, i); } };
			}


			//锁敌间隔
			if (AttackInterval != null)
			{
				if (settings != null)
				{
					AttackInterval.SetSetting(settings.BattleDataItem.SettingAttackInterval);
				}
				AttackInterval.Value = _tempItem.AttackInterval;
				AttackInterval.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.AttackInterval = i; } };
			}


			//纠缠距离
			if (StalemateDistance != null)
			{
				if (settings != null)
				{
					StalemateDistance.SetSetting(settings.BattleDataItem.SettingStalemateDistance);
				}
				StalemateDistance.Value = _tempItem.StalemateDistance.y;
				// The near bound is derived as 40% of the edited far bound. For example, 10 gives
				// (4, 10).
				StalemateDistance.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.StalemateDistance = new Vector2(i * 0.4f, i); } };
			}

			//纠缠速度
			if (StalemateSpeed != null)
			{
				if (settings != null)
				{
					StalemateSpeed.SetSetting(settings.BattleDataItem.SettingStalemateSpeed);
				}
				StalemateSpeed.Value = _tempItem.StalemateSpeed.y;
				// The lower speed is 75% of the edited value. For example, 8 gives (6, 8).
				StalemateSpeed.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.StalemateSpeed = new Vector2(i * 0.75f, i); } };
			}

			//躲避敏锐
			if (DodgeAgile != null)
			{
				if (settings != null)
				{
					DodgeAgile.SetSetting(settings.BattleDataItem.SettingAgile);
				}
				DodgeAgile.Value = _tempItem.MeleeDodgeSpeed;
				DodgeAgile.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.MeleeDodgeSpeed = i; } };
			}

			//攻击勇猛
			if (AttackBravery != null)
			{
				if (settings != null)
				{
					// This control uses the same limit setting as DodgeAgile.
					AttackBravery.SetSetting(settings.BattleDataItem.SettingAgile);
				}
				AttackBravery.Value = _tempItem.MeleeAttackMoveSpeed;
				AttackBravery.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.MeleeAttackMoveSpeed = i; } };
			}

			//纠缠持续时间
			if (StalemateDuration != null)
			{
				if (settings != null)
				{
					StalemateDuration.SetSetting(settings.BattleDataItem.SettingStalemateDuration);
				}
				StalemateDuration.Value = _tempItem.RangeStalemateDuration.y;
				// The lower duration is half of the edited value. For example, 2 gives (1, 2).
				StalemateDuration.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.RangeStalemateDuration = new Vector2(0.5f * i, i); } };
			}

			//射击范围
			if (ArrowDistribution != null)
			{
				if (settings != null)
				{
					ArrowDistribution.SetSetting(settings.BattleDataItem.SettingArrowDistribution);
				}
				ArrowDistribution.Value = _tempItem.RangeArrowDistribution;
				ArrowDistribution.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.RangeArrowDistribution = i; } };
			}

			//弹道速度
			if (ArrowSpeed != null)
			{
				if (settings != null)
				{
					ArrowSpeed.SetSetting(settings.BattleDataItem.SettingArrowSpeed);
				}
				ArrowSpeed.Value = _tempItem.RangeArrowSpeed;
				ArrowSpeed.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.RangeArrowSpeed = i; } };
			}

			//弹道风阻
			if (ArrowWindage != null)
			{
				if (settings != null)
				{
					ArrowWindage.SetSetting(settings.BattleDataItem.SettingWindage);
				}
				ArrowWindage.Value = _tempItem.RangeArrowWindage;
				ArrowWindage.OnValueChangeConfirmed = (i) => { if (_tempItem != null) { _tempItem.RangeArrowWindage = i; } };
			}
		}

		/// <summary>
		/// Hands over the edited copy itself, not a duplicate. Later edits made in this tab will
		/// therefore reach the data as well. A null data argument is ignored.
		/// </summary>
		public void ApplyBattleData(CustomUnitData data)
		{
			if(data != null)
            {
				data.BattleData = _tempItem;
			}
		}


		public void ToggleMeleeConfigs(bool active)
		{
			if (AttackBravery != null) { AttackBravery.gameObject.SetActive(active); }
			if (DodgeAgile != null) { DodgeAgile.gameObject.SetActive(active); }

		}

		/// <summary>
		/// The flag is inverted. Passing true hides the stalemate distance and speed fields, and
		/// false shows them.
		/// </summary>
		public void ToggleHorsemanConfigs(bool active)
        {
			if (StalemateDistance != null) { StalemateDistance.gameObject.SetActive(!active); }
			if (StalemateSpeed != null) { StalemateSpeed.gameObject.SetActive(!active); }
		}

		public void ToggleRangeConfigs(bool active)
        {
			if (StalemateDuration != null) { StalemateDuration.gameObject.SetActive(active); }
			if (ArrowWindage != null) { ArrowWindage.gameObject.SetActive(active); }
			if (ArrowSpeed != null) { ArrowSpeed.gameObject.SetActive(active); }

		}

		public void ToggleConfigByUnitType(Mivador.Unit.HeroKeys.HeroType unitType,bool active)
        {
			if (ArrowDistribution != null) { ArrowDistribution.gameObject.SetActive(active && unitType == Mivador.Unit.HeroKeys.HeroType.Bow); }
		}

	}
}
