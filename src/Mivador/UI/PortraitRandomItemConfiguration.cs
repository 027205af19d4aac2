/*
 * Rules a part prefab applies to later categories once that part is chosen.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI
{
    public class PortraitRandomItemConfiguration : MonoBehaviour
    {
        public List<PortraitRandomItem> ListConfiguration = new List<PortraitRandomItem>();
    }
}
