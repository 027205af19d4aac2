/*
 * Each time the component is enabled, it calls TryTransferAttach on every non-null entry of
 * TargetList.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
	public class OnEnableTransferAttach : MonoBehaviour
	{
		public List<TileAttachAdjacency> TargetList;

		private void OnEnable()
		{
			foreach(TileAttachAdjacency T in TargetList)
			{
				if(T != null)
				{
					T.TryTransferAttach();
				}
			}
		}
	}
}
