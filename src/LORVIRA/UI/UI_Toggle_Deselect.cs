/*
 * Clears EventSystem selection whenever the Toggle changes while this object is selected, so it
 * does not stay highlighted. The listener is added before initialOn is applied, so it also runs if
 * that changes the value.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LORVIRA.UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(Toggle))]
	public class UI_Toggle_Deselect : MonoBehaviour
	{
		[SerializeField] private bool initialOn;
		
		private void Awake()
		{
			var toggle = GetComponent<Toggle>();
			toggle.onValueChanged.AddListener(_ =>
			{
				if (EventSystem.current && EventSystem.current.currentSelectedGameObject == gameObject)
				{
					EventSystem.current.SetSelectedGameObject(null);
				}
			});

			toggle.isOn = initialOn;
		}
	}
}
