/*
 * Keeps a minimap camera over the main camera each frame: it follows the main camera's heading,
 * looks straight down from a height of at least 50, and sets its orthographic size from the main
 * camera's field of view.
 */
using LORVIRA;
using UnityEngine;

namespace Mivador
{
    public class MiniMapCameraV2 : MonoBehaviour
    {
        public Vector2 CamOrthoSizeRange = new Vector2(10f, 25f);
        public float Distance = 100;
        private Camera m_targetCam;
        private Camera m_camera;

        void Awake()
        {
            // Detached so that moving the parent does not drag this camera along.
            transform.SetParent(null);
        }

        void Start()
        {
            m_targetCam = Camera.main;
            m_camera = GetComponent<Camera>();
        }

        void LateUpdate()
        {
            Quaternion t_rot3 = Quaternion.AngleAxis(-m_targetCam.transform.eulerAngles.z, m_targetCam.transform.forward) *  // 绕反向Z轴转正被旋转方向，计算Z轴旋转；  
                        Quaternion.AngleAxis(-m_targetCam.transform.eulerAngles.x, m_targetCam.transform.right) * // 绕反向X轴转正被旋转方向，计算X轴旋转；  
                        m_targetCam.transform.rotation; // 原旋转

            Vector3 t_dir = t_rot3 * Vector3.forward;
            float height = m_targetCam.transform.position.y;
            // The centre point sits ahead of the main camera by a distance equal to its height.
            Vector3 t_pos = m_targetCam.transform.position + t_dir * height;
            t_pos.y = Mathf.Max(50, t_pos.y);
            transform.position = t_pos;

            transform.rotation = t_rot3 * Quaternion.Euler(90, 0, 0);

            CameraController cc = CameraController.current;
            if (null != CameraController.current)
            {
                // Example: with MinFOV 30 and MaxFOV 60, a field of view of 45 gives ratio 0.5
                // and, with the default range of 10 to 25, an orthographic size of 17.5.
                float ratio = Mathf.Clamp01((m_targetCam.fieldOfView - cc.MinFOV) / (cc.MaxFOV - cc.MinFOV));
                m_camera.orthographicSize = Mathf.Lerp(CamOrthoSizeRange.x, CamOrthoSizeRange.y, ratio);
            }
        }
    }

}
