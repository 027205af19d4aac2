/*
 * Pressing the middle mouse button fires the Victory1 trigger on the assigned Animator.
 */
using UnityEngine;
using Mivador.Unit;

namespace LORVIRA.Temporary
{
    public class Temp_ForceWinAnimation : MonoBehaviour
    {
        public Animator AnimController;

        private void Update()
        {
            if (Input.GetMouseButtonDown(2))
            {
                AnimController.SetTrigger("Victory1");
            }
        }
    }
}
