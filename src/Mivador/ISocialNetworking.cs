using System.Collections.Generic;

namespace Mivador {
    /// <summary>
    /// A platform's social service (Steam, WeGame): the signed-in user, friends, invites to a room,
    /// and the Photon sign-in values for the user.
    /// </summary>
    public interface ISocialNetworking {
        string UserID { get; }
        string UserName { get; }
        List<SocialNetworkingUserInfo> GetFriends();
        void InviteFriendToJoinGame(SocialNetworkingUserInfo friend, string gameVersion, string serverIndex, string roomID);
        void UpdateAuthentication();
    }
}
