using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	/// <summary>
	/// OnEnable 시 ApplyReplacement로 TargetGO 하위의 GameObjectReplacementItem 교체 적용
	/// </summary>
	public class OnEnableReplaceGameObject : MonoBehaviour
	{
		public List<int> ListTargetIdx;
		public GameObject TargetGO;
		
		/// <summary>
		/// 교체를 적용한다
		/// </summary>
		public void ApplyReplacement()
		{
			//TargetGO가 있을때만 리플 하나요
			if (TargetGO == null)
			{
				return;
			}
			// Passing true includes inactive children, so items under disabled objects are
			// switched too.
			foreach (GameObjectReplacementItem gameObjectReplacementItem in TargetGO.GetComponentsInChildren<GameObjectReplacementItem>(true))
			{
				gameObjectReplacementItem.SetReplacement(ListTargetIdx);
			}
		}

		private void OnEnable()
		{
			ApplyReplacement();
		}
	}
}
