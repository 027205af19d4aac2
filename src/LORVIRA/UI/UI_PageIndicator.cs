/*
 * Manages a row of page dots. Init reuses every child dot, including inactive ones, instantiates
 * more up to count and shows only the first count. SetIndex highlights one dot.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LORVIRA.UI
{
	public class UI_PageIndicator : MonoBehaviour
	{
		[SerializeField] private UI_PageDot prefab;
		private readonly List<UI_PageDot> list = new();

		public void Init(int count)
		{
			list.Clear();
			list.AddRange(GetComponentsInChildren<UI_PageDot>(true));
			
			// E.g. 2 existing dots and count 5 create 3 more; count 1 keeps the extra dots but
			// hides them.
			for (int i = list.Count; i < count; i++)
			{
				list.Add(Instantiate(prefab, transform));
			}

			for (int i = 0; i < list.Count; i++)
			{
				list[i].gameObject.SetActive(i < count);
			}
		}

		public void SetIndex(int idx)
		{
			for (int i = 0; i < list.Count; i++)
			{
				// An index outside the list turns every dot off.
				list[i].Toggle(i == idx);
			}
		}
	}
}
