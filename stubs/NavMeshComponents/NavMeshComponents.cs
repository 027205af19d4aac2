// Stand-in for Unity's NavMeshComponents (NavMeshSurface, NavMeshLink, NavMeshModifierVolume): settings are kept; nothing is baked, since the engine stand-in treats everything as walkable.
namespace UnityEngine.AI
{
    public class NavMeshSurface : MonoBehaviour
    {
        public void BuildNavMesh()
        {
        }

        public void RemoveData()
        {
        }
    }

    public class NavMeshLink : MonoBehaviour
    {
        public Vector3 startPoint = new Vector3(0f, 0f, -2.5f);
        public Vector3 endPoint = new Vector3(0f, 0f, 2.5f);
        public int costModifier = -1;

        public void UpdateLink()
        {
        }
    }

    public class NavMeshModifierVolume : MonoBehaviour
    {
        public Vector3 size = new Vector3(4f, 3f, 4f);
        public Vector3 center = new Vector3(0f, 1f, 0f);
        public int area;
    }
}
