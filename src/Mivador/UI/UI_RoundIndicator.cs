/*
 * Shows the campaign round: a three-digit day label and one highlighted icon from a cycling row,
 * refreshed at Start and on each node-map UI update message. The end-round button is enabled only
 * when the round-start message reports the player faction. The Q key or EndRound ends the round
 * only while the map manager is idle and the current team is the player's.
 */
using System.Collections.Generic;
using Mivador.Campaign;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI {
    public class UI_RoundIndicator : MonoBehaviour {
        public List<GameObject> ListActiveIcon;

        public GameObject ListIconRoot;

        public Button BtnEndRound;

        public Text TxtRoundCount;

        void Awake() {
            Share<MessageCenter>.shared.Register(this);
            if(null != ListIconRoot) {
                // When a root is set, the icon list is rebuilt from its children in order,
                // replacing anything assigned in the inspector.
                ListActiveIcon.Clear();
                for(var i = 0; i < ListIconRoot.transform.childCount; i++) {
                    ListActiveIcon.Add(ListIconRoot.transform.GetChild(i).gameObject);
                }
            }
        }
        void Start() {
            UpdateIcon(MapNodeMgr.GetCurrentRound());
        }
        void Update() {
            if(Input.GetKeyDown(KeyCode.Q)) {
                EndRound();
            }
        }
        void OnDestroy() {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        [OnMessage("WM.NODEMAP.UPDATE.UI")]
        public void OnNewRound(object w, object l) {
            UpdateIcon(MapNodeMgr.GetCurrentRound());
        }
        [OnMessage("WM.NODEMAP.ROUND.START")]
        public void OnRoundStart(object w, object l) {
            // w must be a boxed int; any other type makes this cast throw.
            var ri = (int)w;
            if(BtnEndRound) {
                BtnEndRound.interactable = ri == (int)EnumDefine.Faction.Player;
            }
        }
        public void UpdateIcon(int date) {
            if(TxtRoundCount) {
                var textdate = date.ToString();
                // Pads the number to at least three digits and then keeps the last three: 7 gives
                // 007日 and 1234 gives 234日.
                while(textdate.Length < 3) {
                    textdate = "0" + textdate;
                }
                textdate = textdate.Substring(textdate.Length - 3, 3);
                textdate = textdate + "日";
                TxtRoundCount.text = textdate;
            }
            if(null == ListActiveIcon) {
                return;
            }
            if(ListActiveIcon.Count <= 0) {
                return;
            }
            // Day 1 maps to icon 0. With 7 icons, day 8 wraps to 0 and day 0 maps to 6.
            date -= 1;
            while(date < 0) {
                date += ListActiveIcon.Count;
            }
            date = date % ListActiveIcon.Count;
            for(var i = 0; i < ListActiveIcon.Count; i++) {
                if(null != ListActiveIcon[i]) {
                    ListActiveIcon[i].SetActive(i == date);
                }
            }

        }
        public void EndRound() {
            if(MapNodeMgr.CurrentStatus != EnumCampaignStatus.Idle) {
                return;
            }
            var team = Share<MapNodeMgr>.shared.CurrentTeam;
            if(null != team && team.TeamID == (int)EnumDefine.Faction.Player) {
                Share<MapNodeMgr>.shared.EndRound();
            }
        }
    }
}
