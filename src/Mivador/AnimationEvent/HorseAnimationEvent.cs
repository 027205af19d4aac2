/*
 * Drives a possessed horse's spine and hips from Unity's IK pass. While the controlling player is
 * aiming or attacking, each configured spine bone is turned to an angle picked between its limits
 * by two 0–1 percents, and the hips get a fixed local rotation. Callers steer the pose by writing
 * IKPercentX and IKpercentZ, which Angle2Percent can compute from an angle, and ResetSpineRotation
 * puts the X percent back at its midpoint.
 */
using LORVIRA;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.AnimationEvent
{
	/// <summary>
	/// 马的动画事件
	/// </summary>
	public class HorseAnimationEvent : MonoBehaviour
	{
		/// <summary>
		/// Entries are applied in list order, and each one must name a bone the Animator's humanoid
		/// avatar maps, because that bone's transform is read.
		/// </summary>
		public List<SpineData> SpineDatas = new List<SpineData>();

		public bool SetAimingIK ;
		public bool SetMeeleIK;

		[HideInInspector]
		public float IKPercentX = 0.5f;
		[HideInInspector]
		public float IKpercentZ = 0.5f;

		private Mivador.Unit.TroopUnit troop_unit;

		private Animator anim;

		[SerializeField]
		Vector3 HipsOffset;

		LORVIRAEase _ease = new LORVIRAEase();

		private void Awake()
		{
			troop_unit = GetComponent<Mivador.Unit.TroopUnit>();
			anim = GetComponent<Animator>();
		}

		/// <summary>
		/// 通过前端的ik设置身体骨连接点的旋转角度
		/// </summary>
		public void OnAnimatorIK()
		{
			// IK is applied only to a unit the player currently possesses.
			if (troop_unit.IsPossess == false)
				return;

			if (SetAimingIK && CurrentBaseT<LORVIRA.PossessController>.current.IsAiming)
			{
				SetSpineRotation(IKPercentX, IKpercentZ);
				anim.SetBoneLocalRotation(HumanBodyBones.Hips, Quaternion.Euler(HipsOffset));

			}
			// This branch does not exclude the aiming branch, so if both hold the same rotations
			// are set twice.
			if (SetMeeleIK && CurrentBaseT<LORVIRA.PossessController>.current.IsAttack)
			{
				SetSpineRotation(IKPercentX, IKpercentZ);
				anim.SetBoneLocalRotation(HumanBodyBones.Hips, Quaternion.Euler(HipsOffset));
			}
		}

		/// <summary>
		/// Works like the two-argument overload but reads the stored IKPercentX and IKpercentZ.
		/// </summary>
		public void SetSpineRotation()
		{
			for (int i = 0; i < SpineDatas.Count; i++)
			{
				Transform hb = anim.GetBoneTransform(SpineDatas[i].BonePart);

				Vector3 eur = hb.localEulerAngles;

				eur.x = Mathf.Lerp(SpineDatas[i].RotationLimitX.x, SpineDatas[i].RotationLimitX.y, IKPercentX);
				eur.y = 0;
				eur.z = Mathf.Lerp(SpineDatas[i].RotationLimitZ.x, SpineDatas[i].RotationLimitZ.y, IKpercentZ);

				anim.SetBoneLocalRotation(SpineDatas[i].BonePart, Quaternion.Euler(eur));

			}
		}

		public void SetSpineRotation(float percentX, float percentZ)
		{
			for (int i = 0; i < SpineDatas.Count; i++)
			{
				Transform hb = anim.GetBoneTransform(SpineDatas[i].BonePart);

				Vector3 eur = hb.localEulerAngles;

				// The percent is the lerp factor: with limits (-20, 30) and a percent of 0.5, x
				// becomes 5 degrees. y is zeroed and z is found the same way.
				eur.x = Mathf.Lerp(SpineDatas[i].RotationLimitX.x, SpineDatas[i].RotationLimitX.y, percentX);
				eur.y = 0;
				eur.z = Mathf.Lerp(SpineDatas[i].RotationLimitZ.x, SpineDatas[i].RotationLimitZ.y, percentZ);

				anim.SetBoneLocalRotation(SpineDatas[i].BonePart, Quaternion.Euler(eur));

			}
		}

		/// <summary>
		/// 将角度转化为0-1的百分比
		/// </summary>
		public float Angle2Percent(float target_angle, float min_angle, float max_angle)
		{
			Vector2 limitY = new Vector2(min_angle, max_angle);
			// Maps the angle linearly into the range and clamps it: a target of 10 with min -20
			// and max 40 gives 30 / 60 = 0.5, anything below min gives 0 and anything above max
			// gives 1.
			return Mathf.Clamp01((target_angle - limitY.x) / (limitY.y - limitY.x));
		}

		/// <summary>
		/// 重置身体骨连接点的旋转角度
		/// </summary>
		public void ResetSpineRotation()
		{
			// Only the X percent goes back to its midpoint; IKpercentZ keeps its value.
			IKPercentX = 0.5f;
		}

		/// <summary>
		/// 身体骨连接点的数据类
		/// </summary>
		[System.Serializable]
		public struct SpineData
		{
			/// <summary>
			/// 身体关节点
			/// </summary>
			public HumanBodyBones BonePart;

			/// <summary>
			/// 骨关节绕X轴旋转的角度限制
			/// </summary>
			public Vector2 RotationLimitX;
			/// <summary>
			/// 骨关节绕Z轴旋转的角度限制
			/// </summary>
			public Vector2 RotationLimitZ;
		}

	}
}
