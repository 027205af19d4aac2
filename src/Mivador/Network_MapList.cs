/*
 * Shows a list of maps as toggles. Toggle items are created from a prefab only when the list
 * grows, and spare ones are hidden. Switching a toggle on reports its index through
 * OnValueChanged. LateUpdate keeps the switched-on item drawn as selected when focus moves outside
 * the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Mivador;

public class Network_MapList : MonoBehaviour
{
	public GameObject PrefabMapItem;

	[SerializeField]
	private RectTransform Root;

	private readonly List<Toggle> m_listInst = new List<Toggle>();

	public Action<int> OnValueChanged;

	public void UpdateContent(List<Network_MapInfo_Json> listMapInfo)
	{
		// Items are reused across calls. Each item's Index is fixed at creation to its position,
		// which stays valid because items are never removed.
		while (m_listInst.Count < listMapInfo.Count)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(PrefabMapItem, Root);
			Network_MapList_Item item = gameObject.GetComponent<Network_MapList_Item>();
			item.Index = m_listInst.Count;
			Toggle tog = gameObject.GetComponent<Toggle>();
			tog.onValueChanged.AddListener(delegate(bool isOn)
			{
				if (isOn)
				{
					OnValueChanged?.Invoke(item.Index);
				}
				else
				{
					// Switching a toggle off only clears its selected look; no index is reported.
					ResetSelection(tog);
				}
			});
			m_listInst.Add(tog);
		}
		for (int i = 0; i < m_listInst.Count; i++)
		{
			// Every toggle is switched off first, so a refreshed list starts with no selection,
			// and the listeners of any toggle that was on fire.
			m_listInst[i].GetComponent<Toggle>().isOn = false;
		}
		for (int j = 0; j < m_listInst.Count; j++)
		{
			if (j < listMapInfo.Count)
			{
				m_listInst[j].GetComponent<Network_MapList_Item>().UpdateMapInfo(listMapInfo[j]);
				m_listInst[j].gameObject.SetActive(value: true);
			}
			else
			{
				m_listInst[j].gameObject.SetActive(value: false);
			}
		}
	}

	private void LateUpdate()
	{
		GameObject currentSelectedGameObject = EventSystem.current.currentSelectedGameObject;
		// Runs when nothing is selected or the selection is outside Root; the first active,
		// switched-on toggle is given its selected look again.
		if (!(null != currentSelectedGameObject) || !currentSelectedGameObject.transform.IsChildOf(Root))
		{
			Toggle toggle = m_listInst.FirstOrDefault((Toggle m) => m.gameObject.activeSelf && m.isOn);
			if (toggle)
			{
				toggle.OnSelect(null);
			}
		}
	}

	private void ResetSelection(Toggle toggle)
	{
		toggle.OnDeselect(null);
	}
}
