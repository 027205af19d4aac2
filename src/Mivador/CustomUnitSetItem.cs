/*
 * Asset holding one CustomUnitSetData; the first one found in a built-in set folder supplies that
 * set's metadata.
 */
using LORVIRA;
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    [CreateAssetMenu(menuName = "Utilities/Custom Unit Set Data")]
    public class CustomUnitSetItem : ScriptableObject
    {
        public CustomUnitSetData SetDataItem;
    }
}
