/*
 * Visual-scripting node that changes scene in one of three ways, chosen by the SwitchType input.
 * Profile mode asks the global UI_SceneSwitcher to load a MenuLevelSelectProfile. Scene-name mode
 * asks it to load a scene by name without clearing slots. Multiplayer mode, on the Photon master
 * client only, publishes the SceneName input as a level profile ID in the room's custom
 * properties.
 */
using UnityEngine;
using Unity.VisualScripting;
using Photon.Pun;
using ExitGames.Client.Photon;

namespace Mivador
{
    [UnitCategory("游戏")]
    [UnitTitle("使用Scene Switcher切换场景")]
    [TypeIcon(typeof(IUnit))]
    public class BoltSwitchSceneBySwitcher : BoltCustomSimpleUnit
    {
        /// <summary>
        /// Selects which branch DoAction takes. PROFILE is the port default.
        /// </summary>
        public enum EnumSwitchType
        {
            PROFILE,
            SCENE_NAME,
            MULTIPLAYER_PROFILE_ID,
        }

        #region ValueInput
        /// <summary>
        /// 切换模式
        /// </summary>
        [DoNotSerialize]
        [PortLabel("切换模式")]
        public ValueInput SwitchType
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 场景配置
        /// </summary>
        [DoNotSerialize]
        [PortLabel("场景配置（Scene Profile）")]
        [AllowsNull]
        public ValueInput LevelProfile
        {
            get;
            private set;
        } = null;

        /// <summary>
        /// 场景配置名/场景名
        /// </summary>
        [DoNotSerialize]
        [PortLabel("场景名/场景配置ID（string）")]
        public ValueInput SceneName
        {
            get;
            private set;
        } = null;
        #endregion

        #region 初始化方法

        protected override void CustomDefinition()
        {
            // Input
            SwitchType = base.ValueInput<EnumSwitchType>("SwitchType", EnumSwitchType.PROFILE);

            LevelProfile = base.ValueInput<MenuLevelSelectProfile>("LevelProfile", null);
            SceneName = base.ValueInput<string>("SceneName", "");
        }
        protected override void DoAction(Flow flow)
        {
            // 判断Scene Switcher
            if (UI_SceneSwitcher.current == null)
            {
                // Without a switcher nothing happens, including multiplayer mode, which does not
                // call the switcher itself.
                Debug.LogError("Scene Switcher is missing!");
                return;
            }

            MenuLevelSelectProfile profile = null;
            string scene_name = null;
            var switch_type = flow.GetValue<EnumSwitchType>(SwitchType);

            // Unconnected ports leave profile and scene_name null, so the chosen branch receives
            // null rather than the port defaults.
            if (!BoltUtil.HasNoValue(flow, LevelProfile))
            {
                profile = flow.GetValue<MenuLevelSelectProfile>(LevelProfile);
            }
            if (!BoltUtil.HasNoValue(flow, SceneName))
            {
                scene_name = flow.GetValue<string>(SceneName);
            }

            switch (switch_type)
            {
                case EnumSwitchType.PROFILE:
                    UI_SceneSwitcher.current.LoadSceneByProfile(profile, true);
                    break;
                case EnumSwitchType.SCENE_NAME:
                    UI_SceneSwitcher.current.LoadSceneByNameWithoutClearSlot(scene_name);  // 本地单机
                    break;
                case EnumSwitchType.MULTIPLAYER_PROFILE_ID:
                    // Clients other than the master do nothing here. Only the master writes the
                    // room properties, which Photon distributes to the room.
                    if (PhotonNetwork.IsMasterClient)  // 判断是房主
                    {
                        Hashtable data = new();
                        // In this mode the SceneName input carries a level profile ID, not a scene
                        // name.
                        data.Add("KeyLevelProfile", scene_name);  // 添加Level Profile ID

                        data.Add("SwitchScene", false);
                        PhotonNetwork.CurrentRoom.SetCustomProperties(data);
                    }
                    break;
            }
        }


        #endregion
    }
}
