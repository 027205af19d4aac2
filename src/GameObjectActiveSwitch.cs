/*
 * Keeps at most one entry of ListObjects active, chosen by index; with the auto flags, enabling
 * the component reapplies the stored index and disabling it deactivates every entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectActiveSwitch : MonoBehaviour
{
	public List<GameObject> ListObjects = new List<GameObject>();

	public bool AutoShowWhenActived;

	public bool AutoHideWhenDeactived = true;

	public int ShowIndex { get; protected set; }

	public GameObject CurrentShowGameObject
	{
		get
		{
			if (ShowIndex < 0 || ShowIndex >= ListObjects.Count)
			{
				return null;
			}
			return ListObjects[ShowIndex];
		}
	}

	public virtual void Show(int index)
	{
		ShowIndex = index;
		// With AutoShowWhenActived set and the hierarchy inactive, only the index is stored for
		// OnEnable to apply; an out-of-range index deactivates every entry.
		if (!AutoShowWhenActived || base.gameObject.activeInHierarchy)
		{
			for (int i = 0; i < ListObjects.Count; i++)
			{
				if (!(null == ListObjects[i]))
				{
					ListObjects[i].SetActive(i == index);
				}
			}
		}
	}

	private void OnEnable()
	{
		if (AutoShowWhenActived)
		{
			Show(ShowIndex);
		}
	}

	private void OnDisable()
	{
		if (!AutoHideWhenDeactived)
		{
			return;
		}
		foreach (GameObject listObject in ListObjects)
		{
			if (null != listObject)
			{
				listObject.SetActive(false);
			}
		}
	}
}
