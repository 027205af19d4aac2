/*
 * Keeps the main camera a fixed distance back from the player along the camera's own view
 * direction. It snaps there once in Awake and then eases toward that point every frame.
 */
using UnityEngine;

namespace Mivador
{
    public class Game_CampaignMapCamera : MonoBehaviour
    {
        public GameObject Player;
        public float FollowDistance = 20f;
        private Camera _cam;

        void Awake()
        {
            _cam = Camera.main;
            FollowPlayer(true);
        }

        private void FollowPlayer(bool immediately = false)
        {
            if (null == Player)
            {
                return;
            }

            Vector3 pos = Player.transform.position;
            pos -= _cam.transform.forward * FollowDistance;
            
            if (immediately)
            {
                _cam.transform.position = pos;
            }
            else
            {
                // The factor 3 * deltaTime moves the camera by a share of the remaining gap each
                // frame, about 5% at 60 fps, so it trails the player and settles smoothly.
                _cam.transform.position = Vector3.Lerp(_cam.transform.position, pos, 3 * Time.deltaTime);
            }
        }

        void Start()
        {
        }

        void Update()
        {
            FollowPlayer(false);
        }
    }
}
