/*
 * Room list sort options: locked-status ordering, plus creator, scene name and player count sorts
 * in two variants each.
 */
namespace Mivador {
    public enum RoomListSortByRoomIsLockedStatusEnum {
        None,
        UnLockedFirst,
    }
    public enum RoomListSortEnum {
        None,
        CreatorA,
        CreatorD,
        SceneNameA,
        SceneNameD,
        PlayerCountA,
        PlayerCountD,
    }
}
