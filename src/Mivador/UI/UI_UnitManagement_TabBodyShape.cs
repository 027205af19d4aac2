/*
 * Offers a row of body-shape toggles and previews the chosen scale on a spawn mark. Init builds a
 * list with a built-in default entry at index 0 followed by the preference shapes. It preselects
 * the entry whose scale matches the unit's current scale, grows the pooled toggle list as needed,
 * and wraps a duplicate of the data in a spawn config. Clicking a toggle calls SetScale, which
 * edits only that duplicate and refreshes the preview. ApplyBodyScale copies the chosen scale back
 * onto real unit data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador.UI
{
	public class UI_UnitManagement_TabBodyShape : MonoBehaviour
	{
		public UI_UnitManagement_UnitDetail TabUnitDetail;
		public UnityEngine.GameObject GOItem;
		public UnityEngine.Transform ItemContainer;
		public List<UI_UnitManagement_ToggleItem> ListToggles;

		//默认大小配置
		public UnityEngine.Vector3 DefaultScale = Vector3.one;
		public UnityEngine.Sprite SprDefaultScale;

		private WFCTroopSpawnConfig _tempSpawnConfig;

		public MapEditTroopSpawnMarkController PreviewSpawnMark;


		public void Init(CustomUnitData data)
		{
			//数据解包
			if (data == null) { return; }
			// The config is cleared here and rebuilt only on the last line of Init. Until then
			// SetScale does nothing, so any click fired while the toggles are set up or
			// preselected is ignored.
			_tempSpawnConfig = null;
			var settings = TabUnitDetail.BaseView.Preferences;
			List<UnitManagementPreferences.UnitBodyShapeConfig> list = new();
			if(settings != null)
            {
				list.AddRange(settings.ListBodyShape);
			}
			UnitManagementPreferences.UnitBodyShapeConfig defaultConfig = new();
			defaultConfig.ShapeIcon = SprDefaultScale;
			defaultConfig.ShapeScale = DefaultScale;
			defaultConfig.IconScale = Vector3.one;
			list.Insert(0, defaultConfig);
			Vector3 originScale = data.UnitScaler; 
			// If no entry matches, the index stays 0, which is the default entry. A match means
			// the scale distance is approximately zero.
			int currentShapeIndex = 0;
			for (int i=0;i< list.Count; i++)
			{
				if (Mathf.Approximately(Vector3.Distance(list[i].ShapeScale,originScale),0))
				{
					currentShapeIndex = i;
					break;
				}
			}

			// Toggles are only ever added, never destroyed. Surplus ones from a longer earlier
			// list are hidden in the loop below.
			while (ListToggles.Count < list.Count)
			{
				var newScale = GameObject.Instantiate(GOItem, ItemContainer);
				var item = newScale.GetComponent<UI_UnitManagement_ToggleItem>();
				ListToggles.Add(item);
			}

			for (int i = 0; i < ListToggles.Count; i++)
			{
				UI_UnitManagement_ToggleItem item = ListToggles[i];
				if (i >= list.Count)
				{
					item.gameObject.SetActive(false);
					continue;
                }
                else
                {
					item.gameObject.SetActive(true);
				}
				var shape = list[i];
				// shape is declared inside the loop body, so each toggle's callback keeps its own
				// scale.
				System.Action onClick = () =>
				{
					SetScale(shape.ShapeScale);
				};
				item.Init(shape.ShapeIcon, shape.IconScale, onClick);
			}
			if(currentShapeIndex< ListToggles.Count) { ListToggles[currentShapeIndex].setIsOn(true); }
			_tempSpawnConfig = new WFCTroopSpawnConfig(data.Duplicate());
        }

		public void ApplyBodyScale(CustomUnitData data)
		{
			if(_tempSpawnConfig != null)
            {
				// If Init never built a config, the data is left unchanged.
				data.UnitScaler = _tempSpawnConfig.OverrideUnitData.UnitScaler;
            }
		}
		//参数调节
		public void SetScale(Vector3 scale)
		{
			if (_tempSpawnConfig != null)
			{
				_tempSpawnConfig.OverrideUnitData.UnitScaler = scale;
				// Both unit and hero data get the scale so the preview mark reflects it.
				_tempSpawnConfig.OverrideHeroData.UnitScaler = scale;
				PreviewSpawnMark.SetSpawnMark(_tempSpawnConfig, null, null, true);
			}
		}
	}
}
