/*
 * Makes an aiming rig follow TroopUnit each frame, and does nothing until TroopUnit is set. The
 * artillery transform turns to the troop's yaw. The aim transform points from the troop toward
 * where the pointer ray meets a horizontal plane at the troop's height. A left mouse press raises
 * OnFire. The rig then sits OffsetY above the troop.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UIEventSystem = UnityEngine.EventSystems.EventSystem;

namespace LORVIRA.UI
{
	public class ArtilleryAimController : MonoBehaviour
	{
		[SerializeField] private Transform aim;
		[SerializeField] private Transform artillery;

		public Transform TroopUnit { get; set; }
		
		public float OffsetY { get; set; }
		
		public event Action OnFire;

		public void Update()
		{
			if (!TroopUnit)
			{
				return;
			}

			if (artillery)
			{
				float angle = TroopUnit.eulerAngles.y;
				artillery.rotation = Quaternion.AngleAxis(angle, Vector3.up);
			}

			if (aim && Camera.main)
			{
				// Returning here also skips the position update at the end, so while the pointer
				// is over UI the rig neither aims nor fires nor moves that frame.
				if (UIEventSystem.current.IsPointerOverGameObject() || Mivador.UI.UI_CanvasPointingDetect.IsPointerOverUIObject())
				{
					return;
				}
				
				// Fallback when there is no mouse and not exactly one touch: the screen point one
				// unit ahead of the artillery, so the aim keeps roughly its current heading.
				var screenPos = Camera.main.WorldToScreenPoint(artillery.position + artillery.forward);

				if (Input.mousePresent)
				{
					screenPos = Input.mousePosition;
				}
				else if (Input.touchCount == 1)
				{
					screenPos = Input.touches[0].position;
				}
			
				var ray = Camera.main.ScreenPointToRay(screenPos);
				var floor = new Plane(Vector3.up, TroopUnit.position);
			
			
				// On the frame of the press the aim is not updated, so firing uses the direction
				// left by earlier frames.
				if (Input.GetMouseButtonDown(0))
				{
					OnFire?.Invoke();
				}
				else if (floor.Raycast(ray, out float enter))
				{
					var hit = ray.GetPoint(enter);
				
					screenPos = hit;
					var toward = screenPos - TroopUnit.position;
					aim.rotation = Quaternion.LookRotation(toward);
				}
			
			}
			
			transform.position = TroopUnit.position + Vector3.up * OffsetY;
		}

		public Vector3 AimDirection => aim.forward;
	}
}
