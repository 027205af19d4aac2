/*
 * Runs an ordered chain of tutorial groups. The serialized list can be extended with basic-control
 * groups at Start and with battle-control groups when the game-start message arrives. The list is
 * walked front to back to find the first group not yet completed, which is switched on and
 * recorded in the static CurrentTutorial. A completion message carrying a TutorialType marks that
 * group complete, stores a per-type flag through GameSaveMgr storage, switches the group off and
 * switches on the next incomplete one, optionally scheduling an auto-complete. Saved flags are
 * loaded into the groups before each search, so tutorials finished earlier are skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.UI {
    public class TutorialManager : MonoBehaviour {
        /// <summary>
        /// Message whose first argument is the boxed TutorialType that was just completed;
        /// OnTutorialComplete handles it.
        /// </summary>
        public const string TUTORIAL_MESSAGE = "WM_TUTORIAL_COMPLETE";
        /// <summary>
        /// Sent at the end of Start, after the first incomplete group (if any) has been switched
        /// on.
        /// </summary>
        public const string TUTORIAL_START_RECEIVE_MESSAGE = "WM_TUTORIAL_START_RECEIVE_MESSAGE";
        //後面的區間可以自行更新
        public enum TutorialType {
            KEYBOARD_PAN_CAMERA = 0, //鍵盤控制鏡頭
            MOUSE_ROTATE_CAMERA = 1, //滑鼠控制旋轉鏡頭
            MOUSE_ZOOM = 2, //滾輪控制鏡頭拉近拉遠
            MOUSE_ABILITY_CHARGE_SELECT = 20, //唱能量槽選取
            MOUSE_ABILITY_CHARGE_CONFIRM = 21, //唱能量槽確認
            MOUSE_SELECT_TROOP = 100, //滑鼠點部隊
            MOUSE_MOVE_TROOP = 101, //移動點上部隊
            KEYBOARD_ENTER_POSSESS = 102, //鍵盤快捷鍵進入附身
            KEYBOARD_POSSESS_COMMAND = 103, //附身後操作上山下海指令
            KEYBOARD_EXIT_POSSESS = 104, //鍵盤快捷鍵離開附身
            ICON_CONSTRUCT_SELECT = 105, //提示選擇技能按鈕
            MOUSE_CONSTRUCT_CONFIRM = 106, //提示大本堡蓋工程車的滑鼠位置
            KEYBOARD_ADVANCED_COMMAND_MOVE = 200, //長按鍵盤1,3,sfbn觸發外圍軍隊調陣形
            KEYBOARD_ADVANCED_COMMAND_HOLD = 210, //按下鍵盤1顯示陣形
            MOUSE_ADVANCED_COMMAND_HOLD_AREA_SIZE = 211, //滑鼠右鍵設定陣形尺寸
            MOUSE_ADVANCED_COMMAND_HOLD_CONFIRM = 212, //滑鼠左鍵確認陣形地點，生成陣形
            KEYBOARD_ADVANCED_COMMAND_LOCK_ATTACK = 220, //按鍵盤f, f固定機動軍隊攻擊地面路線
            MOUSE_ADVANCED_COMMAND_LOCK_ATTACK_AREA_SIZE = 221, //滑鼠右鍵設定路線攻擊尺寸
            KEYBOARD_ADVANCED_COMMAND_LOCK_ATTACK_FILTER = 222, //按ctrl+f 無視地面攻擊改成聚焦敵對全部攻擊
            MOUSE_ADVANCED_COMMAND_LOCK_ATTACK_CONFIRM = 223, //滑鼠左鍵確認攻擊路線，生成路線
            MOUSE_ADVANCED_COMMAND_LOCK_ATTACK_FILTER_CONFIRM = 224, //確認改變攻擊目標類型
            MOUSE_OPERATE_TARGET = 300, //提及滑鼠顯示操作按鈕的功能區
            ICON_STOP_OPERATE_TARGET = 301, //提示操作按鈕
            MOUSE_AMMO_CHEST_CONFIRM = 302, //提示操控交付物資給火砲
            ICON_ARTILLERY_MANUAL_SELECT = 303, //提示操控火砲的按鈕選擇
            ICON_ARTILLERY_AMMO_SELECT = 304, //提示選擇砲彈種類按鈕
            MOUSE_ARTILLERY_MANUAL_CONFIRM = 305, //提示滑鼠設定火砲目標
            ICON_ARTILLERY_AMMO_SHELL = 306, //提示手炮選擇砲彈
            ICON_ARTILLERY_AMMO_STONE = 307, //提示飛石污染選擇砲彈
            ICON_ITEM_TUTORIAL_LADDER_SELECT = 400, //提示梯子
            MOUSE_ITEM_TUTORIAL_LADDER_ASSEMBLE = 401, //提示橙綠合體
            MOUSE_ITEM_TUTORIAL_LADDER_PREVIEW = 402, //提示預覽圈圈
            MOUSE_ITEM_TUTORIAL_LADDER_CONFIRM = 403, //提示置放梯子
            TUTORIAL_FINISHED = 999,
        }
        /// <summary>
        /// Builds the storage key from the enum member name, e.g. MOUSE_ZOOM gives
        /// "Tutorial_MOUSE_ZOOM", so renaming a member loses its saved flag.
        /// </summary>
        public string TutorialPrefsKey(TutorialType tutorial_type) { return "Tutorial_" + tutorial_type.ToString(); }
        public bool FindUnCompleteOnly = true; //開啟時，只會抓取下一個未完成的教學；關閉時，下一個教學不會判斷是否完成
        public bool CheckSaveCompleteStatus = true; //開啟時，會檢查local紀錄來判斷教學完成，因此會導致強更後所有教學消失; 關閉時，不會檢查直接進入教學
        public bool LoadBasicTutorialOnStart = true; //開啟時，會在start把basic contorl 教學讀進來; 關閉時，basic contorl 教學就自己手動控制
        /// <summary>
        /// Static, so it is shared by every TutorialManager instance and keeps its value when this
        /// one is disabled.
        /// </summary>
        public static TutorialType CurrentTutorial; //記錄當前教學階段
        public List<TutorialGroup> BasicControlTutorialGroups = new List<TutorialGroup>();
        public List<TutorialGroup> BattleControlTutorialGroups = new List<TutorialGroup>();
        /// <summary>
        /// Working list in play order: Start and OnBattleStart append to it, and both searches walk
        /// it by index.
        /// </summary>
        [SerializeField] protected List<TutorialGroup> TutorialGroups = new List<TutorialGroup>();

        protected Canvas TutorialCanvas;
        /// <summary>
        /// Stays false until Start runs, so OnEnable only seeds CurrentTutorial before the first
        /// Start.
        /// </summary>
        private bool started;

        private void Awake() {
            TutorialCanvas = GetComponent<Canvas>();
        }

        private void OnEnable() {
            Share<MessageCenter>.shared.Register(this, true);
            // Seeds CurrentTutorial with the first serialized group so completion messages
            // arriving before Start are compared against it; re-enabling after Start keeps the
            // current stage.
            if (!started && TutorialGroups != null && TutorialGroups.Count > 0) {
                CurrentTutorial = TutorialGroups[0].GroupTutorialType;
            }
        }

        private void OnDisable() {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        void Start() {
            started = true;
            if (LoadBasicTutorialOnStart) {
                // Basic groups are appended after the serialized ones, so they play after any
                // groups set in the Inspector.
                TutorialGroups.AddRange(BasicControlTutorialGroups);
            }
            if (TutorialGroups != null && TutorialGroups.Count > 0) {
                // Loading saved flags before the search lets it skip groups finished in an earlier
                // session.
                if (CheckSaveCompleteStatus) { UpdateCompleteStatusFromSave(); }
                // Starting at the first group returns that group if incomplete, otherwise the
                // first incomplete group after it.
                TutorialGroup target_tutor = FindNextUncompleteTutorial(TutorialGroups[0]);
                if (target_tutor != null) {
                    CurrentTutorial = target_tutor.GroupTutorialType;
                    target_tutor.SwitchGroupOn();
                }
            }
            Share<MessageCenter>.shared.SendMessage(TutorialManager.TUTORIAL_START_RECEIVE_MESSAGE, null, null);
        }

        [OnMessage("WM_UI_LOCK_INPUT")]
        protected void OnOpenPanel(object w = null, object l = null) {
            // Only the canvas is disabled while input is locked, so group state and any
            // auto-complete coroutine keep running.
            TutorialCanvas.enabled = false;
        }
        [OnMessage("WM_UI_UNLOCK_INPUT")]
        protected void OnClosePanel(object w = null, object l = null) {
            TutorialCanvas.enabled = true;
        }
        [OnMessage("WM.GAME.START")]
        protected void OnBattleStart(object w = null, object l = null) {
            if (BattleControlTutorialGroups != null && BattleControlTutorialGroups.Count > 0) {
                TutorialGroups.AddRange(BattleControlTutorialGroups);
                if (CheckSaveCompleteStatus) { UpdateCompleteStatusFromSave(); }
                TutorialGroup target_tutor = FindTargetTutorial(CurrentTutorial);
                // A stage that is still active is left running; otherwise the search restarts at
                // the first battle group.
                if (target_tutor == null || !target_tutor.ActiveStatus) {
                    target_tutor = FindNextUncompleteTutorial(BattleControlTutorialGroups[0]);
                    if (target_tutor != null) {
                        CurrentTutorial = target_tutor.GroupTutorialType;
                        target_tutor.SwitchGroupOn();
                        Debug.Log("Enable Battle Control Tutorial");
                    }
                }
                // Emptied after appending, so a repeated game-start message finds Count zero and
                // does not append the groups twice.
                BattleControlTutorialGroups.Clear();
            }
        }

        [OnMessage(TUTORIAL_MESSAGE)]
        protected void OnTutorialComplete(object w = null, object l = null) {
            // The boxed enum unboxes as a nullable; any other argument type gives null and the
            // message is ignored.
            var target_type = w as TutorialType?;
            if (target_type == null) { return; }
            TutorialType da_type = (TutorialType)target_type;
            // With CurrentTutorial at MOUSE_SELECT_TROOP (100), a message for
            // MOUSE_ABILITY_CHARGE_CONFIRM (21) is dropped here, while MOUSE_MOVE_TROOP (101) goes
            // on to the branch below.
            if (da_type < CurrentTutorial) { return; }
            TutorialGroup finished_tutorial = FindTargetTutorial((TutorialType)target_type);
            if (finished_tutorial == null) { return; }
            if (da_type > CurrentTutorial) { //如果完成的教學大於當前教學狀態
                // A later stage finished early is only marked and saved, not switched off; the
                // current stage stays, and later searches skip the marked group.
                finished_tutorial.Complete = true;
                SetCompleteStatusToSave((TutorialType)target_type, true);
            } else { //如果完成的是當前教學狀態
                // -1 disables the time requirement. Each message adds one frame's deltaTime, so a
                // CompleteTime of 2 needs completion messages over about two seconds of frames.
                if (finished_tutorial.CompleteTime != -1) {
                    finished_tutorial.CompleteRecord += Time.deltaTime; //如果有設定完成所需時間，就做登記，避免一些時間限制教學被玩家觸發強制完成
                    if (finished_tutorial.CompleteRecord < finished_tutorial.CompleteTime) { return; } //時間沒滿就不算教學結束
                }
                if (finished_tutorial.ActiveStatus) { //完成當前教學時關閉當前教學
                    finished_tutorial.Complete = true;
                    SetCompleteStatusToSave((TutorialType)target_type, true);
                    finished_tutorial.SwitchGroupOff();
                    // Stops the pending auto-complete so it cannot fire after the group was
                    // finished by the player.
                    if (finished_tutorial.IsAutoComplete && current_co_auto_complete != null) {
                        StopCoroutine(current_co_auto_complete);
                    }
                }
                // If the group was active it is now complete and the search moves past it; if it
                // was inactive and still incomplete, the search returns it and it is switched on
                // again.
                TutorialGroup next_tutorial = FindNextUncompleteTutorial(finished_tutorial); //找下一個未完成的教學
                if (next_tutorial != null) {
                    next_tutorial.SwitchGroupOn();
                    CurrentTutorial = next_tutorial.GroupTutorialType;
                    if (next_tutorial.IsAutoComplete) {
                        // The handle is kept so that finishing the group manually can stop this
                        // coroutine.
                        current_co_auto_complete = CoAutoComplete(next_tutorial.AutoCompleteTime, next_tutorial.GroupTutorialType);
                        StartCoroutine(current_co_auto_complete);
                    }
                }
            }
        }

        protected IEnumerator current_co_auto_complete;
        /// <summary>
        /// Waits in real seconds, unaffected by Time.timeScale, then sends the type through
        /// OnTutorialComplete as if the message had arrived.
        /// </summary>
        protected IEnumerator CoAutoComplete(float duration, TutorialType target_type) {
            yield return new WaitForSecondsRealtime(duration);
            OnTutorialComplete(target_type, null);
        }

        protected bool GetCompleteStatusFromSave(TutorialType target_type) {
            var key = TutorialPrefsKey(target_type);
            // A missing key gives null and counts as not completed.
            var status = Singleton<GameSaveMgr>.shared.Storage.Load(key);
            if (status != null) {
                // Only a stored int of 1 means completed; SetCompleteStatusToSave writes 4-byte
                // ints of 1 or 0.
                return BitConverter.ToInt32(status) == 1;
            } else {
                return false;
            }
        }
        protected void SetCompleteStatusToSave(TutorialType target_type, bool target_status) {
            var key = TutorialPrefsKey(target_type);
            Singleton<GameSaveMgr>.shared.Storage.Save(key, BitConverter.GetBytes((target_status) ? 1 : 0));
        }
        /// <summary>
        /// Only ever sets flags to true; a saved 0 does not clear a Complete flag already set in
        /// memory.
        /// </summary>
        protected void UpdateCompleteStatusFromSave() {
            foreach (var tutor in TutorialGroups) {
                if (GetCompleteStatusFromSave(tutor.GroupTutorialType)) {
                    tutor.Complete = true;
                }
            }
        }
        [ContextMenu("ResetCompleteStatusToSave")]
        protected void ResetCompleteStatusToSave() {
            foreach (var type in LORVIRA.EnumUtil.GetValues<TutorialType>()) {
                SetCompleteStatusToSave(type, false);
            }
        }
        protected TutorialGroup FindNextUncompleteTutorial(TutorialGroup start_tutorial_group) {
            if (TutorialGroups == null) {
                Debug.LogError("TutorialGroups NullPointer or TutorialList Settings is Empty");
                return null;
            }
            // An incomplete start group is returned unchanged, which is how Start switches on an
            // unfinished first group.
            if (start_tutorial_group.Complete) {
                int start_index = TutorialGroups.IndexOf(start_tutorial_group);
                // A completed last group has nothing after it, so the chain ends.
                if (start_index == TutorialGroups.Count - 1) {
                    return null;
                }
                // With groups A (done), B (done) and C (open), starting from A returns C here;
                // with FindUnCompleteOnly off, B is returned whatever its flag.
                if (FindUnCompleteOnly) {
                    for (int i = start_index + 1; i < TutorialGroups.Count; i++) {
                        if (!TutorialGroups[i].Complete) {
                            return TutorialGroups[i];
                        }
                    }
                } else {
                    return TutorialGroups[start_index + 1];
                }
                // Every later group is already complete.
                return null;
            } else {
                return start_tutorial_group;
            }
        }

        /// <summary>
        /// Linear search that returns the first group with the given type, or null if none has it;
        /// with duplicate types only the earliest is found.
        /// </summary>
        protected TutorialGroup FindTargetTutorial(TutorialType target_tutorial_type) {
            TutorialGroup tutor = null;
            foreach (TutorialGroup target in TutorialGroups) {
                if (target.GroupTutorialType == target_tutorial_type) {
                    tutor = target;
                    break;
                }
            }
            return tutor;
        }
    }
}
