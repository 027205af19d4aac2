/*
 * UI item holding a custom waypoint route's data.
 */
namespace Mivador.UI {
    public interface IUIRouteItem {
        CustomWaypointRouteData Data { get; set; }
    }
}
