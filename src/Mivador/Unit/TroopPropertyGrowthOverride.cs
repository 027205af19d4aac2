/*
 * Scene-placed override: enabling it writes its GrowthDataList over the manager's growth data.
 * Disabling it restores the defaults only if it is still the applied override.
 */
using System.Collections.Generic;

namespace Mivador.Unit
{
	public class TroopPropertyGrowthOverride : CurrentBaseT<TroopPropertyGrowthOverride>
	{
		public List<TroopPropertyGrowthMgr.TroopPropertyGrowthDataItem> GrowthDataList = new List<TroopPropertyGrowthMgr.TroopPropertyGrowthDataItem>();

		private void OnEnable()
		{
			Singleton<TroopPropertyGrowthMgr>.shared.UpdateGrowthData(this);
		}

		private void OnDisable()
		{
			if (Singleton<TroopPropertyGrowthMgr>.shared.REC_Override == this)
			{
				Singleton<TroopPropertyGrowthMgr>.shared.ResetGrowthData();
			}
		}
	}
}
