/*
 * Keeps EventSystem selection on a child UI_MainMenu_Option. When enabled under pointer input it
 * selects its own object. Otherwise it waits one frame and selects the focused option, or the
 * first. A move event re-selects that option and forwards the event to its OnSelect, which
 * switches the menu to axis input.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LORVIRA.UI
{
	[DisallowMultipleComponent]
	public class UI_AutoSelectToggle : MonoBehaviour, IMoveHandler
	{
		public void OnMove(AxisEventData eventData)
		{
			var selected = SelectFocused();
			if (selected)
			{
				selected.OnSelect(eventData);
			}
		}

		private UI_MainMenu_Option SelectFocused()
		{
			var options = GetComponentsInChildren<UI_MainMenu_Option>();
			var option = options.FirstOrDefault(m => m.HasFocus);
			// With no focused option, the first child option is chosen; with no options nothing is
			// selected and null is returned.
			if (option == null && options.Any())
			{
				option = options[0];
			}

			if (option)
			{
				EventSystem.current.SetSelectedGameObject(option.gameObject);
			}

			return option;
		}

		private IEnumerator CoSelect()
		{
			if (UI_MainMenu_Option.CurInputType == UI_MainMenu_Option.InputType.Pointer)
			{
				EventSystem.current.SetSelectedGameObject(gameObject);
				yield break;
			}

			yield return null;
			SelectFocused();
		}

		private void OnEnable()
		{
			StartCoroutine(CoSelect());
		}
	}
}
