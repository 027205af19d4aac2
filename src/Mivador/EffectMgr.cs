/*
 * Instantiates visual-effect prefabs by name from Resources and caches each loaded prefab by its
 * path, so later requests skip the load.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador
{
	public class EffectMgr : Singleton<EffectMgr>
	{

		private Dictionary<string, GameObject> _dictPrefab = new Dictionary<string, GameObject>();

		private EffectMgr()
		{}


		public void Clear()
		{
			_dictPrefab.Clear();
		}

		public GameObject CreateEffect( string effectPath, Transform target, bool attach=false )
		{
			// Copies the target's world position and rotation but its local scale; the target
			// becomes the parent only when attach is true.
			return CreateEffect(effectPath,target.position, target.rotation, target.localScale,(attach?target:null));
		}

		public GameObject CreateEffect( string effectPath, Vector3 pos, Quaternion rotation, Vector3 scale, Transform owner = null )
		{
			if(string.IsNullOrEmpty(effectPath))
			{
				return null;
			}

			GameObject second=null;
			if (_dictPrefab.ContainsKey(effectPath))
			{
				second = Object.Instantiate(_dictPrefab[effectPath]);
			}
			else
			{
				// A failed load is not cached, so a missing effect is loaded again on each call
				// and null is returned.
				GameObject prefab=Resources.Load("Game/VisualEffect/" + effectPath) as GameObject;
				if(null!=prefab)
				{
					_dictPrefab[effectPath]=prefab;
					second=Object.Instantiate(prefab);
				}
			}

			if(null==second)
			{
				return null;
			}
			
			if(null!=owner)
			{
				// Parenting happens first, so the world position and rotation set next stay as
				// given, while localScale becomes relative to the owner.
				second.transform.SetParent(owner);
			}
			second.transform.position=pos;
			second.transform.rotation=rotation;
			second.transform.localScale=scale;
			second.SetActive(true);

			return second;
		}

	}
}
