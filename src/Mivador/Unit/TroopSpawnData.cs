/*
 * A ScriptableObject asset that holds one spawn item; Item returns a fresh duplicate unless this
 * instance is itself a cached duplicate.
 */
using UnityEngine;

namespace Mivador.Unit
{
	[CreateAssetMenu(menuName = "Utilities/Troop Spawn Data")]
	public class TroopSpawnData : ScriptableObject
	{
		public TroopSpawnDataItem _Item;
		public TroopSpawnDataItem Item { get { if (_Cache == true) { return _Item; } else { return _Item.Duplicate(); } } }

		[HideInInspector]
		public bool _Cache;

		public TroopSpawnData Duplicate()
        {
			var newData = ScriptableObject.CreateInstance<TroopSpawnData>();
			newData._Item = _Item.Duplicate();
            newData._Cache = true;
			return newData;
        }
	}

}
