/*
 * Animates a scroll mask's width between a folded and an unfolded size. ToggleTabFold takes the
 * target from SetScrollMaskRange, x when folded and y otherwise. If the object is active, a
 * coroutine lerps the width to that target over 0.1 unscaled seconds; if it is inactive, the width
 * snaps straight to the target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
	public partial class UI_UnitManagement_FoldTab : MonoBehaviour
	{
		#region Section: Function

		public RectTransform RTScrollMask;
		public Vector2 SetScrollMaskRange;

		/// <summary>
		/// Handle of the running animation, cleared when the animation finishes, is stopped, or is
		/// replaced by a snap.
		/// </summary>
		private Coroutine CoCurrentMaskUpdate;
		private float _targetWidth;

		public IEnumerator CoUpdateSetMaskWidth(float speed)
		{
			var pSize = RTScrollMask.sizeDelta;
			var width = pSize.x;
			var updateTime = speed;

			RTScrollMask.sizeDelta = pSize;
			var time = 0f;
			while(time < updateTime)
			{
				yield return null;
				// Unscaled time keeps the animation moving while the game's time scale is zero.
				time += Time.unscaledDeltaTime;
				pSize.x = UnityEngine.Mathf.Lerp(width, _targetWidth, time / updateTime);
				RTScrollMask.sizeDelta = pSize;
			}
			pSize.x = _targetWidth;
			RTScrollMask.sizeDelta = pSize;

			CoCurrentMaskUpdate = null;
		}

		private void OnDisable()
		{
			// Disabling the object stops its coroutines, so the width jumps to its target instead
			// of freezing partway.
			if(CoCurrentMaskUpdate != null)
			{
				StopCoroutine(CoCurrentMaskUpdate);
				var pSize = RTScrollMask.sizeDelta;
				pSize.x = _targetWidth;
				RTScrollMask.sizeDelta = pSize;
				CoCurrentMaskUpdate = null;
			}
		}

		public virtual void ToggleTabFold(bool fold)
		{
			// A new toggle starts from the current width rather than finishing the previous
			// animation.
			if(CoCurrentMaskUpdate != null)
			{
				StopCoroutine(CoCurrentMaskUpdate);
			}
			_targetWidth = SetScrollMaskRange.y;
			if (fold == true)
				_targetWidth = SetScrollMaskRange.x;
			if(gameObject.activeInHierarchy)
			{
				CoCurrentMaskUpdate = StartCoroutine(CoUpdateSetMaskWidth(0.1f));
			}
			else
			{
				var pSize = RTScrollMask.sizeDelta;
				pSize.x = _targetWidth;
				RTScrollMask.sizeDelta = pSize;
				CoCurrentMaskUpdate = null;
			}
			
		}

		#endregion
	}
}
