/*
 * Shows the objects in ListGo one at a time in random order, each for 0.8 seconds. When this
 * component is disabled it plays a construction-finish UI sound, and Awake sets any attached audio
 * source to the SFX volume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Mivador;
using LORVIRA;
using UnityEngine;

public class BuildingAnimationHelper : MonoBehaviour
{
	public List<GameObject> ListGo = new List<GameObject>();

	private void Awake()
	{
		CriAtomSource criAtomSource = GetComponent<CriAtomSource>();
		if ((bool) criAtomSource)
		{
			criAtomSource.volume = GameSettings.GetSFXVolume();
		}
	}

	private IEnumerator Start()
	{
		List<GameObject> ListTmp = new List<GameObject>();
		while (true)
		{
			if (ListTmp.Count == 0)
			{
				ListTmp.AddRange(ListGo);
				foreach (GameObject a in ListTmp)
				{
					a.SetActive(false);
				}
			}
		
			GameObject go = ListTmp[UnityEngine.Random.Range(0, ListTmp.Count)];
			go.SetActive(true);
			yield return new WaitForSeconds(0.8f);
			// Removing the shown object means each round shows every entry once before the list is
			// refilled and all entries are hidden again.
			ListTmp.Remove(go);
			go.SetActive(false);
			yield return null;
		}
	}

	void OnDisable()
	{
		Mivador.AudioMgr.CriPlayUISound("UI_FX", "UI_FX_Construction_Finish_3D", false);
	}
}
