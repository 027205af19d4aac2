/*
 * Vertigo buff that only reports its type name and duration; OnActive leaves the unit unchanged.
 */
namespace Mivador.Unit
{
    public class BuffVertigo : IBuff
    {
        public string BuffType { get => "BuffVertigo"; }

        public float BuffDuration { get; set; }

        public void OnActive(Mivador.Unit.TroopUnit TargetingUnit, bool active)
        {
            
        }
    }
}
