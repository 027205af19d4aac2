using UnityEngine;

namespace Mivador.AnimationEvent
{
	/// <summary>
	/// Empty receivers so animation clips carrying these event names find a method and raise no
	/// missing-handler error.
	/// </summary>
	public class IgnoreUnitAnimationError : MonoBehaviour
	{
		public void FootR()
		{
		}

		public void FootL()
		{
		}

		public void Hit()
		{
		}

	}

	/// <summary>
	/// missing bow sound and bow attack progress
	/// </summary>
	public class IgnoreBowAnimationError : IgnoreEquipmentAnimationError
	{
		/// <summary>
		/// Hides the base Hit name only for bow clips; the body is intentionally empty.
		/// </summary>
		public void Hit() {
			//missing bow attack progress animation event(pulling)
		}
	}

	/// <summary>
	/// missing crossbow sound and crossbow attack progress
	/// </summary>
	public class IgnoreCrossbowAnimationError : IgnoreEquipmentAnimationError
	{
		public void Hit()
		{
			//missing crossbow attack progress animation event(pulling)
		}
	}

	public abstract class IgnoreEquipmentAnimationError : MonoBehaviour
	{
		
	}
}
