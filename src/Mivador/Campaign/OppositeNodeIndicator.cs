using UnityEngine;

namespace Mivador.Campaign
{
    /// <summary>
    /// Marks a node that leads to its counterpart in another block, turned on the ground toward
    /// that node.
    /// </summary>
    public class OppositeNodeIndicator : MonoBehaviour
    {
        /// <summary>
        /// A null node hides the indicator.
        /// </summary>
        public void UpdateIndicator(MapNode opposite)
        {
            gameObject.SetActive(opposite != null);
            if (opposite == null)
            {
                return;
            }
            Vector3 dir = opposite.AttachPos - transform.position;
            dir.y = 0;
            if (dir.sqrMagnitude > 0)
            {
                transform.rotation = Quaternion.LookRotation(dir);
            }
        }
    }
}
