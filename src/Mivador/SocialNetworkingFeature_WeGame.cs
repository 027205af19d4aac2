/*
 * Implements the social-network interface on top of the WeGame rail SDK and Photon custom
 * authentication. Awake registers a rail callback for session-ticket responses, Start requests a
 * ticket asynchronously, and the callback stores the ticket in m_lastSessionTicket.
 * UpdateAuthentication later copies the stored ticket and the user ID into Photon's AuthValues. It
 * therefore carries a real ticket only after the callback has fired; before that it sends the
 * empty string, or "None" if the request threw. The friend list is empty and invitations do
 * nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using rail;

namespace Mivador
{
    public partial class SocialNetworkingFeature_WeGame : MonoBehaviour, ISocialNetworking
    {
        private string m_userID;
        private string m_lastSessionTicket = string.Empty;

        void Awake()
        {
            // Registration happens in Awake so the handler is in place before Start sends the
            // ticket request whose response it receives.
            rail.RailCallBackHelper.Instance.RegisterCallback(rail.RAILEventID.kRailEventSessionTicketGetSessionTicket, OnRailEventSessionTicketGetSessionTicket);
        }

        void Start()
        {
            UpdateWeGameAuthenticationTicket();
        }

        void OnRailEventSessionTicketGetSessionTicket(rail.RAILEventID id, rail.EventBase data)
        {
            // Events of another type, or a null payload, fail the cast and leave the stored ticket
            // unchanged.
            var response = data as rail.AcquireSessionTicketResponse;
            if (response != null)
            {
                m_lastSessionTicket = response.session_ticket.ticket;
            }
        }

        #region //----ISocialNetworking
        string ISocialNetworking.UserID
        {
            get { return m_userID; }
        }

        public string UserName
        {
            get
            {
                string ret = "";
                try
                {
                    // GetPlayerName fills ret by reference; if the rail call throws, a localized
                    // random name is returned instead.
                    rail.rail_api.RailFactory().RailPlayer().GetPlayerName(ref ret);
                }
                catch
                {
                    ret = Mivador.UI.UI_Hero_RandomName.GetLocalizeName();
                }
                return ret;
            }
        }

        void ISocialNetworking.UpdateAuthentication()
        {
            try
            {
                // Read through the explicit interface property so one user ID feeds both
                // AuthValues.UserId and the "userid" parameter.
                string id = ((ISocialNetworking)this).UserID;
                var lbclient = Photon.Pun.PhotonNetwork.NetworkingClient;

                // A fresh AuthenticationValues replaces the previous one, so parameters from an
                // earlier call do not pile up.
                lbclient.AuthValues = new Photon.Realtime.AuthenticationValues();
                lbclient.AuthValues.UserId = id;
                lbclient.AuthValues.AuthType = Photon.Realtime.CustomAuthenticationType.Custom;
                lbclient.AuthValues.AddAuthParameter("type", "wegame");
                // Sends whatever ticket is stored at call time: empty until the rail callback
                // arrives, or "None" after a failed request.
                lbclient.AuthValues.AddAuthParameter("ticket", m_lastSessionTicket);
                lbclient.AuthValues.AddAuthParameter("userid", id);
            }
            catch
            {
                return;
            }
        }

        private void UpdateWeGameAuthenticationTicket()
        {
            try
            {
                // The ticket is not returned here; it arrives later through
                // OnRailEventSessionTicketGetSessionTicket.
                rail.rail_api.RailFactory().RailPlayer().AsyncAcquireSessionTicket("");
            }
            catch
            {
                // Marks the failed request, so UpdateAuthentication sends "None" as the ticket.
                m_lastSessionTicket = "None";
            }
        }

        List<SocialNetworkingUserInfo> ISocialNetworking.GetFriends()
        {
            // A new empty list on each call.
            return new List<SocialNetworkingUserInfo>();
        }

        void ISocialNetworking.InviteFriendToJoinGame(SocialNetworkingUserInfo friend, string gameVersion, string serverIndex, string roomID)
        {
        }

        #endregion

    }
}
