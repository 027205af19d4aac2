/*
 * Serializable progress record with a single flag, true by default.
 */
using System;

namespace Mivador.Campaign
{
    [Serializable]
    public class MapNodeBlockProgressItem
    {
        public bool BlockRevealed = true;
    }
}
