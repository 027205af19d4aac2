/*
 * Shows a world-space strip of CompactAmmoUI entries above a target. Initialize appends one entry
 * per ammo and stores the target. LateUpdate keeps the strip offsetY above that target with the
 * camera's rotation. Show turns it on, refreshes every entry, waits delay, refreshes again, waits
 * delay and turns itself off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LORVIRA.UI
{
	public class ArtilleryWorldUI : MonoBehaviour
	{
		[SerializeField] private CompactAmmoUI prefab;
		[SerializeField] private float offsetY = 1f;

		private Transform target;
		
		private readonly List<Ammo> ammoList = new();
		private readonly List<CompactAmmoUI> uiList = new();

		public void Initialize(Transform parent, IEnumerable<Ammo> ammos)
		{
			ammoList.AddRange(ammos);
			for (int i = 0; i < ammoList.Count; i++)
			{
				var ui = Instantiate(prefab, transform);
				ui.Refresh(ammoList[i]);
				uiList.Add(ui);
			}
			
			target = parent;
			UpdatePosition();
		}

		public void Show(float delay)
		{
			gameObject.SetActive(true);
			StartCoroutine(CoShow(delay));
		}

		private IEnumerator CoShow(float delay)
		{
			for (int i = 0, c = ammoList.Count; i < c; i++)
			{
				uiList[i].Refresh(ammoList[i]);
			}
			// Visible for twice the delay, e.g. with delay 1 the entries refresh at 0 s and 1 s
			// and the strip hides at 2 s.
			yield return new WaitForSeconds(delay);
			for (int i = 0, c = ammoList.Count; i < c; i++)
			{
				uiList[i].Refresh(ammoList[i]);
			}
			
			yield return new WaitForSeconds(delay);
			gameObject.SetActive(false);
		}

		private void LateUpdate()
		{
			UpdatePosition();
		}

		private void UpdatePosition()
		{
			var pos = target.position;
			pos.y += offsetY;
			// Copying the camera's rotation keeps the strip facing the same way as the camera from
			// any angle.
			transform.SetPositionAndRotation(pos, Camera.main.transform.rotation);
		}
	}
}
