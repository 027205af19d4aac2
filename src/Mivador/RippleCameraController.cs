/*
 * Renders this camera into RTRipple, publishes that texture as the global shader texture
 * _RTRippleGlobal, and copies the field of view from CameraSync every frame. ResolutionUpdate
 * resizes the texture to the screen outside the editor only, and Awake also runs it once.
 */
using UnityEngine;

namespace Mivador
{
public class RippleCameraController : MonoBehaviour
{
    public RenderTexture RTRipple;  //定制化的波动RT
    public Camera CameraSync;   //用于FOV同步的相机
    public Camera CameraSelf;   //自身相机

    private void Awake()
    {
        if(null != RTRipple)
        {
		    Shader.SetGlobalTexture("_RTRippleGlobal",RTRipple);
        }
		
        if(null == CameraSelf)
        {
			CameraSelf = this.GetComponent<Camera>();
        }

		ResolutionUpdate();

        if(null != CameraSelf)
        {
            CameraSelf.targetTexture = RTRipple;
        }
    }

    private void Update()
    {
		if(null != CameraSync && null != CameraSelf)
		{
        	CameraSelf.fieldOfView = CameraSync.fieldOfView;
		}
    }

	[OnMessage("WM_GAMESETTING_CHANGE_SCREEN_RESOLUTION")]
    public void ResolutionUpdate(object w = null,object l = null)
    {
		if(null != RTRipple && !Application.isEditor)
		{
		    // A created RenderTexture cannot be resized, so it is released before its width and
		    // height change.
		    RTRipple.Release();
		    RTRipple.width = Screen.width;
		    RTRipple.height = Screen.height;
			
	        if(null != CameraSelf)
	        {
	            // The float factor avoids integer division. For 1920 by 1080 this gives 1.78
	            // rather than 1.
	            CameraSelf.aspect = Screen.width * 1.0f / Screen.height;
	            CameraSelf.targetTexture = RTRipple;
	        }
		}
    }
}
}
