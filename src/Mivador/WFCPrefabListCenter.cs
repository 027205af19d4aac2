/*
 * Holds named prefab lists and exposes one instance through a static field; a list is looked up by
 * its ID or by its position.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	public class WFCPrefabListCenter : MonoBehaviour
	{
		public static WFCPrefabListCenter current;
		
		[System.Serializable]
		public class ItemPrefabList
		{
			public string PrefabID;
			public WFCConfigPrefabList List;
		}
		
		public List<ItemPrefabList> PrefabLists;

		private void Awake()
		{
			// A later instance leaves current unchanged, so the first one to wake stays
			// registered.
			if (current == null)
			{
				current = this;
			}
		}

		public WFCConfigPrefabList this[string id]	
		{
			get
			{
				return PrefabLists.Find(item => item.PrefabID == id).List;
			}
		}
		
		public WFCConfigPrefabList this[int i]
		{
			get
			{
				// An index outside the list yields null.
				if (i < 0 || i >= PrefabLists.Count)
				{
					return null;
				}
				return PrefabLists[i].List;
			}
		}
	}
}
