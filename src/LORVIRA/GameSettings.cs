/*
 * Keeps the player's settings in one static GameSettingsData: screen resolution, full screen mode,
 * volumes, language, VSync, motion blur, low-res render scale and mouse sensitivity. The Settings
 * property loads this data lazily. Loading first tries a protobuf blob in GameSaveMgr storage and
 * otherwise builds values from PlayerPrefs keys, with CreateDefault as fallback. Each setter
 * pushes its value to the engine and writes it into the shared data, but nothing is stored until
 * Save runs. Awake registers with MessageCenter and applies the loaded data. Language and
 * resolution changes are broadcast as messages.
 */
using Mivador;
using ProtoBuf;
using System;
using System.IO;
using UnityEngine;

namespace LORVIRA 
{
    public class GameSettings : CurrentBaseT<GameSettings>
    {
        /// <summary>
        /// The Inspector context menu calls TestSetLanguage by its name string, so renaming that
        /// method breaks the menu entry.
        /// </summary>
        [ContextMenuItem("Test Set Language", "TestSetLanguage")]
        public string TestLanguageCode;

        /// <summary>
        /// Applies the language typed into TestLanguageCode and persists it at once.
        /// </summary>
        public void TestSetLanguage()
        {
            GameSettings.SetLanguage(this.TestLanguageCode);
            Save();
        }

        /// <summary>
        /// Reading Settings here is usually the first access, so it triggers LoadGameSettings
        /// before the values are applied.
        /// </summary>
        protected void Awake()
        {
            base.Awake();
            Mivador.Share<MessageCenter>.shared.Register(this, true);
            ApplyGameSettings(Settings);
        }

        protected void OnDestroy()
        {
            Mivador.Share<MessageCenter>.shared.UnRegister(this, false);
            base.OnDestroy();
        }

        /// <summary>
        /// Applying the defaults also overwrites the shared data, because each setter writes back
        /// into Settings. The change is not persisted until Save is called.
        /// </summary>
        private void ResetGameSettings()
        {
            GameSettingsData defalut = GameSettingsData.CreateDefault();
            ApplyGameSettings(defalut);
        }

