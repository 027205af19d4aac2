/*
 * Scene-wide flag that tiles read in Start to decide on mesh merging.
 */
using UnityEngine;

namespace Mivador
{
	public class WFCTileGlobalSettings : CurrentBaseT<WFCTileGlobalSettings>
    {
        public bool CombineMeshWhenStart = true;
	}
}
