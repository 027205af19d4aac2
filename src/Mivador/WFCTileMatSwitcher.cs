/*
 * Keeps one keyed variant of a tile and then removes this component. Awake matches the shared
 * static key against each entry. The first entry whose key is a substring of it wins, or else the
 * first entry's key is used. Among entries with that key, the highest priority stays active. When
 * one is kept, every other entry's object is destroyed.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Mivador
{
	public class WFCTileMatSwitcher : MonoBehaviour
	{
		[System.Serializable]
		public class ItemTileMat
		{
			public int Priority;
			public string Key;
			public GameObject Obj;
		}
		public List<ItemTileMat> ListTiles;
		bool Initialized;
		public static string CurrentKey;
		private void Awake()
		{
			Initialized = false;
			UpdateTileGO();
		}
		public void UpdateTileGO()
		{
			if (string.IsNullOrEmpty(CurrentKey))
			{
				CurrentKey = "";
			}
			UpdateTileGO(CurrentKey);
		}
		public void UpdateTileGO(string key, bool immediate = false)
		{
			if (ListTiles == null)
			{
				return;
			}

			if (ListTiles.Count == 0)
				return;

			var activeKey = ListTiles[0].Key;


			foreach (var item in ListTiles)
			{
				// Example: key "snow_night" with entries "night" then "snow" selects "night" by
				// list order. An empty entry key matches any key.
				if (key.Contains(item.Key))
				{
					activeKey = item.Key;
					break;
				}
			}

			SetActiveGO(activeKey, immediate);
			Initialized = true;

			if (immediate)
				DestroyImmediate(this);
			else
				Destroy(this);
		}

		void SetActiveGO(string activeKey, bool immediate = false)
		{
			ItemTileMat toPreserve = null;
			int curPri = int.MinValue;
			foreach (var item in ListTiles)
			{
				if (item.Obj != null)
				{
					if (item.Key == activeKey)
					{
						if (curPri < item.Priority)
						{
							curPri = item.Priority;
							if (toPreserve != null)
							{
								toPreserve.Obj.SetActive(false);
							}
							item.Obj.SetActive(true);
							toPreserve = item;
						}
						else
						{
							item.Obj.SetActive(false);
						}

					}
					else
					{
						item.Obj.SetActive(false);
					}
				}

			}

			if (toPreserve != null)
			{
				foreach (var item in ListTiles)
				{
					if (item != toPreserve)
					{
						if (immediate)
						{
							DestroyImmediate(item.Obj);
						}
						else
						{
							Destroy(item.Obj);
						}
					}
				}
			}
		}

		public GameObject GetActiveGO()
		{
			return gameObject;
		}
	}
}