        /// <summary>
        /// Serializes the data into memory and stores the bytes under the "GameSettings" key. It
        /// does not touch PlayerPrefs.
        /// </summary>
        private static void SaveGameSettings(GameSettingsData data)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                Serializer.Serialize(ms, data);
                ms.Flush();
                GameSaveMgr.shared.Storage.Save("GameSettings", ms.ToArray());
            }
        }

        private static GameSettingsData LoadGameSettings()
        {
            GameSettingsData data = null;
           
            if (GameSaveMgr.shared.Storage.HasKey("GameSettings"))
            {
                try
                {
                    byte[] buffer = GameSaveMgr.shared.Storage.Load("GameSettings");
                    if (buffer != null)
                    {
                        using (MemoryStream ms = new MemoryStream(buffer))
                        {
                            data = Serializer.Deserialize<GameSettingsData>(ms);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Removes the unreadable blob, so later loads go straight to the PlayerPrefs
                    // fallback instead of failing again.
                    GameSaveMgr.shared.Storage.DeleteKey("GameSettings");
                    Debug.LogError($"failed to load settings: {e.Message}\n{e.StackTrace}");
                }
            }

            // Reached when there is no blob, the blob is null or deserialization failed.
            // LowResMode is not read here, so it stays false, and PossessMouseSensitivity keeps
            // its field initializer of 1.0.
            if (data == null)
            {
                data = new GameSettingsData();
                GameSettingsData defalut = GameSettingsData.CreateDefault();
                data.ScreenResolution_Height = PlayerPrefs.GetInt("GameSettings_Resolution_Height", defalut.ScreenResolution_Height);
                data.ScreenResolution_Width = PlayerPrefs.GetInt("GameSettings_Resolution_Width", defalut.ScreenResolution_Width);
                // The full screen mode enum is stored as an int under a key named IsFullScreen.
                data.FullScreenMode = (FullScreenMode)PlayerPrefs.GetInt("GameSettings_IsFullScreen", (int)defalut.FullScreenMode);
                data.BgmVolume = PlayerPrefs.GetFloat("GameSettings_BgmVolume", defalut.BgmVolume);
                data.SfxVolume = PlayerPrefs.GetFloat("GameSettings_SfxVolume", defalut.SfxVolume);
                if (PlayerPrefs.HasKey("GameSettings_LanguageCode"))
                {
                    data.LanguageCode = PlayerPrefs.GetString("GameSettings_LanguageCode", defalut.LanguageCode);
                }
                else 
                {
                    // With no saved language, this uses LocalizeUtil's current suffix instead of
                    // the default "en".
                    data.LanguageCode = LocalizeUtil.Suffix;
                }
                
                // When the key is absent, the default of 1 turns both options on. Any positive
                // stored int counts as true.
                data.VSync = PlayerPrefs.GetInt("GameSettings_VSync", 1) > 0;
                data.MotionBlur = PlayerPrefs.GetInt("GameSettings_Motion_Blur", 1) > 0;
            }
            return data;
        }

        /// <summary>
        /// The properties are applied first, then the language, volumes, sensitivity and
        /// resolution. If any step throws, the remaining steps are skipped and only a generic error
        /// is logged.
        /// </summary>
        private void ApplyGameSettings(GameSettingsData data)
        {
            try
            {
                VSync = data.VSync;
                LowRes = data.LowResMode;
                MotionBlur = data.MotionBlur;

                SetLanguage(data.LanguageCode);
                SetSFXVolume(data.SfxVolume);
                SetBgmVolume(data.BgmVolume);
                SetMouseSensitivity(data.PossessMouseSensitivity);

                // The refresh rate is not part of the saved data and is fetched fresh on every
                // apply.
                int refreshRate= UI_ResolustionSwitch.GetPreferedRefreshRate();

                SetResolution(data.ScreenResolution_Width, data.ScreenResolution_Height, data.FullScreenMode, refreshRate);
            }
            catch 
            {
                Debug.LogError("Apply Game Settings Error");
            }
        }

        /// <summary>
        /// The field is static, so all instances share it and it outlives any single component.
        /// </summary>
        private static GameSettingsData settings;
        private static GameSettingsData Settings
        {
            get
            {
                if (settings == null)
                    settings = LoadGameSettings();
                return settings;
            }
        }

        public static void Save()
        {
            // Uses the field directly, so this call never triggers a load.
            SaveGameSettings(settings);
        }


        /// <summary>
        /// Even when the code is unchanged, this still calls ChangeSuffix and broadcasts the change
        /// message. It does not save.
        /// </summary>
        public static void SetLanguage(string language_code)
        {
            if (Settings.LanguageCode != language_code)
            {
                Settings.LanguageCode = language_code;
            }
            LocalizeUtil.ChangeSuffix(language_code);
            Mivador.Share<MessageCenter>.shared.SendMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS", null, null);
        }

        /// <summary>
        /// Maps the index to a language code and, unlike SetLanguage, persists immediately.
        /// </summary>
        public void SetLanguageByLanguageIndex(int index)
        {
            SetLanguage(LocalizeUtil.LanguageCode.GetLanguageCodeByIndex(index));
            Save();
        }

        /// <summary>
        /// Stores the values, applies them through Screen.SetResolution and broadcasts
        /// "SetResolution". It does not save.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fs, int refreshRade)
        {
            UnityEngine.Debug.Log($"Set resolution: {width} x {height} @ {refreshRade} | {fs}");

            Settings.ScreenResolution_Width = width;
            Settings.ScreenResolution_Height= height;
            Settings.FullScreenMode = fs;
            Screen.SetResolution(width, height, fs, refreshRade);
            Mivador.Share<MessageCenter>.shared.SendMessage("SetResolution", null, null);
        }

        public static Vector3Int GetResolution()
        {
            int height = Settings.ScreenResolution_Height;

            // The two-argument constructor leaves z at 0, so only x (width) and y (height) carry
            // data.
            return new Vector3Int(Settings.ScreenResolution_Width, height);
        }

      

        public static FullScreenMode GetFullScreenMode()
        {
            return Settings.FullScreenMode;
        }


        public static void SetSFXVolume(float value)
        {
            // The value is clamped to 0..1, so an input of 1.4 is stored and sent to AudioMgr as
            // 1.0.
            Settings.SfxVolume = Mathf.Clamp01(value);
            AudioMgr.UpdateUIVolume(Mathf.Clamp01(value));
        }

        public static float GetSFXVolume()
        {
            return Settings.SfxVolume;
        }

        public static void SetBgmVolume(float value)
        {
            float val = Mathf.Clamp01(value);
            // AudioListener.volume is the global master volume, so the BGM setting also scales
            // every other sound.
            AudioListener.volume = val;
            AudioMgr.UpdateBgmVolume(val);
            Settings.BgmVolume = val;
        }

        public static float GetBgmVolume()
        {
            return Settings.BgmVolume;
        }


        public static bool VSync
        {
            get
            {
                return Settings.VSync;
            }
            set
            {
                // A vSyncCount of 1 waits for each vertical blank, and 0 disables VSync.
                QualitySettings.vSyncCount = value ? 1 : 0;
                Settings.VSync = value;
            }
        }

        public static bool MotionBlur
        {
            get
            {
                return Settings.MotionBlur;
            }
            set
            {
                // Only stored here. Nothing in this class applies motion blur to rendering.
                Settings.MotionBlur = value;
            }
        }


        public const float MinMouseSensitivity = 0.1f;
        public const float MaxMouseSensitivity = 2.0f;

        public static void SetMouseSensitivity(float val)
        {
            // Out-of-range input is clamped, for example 5 becomes 2.0 and 0.01 becomes 0.1.
            val = Mathf.Clamp(val, MinMouseSensitivity, MaxMouseSensitivity);
            Settings.PossessMouseSensitivity = val;
        }

        public static float GetMouseSensitivity()
        {
            float val = Settings.PossessMouseSensitivity;
            // Stored values below the minimum are not clamped up to 0.1. They fall back to 1.0, so
            // 0.05 reads as 1.0.
            if (val < MinMouseSensitivity)
            {
                val = 1.0f;
            }

            return val;
        }

        public static bool LowRes
        {
            get
            {
                return Settings.LowResMode;
            }
            set
            {
                // The render scale is 0.5 on mobile and 0.65 elsewhere. For example, 1920x1080 at
                // 0.65 renders about 1248x702 before upscaling.
                float resValue = Application.isMobilePlatform ? 0.5f : 0.65f;
                UnityEngine.Rendering.Universal.UniversalRenderPipelineAsset renderPipeline = UnityEngine.Rendering.Universal.UniversalRenderPipeline.asset;
                // This writes to the active URP asset. Turning low-res off restores a full 1.0
                // scale.
                renderPipeline.renderScale = value ? resValue : 1.0f;

                Settings.LowResMode = value;
            }
        }

        /// <summary>
        /// The ProtoMember numbers are wire tags. Changing or reusing one makes existing saved
        /// blobs decode into the wrong fields.
        /// </summary>
        [ProtoContract]
        public class GameSettingsData
        {
            [ProtoMember(1)]
            public int ScreenResolution_Width;
            [ProtoMember(2)]
            public int ScreenResolution_Height;
            [ProtoMember(3)]
            public FullScreenMode FullScreenMode;
            [ProtoMember(4)]
            public float BgmVolume;
            [ProtoMember(5)]
            public float SfxVolume;
            [ProtoMember(6)]
            public string LanguageCode ;
            [ProtoMember(7)]
            public bool VSync ;

            [ProtoMember(8)]
            public bool MotionBlur;

            [ProtoMember(9)]
            public bool LowResMode;

            [ProtoMember(10)]
            public float PossessMouseSensitivity= 1.0f;
           
            /// <summary>
            /// MotionBlur and LowResMode are left at false here, which differs from the PlayerPrefs
            /// fallback where motion blur defaults to on.
            /// </summary>
            public static GameSettingsData CreateDefault()
            {
                return new GameSettingsData
                {
                    ScreenResolution_Height = 1080,
                    ScreenResolution_Width = 1920,
                    FullScreenMode = FullScreenMode.FullScreenWindow,
                    BgmVolume = 1.0f,
                    SfxVolume = 1.0f,
                    VSync = true,
                    PossessMouseSensitivity = 1.0f,
                    LanguageCode = "en"
                };
            }
        }
    }

}
