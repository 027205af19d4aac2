/*
 * Applies one scale vector to every listed transform, skipping null entries, and keeps the last
 * applied scale in a private field.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
	public class UnitScaler_Common : MonoBehaviour,IUnitScaler
	{
		Vector3 CurrentScale = Vector3.one;

	    public List<Transform> ListTargetTrans = new List<Transform>();

		public void ApplyScaler(Vector3 scaler)
		{
			CurrentScale = scaler;
			foreach(var val in ListTargetTrans)
			{
				if (val != null)
				{
					val.localScale = scaler;
				}
			}
		}
	}
}
