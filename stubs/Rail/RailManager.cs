// Stand-in for the WeGame Rail SDK's RailManager component (the sample the game looks for): no Rail client runs here, so it initializes nothing.
using UnityEngine;

public class RailManager : MonoBehaviour
{
}
