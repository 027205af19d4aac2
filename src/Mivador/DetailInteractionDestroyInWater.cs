/*
 * Acts as a TRAMP-type terrain detail interactor whose only behaviour is to be destroyed on
 * entering water. Returning TRAMP is what makes TerrainWater's trigger call OnEnterWater. Each
 * other property returns zero, null or false, and leaving water does nothing.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Mivador{
	public class DetailInteractionDestroyInWater : MonoBehaviour, ITerrainDetailInteraction
	{

		public TerrainDetailCutTypeEnum CutType{
			get
			{
				return TerrainDetailCutTypeEnum.TRAMP;
			}
		}

		public float Radius{
			get{
				return 0;
			}
		}

		public float CurrentVelocity{
			get{
				return 0;
			}
		}

		public float HalfArcAngle{
			get{
				return 0;
			}
		}

		public Transform Owner{
			get{
				return null;
			}
		}

		public bool InWater{
			get{
				return false;
			}
		}

		public int EffectConfigMask{
			get{
				return 0;
			}
		}

		public List<TerrainDetailInteractionTrail> Trail{
			get{
				return null;
			}
		}

		/// <summary>
		/// This optional root is destroyed instead of this GameObject. When it is left null, the
		/// component's own GameObject is destroyed.
		/// </summary>
		public GameObject GORoot;
		public void OnEnterWater(GameObject pref, float height)
		{
			Object.Destroy(GORoot != null ? GORoot : this.gameObject);
		}

		public void OnEnterWater(TerrainWaterProfile profile, float height)
		{
			Object.Destroy(GORoot != null ? GORoot : this.gameObject);
		}
				
		public void OnExitWater(bool forceExit = false)
		{
		}
	}
}
