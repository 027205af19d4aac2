using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// The tile property panel of the map editor, the owner of its property rows
    /// (IMapEditTilePropertyItem.Controller).
    /// </summary>
    public class UI_MapEditTilePropertyController : MonoBehaviour
    {
    }
}
