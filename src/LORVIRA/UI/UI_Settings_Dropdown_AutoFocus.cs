/*
 * When enabled, waits one frame, finds the first child Toggle that is on and scrolls this rect by
 * AutoScrollFocus's offset over 0.1 s; with no toggle on it does nothing.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Mivador.UI;

namespace LORVIRA.UI
{
	public class UI_Settings_Dropdown_AutoFocus : MonoBehaviour
	{
		private void OnEnable()
		{
			StartCoroutine(CoShowCurrent());
		}

		private IEnumerator CoShowCurrent()
		{
			var rect = GetComponent<RectTransform>();
			
			yield return null;
			var toggles = GetComponentsInChildren<Toggle>();
			int idx = Array.FindIndex(toggles, x => x.isOn);
			if (idx < 0)
			{
				yield break;
			}

			var offset = AutoScrollFocus.Calculate(toggles[idx].GetComponent<RectTransform>(), true);

			var endPos = rect.anchoredPosition + offset;
			yield return StartCoroutine(AutoScrollFocus.CoScrollTo(rect, endPos, .1f));
		}
	}
}
