/*
 * Casts a fixed ray every frame against the Reveal layer. The first time anything is hit, it swaps
 * the laser's material and switches the linked auto-fire toggle on if it is currently off. After
 * that first hit rec_trigger_status stays true, so the effect happens only once.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_LaserDetection : MonoBehaviour
    {
        public Temp_ToggleTroopAutoFireStatus AutoFireToggle;
        public Renderer LaserRender;

        [SerializeField]
        Transform t_startpos;
        [SerializeField]
        Transform t_endpos;
        [SerializeField]
        Material Normal_Material;
        [SerializeField]
        Material Trigger_Material;

        bool rec_trigger_status;
        Ray ray_detection;
        void Awake()
        {
            // The ray is built once in Awake from the two markers' positions, so moving the
            // markers later doesn't move it. Its cast length is GameUtility.GridSize.x, not the
            // distance between the markers.
            ray_detection = new Ray(t_startpos.position, t_endpos.position - t_startpos.position);
        }
        void Update()
        {
            var castA = Physics.RaycastAll(ray_detection, GameUtility.GridSize.x, LayerMask.GetMask("Reveal"));
            if (!rec_trigger_status && castA != null && castA.Length > 0)
            {
                LaserRender.material = Trigger_Material;
                if (AutoFireToggle != null && AutoFireToggle.RecAutoFireStatus == false)
                {
                    AutoFireToggle.Toggle();
                }
                rec_trigger_status = true;
            }
        }
    }
}
