/*
 * Every frame, casts a ray from the mouse through the scene camera against the "EditorGrid" layer.
 * It shows the one highlight object that matches the face it hit, picked by the sign of each
 * component of the hit normal. When the ray hits nothing, all six highlights are hidden.
 */
using LORVIRA;
using UnityEngine;

namespace Mivador
{
    public class MapEditCursorAutoHL : MonoBehaviour
    {
        public GameObject HLTop;
        public GameObject HLBottom;
        public GameObject HLC3;
        public GameObject HLC6;
        public GameObject HLC9;
        public GameObject HLC12;

        void Start()
        {
        }

        void Update()
        {
            // Uses the camera from CameraController when one exists, otherwise Camera.main.
            var cam = CurrentBaseT<CameraController>.current ?
                CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) :
                Camera.main.ScreenPointToRay(Input.mousePosition);

            RaycastHit ri;
            int iHit = -1;

            if (Physics.Raycast(cam, out ri, Mathf.Infinity, LayerMask.GetMask("EditorGrid")))
            {
                var normal = ri.normal;
                // The axes are checked x, then y, then z, so a later non-zero axis overrides an
                // earlier one: a normal of (0.7,0.7,0) ends as 0, the top.
                if (!Mathf.Approximately(normal.x, 0))
                {
                    if (normal.x > 0)
                        iHit = 2;
                    if (normal.x < 0)
                        iHit = 4;
                }
                if (!Mathf.Approximately(normal.y, 0))
                {
                    if (normal.y > 0)
                        iHit = 0;
                    if (normal.y < 0)
                        iHit = 1;
                }
                if (!Mathf.Approximately(normal.z, 0))
                {
                    if (normal.z > 0)
                        iHit = 5;
                    if (normal.z < 0)
                        iHit = 3;
                }
            }

            // With iHit still -1, every highlight is switched off.
            HLTop?.SetActive(iHit == 0);
            HLBottom?.SetActive(iHit == 1);
            HLC3?.SetActive(iHit == 2);
            HLC6?.SetActive(iHit == 3);
            HLC9?.SetActive(iHit == 4);
            HLC12?.SetActive(iHit == 5);
        }
    }
}
