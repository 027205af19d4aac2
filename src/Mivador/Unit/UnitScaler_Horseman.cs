/*
 * Horseman scaler that adds nothing to UnitScaler_Common and uses its behaviour unchanged.
 */
using UnityEngine;

namespace Mivador.Unit
{
	public class UnitScaler_Horseman : UnitScaler_Common
	{
	}
}
