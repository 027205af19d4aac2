/*
 * Adds the depth texture flag to the attached camera while enabled, in edit mode too, and on
 * disable clears only that flag, keeping other modes.
 */
using UnityEngine;

namespace StylizedWaterShader
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(Camera))]

	public class EnableDepthBuffer : MonoBehaviour
	{
		Camera cam;

		void OnEnable()
		{
			Set();
		}

		void OnDisable()
		{
			Unset();
		}

		public void Set()
		{
			if (!cam)
			{
				cam = GetComponent<Camera>();
			}

			cam.depthTextureMode |= DepthTextureMode.Depth;
		}

		public void Unset()
		{
			cam.depthTextureMode &= ~DepthTextureMode.Depth;
		}
	}
}
