// The level's build grid (MiniMapCollection): the cells of the ground a troop can stand on, which a war
// machine's aimed fire (TroopAbilityForceAttack) shows while the point is picked, and which keeps
// clicks from selecting troops meanwhile. Each cell's sprite is art, so blank.
using Mivador.UI;
using UnityEngine;
using UnityEngine.AI;

namespace Host
{
    public static partial class Scenes
    {
        static void ConstructArea()
        {
            var area = Build.Object<MiniMapCollection>("MiniMapCollection");
            // The agent whose ground the cells are sampled for (the code drops it once they are).
            area.ConstructAgent = Build.Object<NavMeshAgent>("ConstructAgent", area.transform);
            area.ConstructAgent.agentTypeID = ProjectSettings.CommonAgent;
            area.ConstructAgent.enabled = false;
            area.PrefabSpriteValid = Build.Prefab(() => Build.Object<SpriteRenderer>("Valid").gameObject);
            area.PrefabSpriteInvalid = Build.Prefab(() => Build.Object<SpriteRenderer>("Invalid").gameObject);
            area.PrefabSpriteHighLighted = Build.Prefab(() => Build.Object<SpriteRenderer>("HighLighted").gameObject);
        }
    }
}
