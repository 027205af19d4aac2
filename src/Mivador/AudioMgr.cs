/*
 * Central audio manager. It keeps only the UnitPlaySound components nearest the listener active,
 * rate-limits repeated sound effects by name, and drives CRI Atom sources for background music, UI
 * clicks and environment ambience. Start attaches faders and calls InitSources, which moves the
 * BGM and UI sources into persistent static fields. Start also schedules UpdateActiveUnitSounds
 * every 3 seconds after a 5 second delay. That routine ages the recent-SE list, recomputes the
 * listener position and rebuilds the spatial grid that the static IsSoundActive and CanPlaySE
 * queries read. A list of low-pass reasons drives a tweened band-pass filter on the BGM.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LORVIRA;

namespace Mivador
{
    /// <summary>
    /// 音效管理器。
    /// </summary>
    public class AudioMgr : CurrentBaseT<AudioMgr>
    {
        /// <summary>
        /// A negative value disables the cap. In that case _IsSoundActive returns true for every
        /// unit, and the gathering loop in UpdateActiveUnitSounds adds nothing because 0 &lt; -1 is
        /// false.
        /// </summary>
        public int MaxAudioSource = -1;
        /// <summary>
        /// Upper bound on how many grid rings UpdateActiveUnitSounds searches outward from the
        /// listener's cell.
        /// </summary>
        public int maxDistance = 32;

        public UnityEngine.Audio.AudioMixerGroup DefaultMixerGroup;
        public UnityEngine.Audio.AudioMixerGroup FootStepGroup;

        public CriAtomSource CriUISound;

        [System.Serializable]
        public class ItemSETroopOnSelect
        {
            public string Key;
            public Unit.TroopUnitSoundProfile Profile;
        }

        public CriAtomSource BgmSource;
        public CriAtomSource CriUIEnvSound;
        public CriAtom _Atom;

        /// <summary>
        /// 設定一個相同名稱的SE最小發聲時間。只有在數值大於0是有作用
        /// 建議值：1
        /// </summary>
        public float MiniumSoundInterval;

        /// <summary>
        /// Entry in the recent-SE list: Key is the sound name and Lasting is the seconds left
        /// before that name may play again. Each UpdateActiveUnitSounds run subtracts
        /// Time.unscaledDeltaTime once and drops entries that fall below zero.
        /// </summary>
        public class ItemCurrentSE
        {
            public float Lasting;
            public string Key;

            public ItemCurrentSE(float l, string k)
            {
                Lasting = l;
                Key = k;
            }
        }
        // 如果不是10米制會有問題
        public Transform _CurrentListener;

        [HideInInspector]
        public List<UnitPlaySound> AllUnitSound;
        [HideInInspector]
        public List<UnitPlaySound> ActiveUnitSound;

        public List<ItemSETroopOnSelect> SETroopOnSelect;
        public List<ItemSETroopOnSelect> SEEnvironment;
        public List<Unit.UnitSEDictionary> SEDictionaries;

        Dictionary<Unit.MaterialTypeEnum, Unit.UnitSEDictionary> _SEDict;

        /// <summary>
        /// trackingTransform is stored as given, so a null argument clears the override.
        /// </summary>
        public void SetOverrideListenerPos(Transform trackingTransform)
        {
            if (transform != null)
            {
                ListenerFocusTransform = trackingTransform;
            }
        }

        public void ResetListenerPos()
        {
            // Uses the CameraController's camera when one exists; otherwise it falls back to
            // Camera.main.
            ListenerFocusTransform = (CameraController.current) ? CameraController.current.Cam.transform : Camera.main.transform;
        }

        /// <summary>
        /// A unit counts as active when there is no cap, when fewer units are registered than the
        /// cap, or when it made the cut in the last UpdateActiveUnitSounds. Example: with
        /// MaxAudioSource 8 and 5 registered units, every unit returns true.
        /// </summary>
        public bool _IsSoundActive(UnitPlaySound unit)
        {
            if (MaxAudioSource < 0)
                return true;

            if (AllUnitSound.Count < MaxAudioSource)
                return true;

            if (ActiveUnitSound.Contains(unit))
                return true;

            return false;
        }

        /// <summary>
        /// The static wrappers return a negative default (false, or a distance of 0) when the scene
        /// has no AudioMgr.
        /// </summary>
        public static bool IsSoundActive(UnitPlaySound unit)
        {
            if (current == null)
                return false;
            
            return current._IsSoundActive(unit);
        }

        /// <summary>
        /// The first two entries of ActiveUnitSound bypass the interval without recording the name.
        /// Otherwise the first request for a name records it for MiniumSoundInterval seconds, and
        /// any unit asking for that name before the entry expires gets false. Example: with an
        /// interval of 1, two other units requesting "Hit" back to back get true and then false.
        /// </summary>
        public bool _CanPlaySE(UnitPlaySound unit, string se)
        {
            if (MiniumSoundInterval <= 0)
                return true;

            if (ActiveUnitSound.Contains(unit) && ActiveUnitSound.IndexOf(unit) < 2)
                return true;

            if (ListCurrentSE == null)
                ListCurrentSE = new List<ItemCurrentSE>();

            ItemCurrentSE find = ListCurrentSE.Find(i => i.Key == se);
            
            if(find != null)
                return false;

            ListCurrentSE.Add(new ItemCurrentSE(MiniumSoundInterval, se));
            return true;
        }

        public static bool CanPlaySE(UnitPlaySound unit, string se)
        {
            if (current == null)
                return false;

            return current._CanPlaySE(unit, se);
        }

        public float _GetDistanceFromListener(Transform trans)
        {
            // Distance is divided by 10, so 50 world units yields 5. listenerPos is refreshed only
            // by UpdateActiveUnitSounds, so it can lag by up to 3 seconds and is the origin before
            // the first run.
            return Vector3.Distance(listenerPos, trans.position) / 10;
        }

        public static float GetDistanceFromListener(Transform trans)
        {
            if (current != null)
                return current._GetDistanceFromListener(trans);

            return 0f;
        }

        public Unit.TroopUnitSoundProfile GetSEByType(Unit.MaterialTypeEnum mat, Unit.DamageTypeEnum dt)
        {
            // _SEDict stays null when SEDictionaries was unassigned at Awake, so every lookup then
            // returns null.
            if (_SEDict == null)
                return null;
            Unit.UnitSEDictionary item;
            if (_SEDict.TryGetValue(mat, out item))
            {
                return item.GetSoundProfile(dt);
            }

            return null;
        }
        
        public void _CriPlayEnvSound(string sheet, string cue)
        {
            if(CriUIEnvSound == null)
                return;
            
            CriUIEnvSound.cueSheet = sheet;
            CriUIEnvSound.cueName  = cue;
            // Ambience follows the BGM volume setting, as UpdateBgmVolume also sets CriUIEnvSound.
            CriUIEnvSound.volume = GameSettings.GetBgmVolume();
            CriUIEnvSound.Play(cue);
        }

        // 2024.03.07
        // UI 播放音效需求
        static CriAtomSource uiSource;
        /// <summary>
        /// Nothing plays until InitSources has set uiSource; before that the call does nothing.
        /// </summary>
        public static void CriPlayUISound(string sheet, string cue, bool Env = false)
        {
            if(uiSource)
            {
                uiSource.cueSheet = sheet;
                uiSource.cueName  = cue;
                uiSource.Play(cue);
            }
        }
        
        // bgm
        static CriAtomSource bgmSource;
        /// <summary>
        /// These statics are shared across AudioMgr instances and outlive scene loads, because
        /// InitSources unparents their sources and marks them DontDestroyOnLoad.
        /// </summary>
        public static bool IsFading => bgmSource && bgmSource.player.IsFading();
        public static string BgmCueName => bgmSource ? bgmSource.cueName : string.Empty;
        static int lowPassTweenId;
        const float FadeDuration = 0.7f;
        static CriAtomExPlayback bgmPlayback;
        static Coroutine addCueSheetRoutine;

        /// <summary>
        /// The first AudioMgr to start claims its BgmSource and CriUISound. Later instances find
        /// the statics already set and leave their own sources in place unless the static ones were
        /// destroyed.
        /// </summary>
        void InitSources()
        {
            if(!bgmSource)
            {
                bgmSource = BgmSource;
                bgmSource.cueName = string.Empty;
                bgmSource.player.AttachFader();
                bgmSource.player.SetBandpassFilterParameters(0, 1);
                // The fade duration is converted to milliseconds for the fader: 0.7 s becomes 700.
                var fadeDuration = Mathf.RoundToInt(FadeDuration * 1000);
                bgmSource.player.SetFadeInTime(fadeDuration);
                bgmSource.player.SetFadeOutTime(fadeDuration);
                // The source is unparented first because DontDestroyOnLoad applies to root
                // objects.
                bgmSource.transform.parent = null;
                DontDestroyOnLoad(bgmSource);
                
                UpdateBgmVolume(GameSettings.GetBgmVolume());
                AudioListener.volume = GameSettings.GetBgmVolume();
            }
            
            if(!uiSource)
            {
                uiSource = CriUISound;
                uiSource.transform.parent = null;
                DontDestroyOnLoad(uiSource);
            }
        }

        /// <summary>
        /// 播放背景音樂
        /// </summary>
        public static void CriPlayBgm(string cueName)
        {
            if(bgmSource == null)
                return;
            // Returns early when the same cue is already playing, so repeated calls don't restart
            // the track. Otherwise all low-pass reasons are cleared and the filter is tweened back
            // open before switching.
            if(bgmSource.cueName.Equals(cueName) && bgmSource.status == CriAtomSource.Status.Playing)
                return;
            lowPasses.Clear();
            CutHighPass(false);
			
            // The cue sheet is named after the cue and registered from StreamingAssets acb/awb
            // files if not yet known. An empty or whitespace name skips registration, but PlayBgm
            // still runs with it.
            if(!string.IsNullOrWhiteSpace(cueName) && CriAtom.GetCueSheet(cueName) == null)
            {
                var path = Application.streamingAssetsPath;
                CriAtom.AddCueSheet(cueName, path + "/" + cueName + ".acb", path + "/" + cueName + ".awb", null);
            }
            PlayBgm(cueName);
        }

        /// <summary>
        /// Copies the acb and awb files from StreamingAssets into persistentDataPath, skipping
        /// files already present. It then registers the sheet from the copies, starts playback and
        /// clears addCueSheetRoutine.
        /// </summary>
        static IEnumerator CoAddCueSheet(string cueName)
        {
            var dir = Application.persistentDataPath;
            foreach(var ext in new[]{"acb", "awb"})
            {
                var path = dir + "/" + cueName + "." + ext;
                if(System.IO.File.Exists(path))
                    continue;
                var req = UnityEngine.Networking.UnityWebRequest.Get(Application.streamingAssetsPath + "/" + cueName + "." + ext);
                yield return req.SendWebRequest();
                System.IO.File.WriteAllBytes(path, req.downloadHandler.data);
            }
            CriAtom.AddCueSheet(cueName, dir + "/" + cueName + ".acb", dir + "/" + cueName + ".awb", null);
            PlayBgm(cueName);
            addCueSheetRoutine = null;
        }

        static void PlayBgm(string cueName)
        {
            // Any exception from setting the cue or playing is swallowed. If Play throws,
            // bgmPlayback keeps its previous value.
            try
            {
                bgmSource.cueSheet = cueName;
                bgmSource.cueName  = cueName;
                bgmPlayback = bgmSource.Play(cueName);
            }
            catch(System.Exception)
            {
            }
        }

        /// <summary>
        /// 停止背景音樂
        /// </summary>
        public static void CriStopBgm()
        {
            if(bgmSource)
            {
                bgmSource.Stop();
                // Clearing cueName lets a later CriPlayBgm with the same cue get past the
                // already-playing check, and it makes BgmCueName empty.
                bgmSource.cueName = string.Empty;
            }
        }

        /// <summary>
        /// 切換戰鬥音樂
        /// </summary>
        public static void CriChangeBattleBgm(string cueName)
        {
            if(!current)
            return;
            lowPasses.Clear();
            CutHighPass(false);
            
            // Low-pass reasons are cleared even when cueName is empty; the ambience is stopped
            // only when a cue is given.
            if(string.IsNullOrEmpty(cueName))
                return;
            
            if(current.CriUIEnvSound)
                current.CriUIEnvSound.Stop();
            CriPlayBgm(cueName);
        }

        /// <summary>
        /// Duplicate reasons are allowed, and RemoveLowPass removes one occurrence at a time. The
        /// filter stays cut while at least one reason remains.
        /// </summary>
        static readonly List<string> lowPasses = new List<string>();
        
        /// <summary>
        /// Tweens the band-pass high coefficient from its current value to highPassCoeff (cut) or 1
        /// over 0.2 s of unscaled time. Any running tween is cancelled first so two tweens never
        /// write the filter at once. Example: from 1 with cut true, the coefficient moves from 1 to
        /// 0.3.
        /// </summary>
        static void CutHighPass(bool cut)
        {
            if(lowPassTweenId != 0)
            {
                LeanTween.cancel(lowPassTweenId);
            }

            if(!bgmSource) // some canvasses haven't cut high pass when initializing
                return;

            var prev = bgmSource.player.GetParameterFloat32(CriAtomEx.Parameter.BandpassFilterCofHigh);
            var next = cut ? current.highPassCoeff : 1;
            // When the filter is already at the target, no tween starts and lowPassTweenId stays
            // 0.
            if(Mathf.Approximately(prev, next))
                return;
            
            lowPassTweenId = LeanTween.value(prev, next, 0.2f)
            .setIgnoreTimeScale(true)
            .setOnComplete(() => lowPassTweenId = 0)
            .setOnUpdate(val => {
                // The low coefficient stays 0; only the high one is animated.
                bgmSource.player.SetBandpassFilterParameters(0, val);
                // @see https://forum.unity.com/threads/criatomsource-runtime-change-of-bandpass-filter-doesnt-work-bug.1132955/
                bgmSource.player.Update(bgmPlayback);
            })
            .id;
        }

        [SerializeField] float highPassCoeff = 0.3f;
        public static void AddLowPass(string reason)
        {
            lowPasses.Add(reason);
            CutHighPass(true);
        }

        public static void RemoveLowPass(string reason)
        {
            // With no reasons recorded, the call returns without touching the filter.
            if(lowPasses.Count == 0)
                return;
            lowPasses.Remove(reason);
            CutHighPass(lowPasses.Count > 0);
        }
        
        /// <summary>
        /// 更新所有BGM相關聲音Source音量
        /// </summary>
        public static void UpdateBgmVolume(float value)
        {
            if(bgmSource)
            {
                bgmSource.volume = value;
            }
            
            if(current && current.CriUIEnvSound)
            {
                current.CriUIEnvSound.volume = value;
            }
        }

        public static void PlaySoundOnTroopSelect(Unit.Troop t)
        {
            if (t == null)
                return;

            if (current == null)
                return; //並非所有場景都會加AudioMgr

            string role;
            // The cue is chosen by the portrait's "Body" part; a troop without one plays nothing.
            if (!t.Data.CustomizedPortrait.DictParts.Dict.TryGetValue("Body", out role))
                return;

            if (current.SETroopOnSelect != null)
            {
                var find = current.SETroopOnSelect.Find(i => i.Key == role);
                if (find != null)
                {
                    CriPlayUISound(find.Profile.CriCueSheet, find.Profile.CriCueName);
                }
            }
        }
        
        public static void UpdateEnvSound(string EnvKey)
        {
            if (current == null)
                return; //並非所有場景都會加AudioMgr

            // An unknown key falls back to the first entry. Ambience starts only when no BGM
            // source exists or it is stopped.
            var find = current.SEEnvironment.Find(i => i.Key == EnvKey);
            if (find == null)
                find = current.SEEnvironment[0];

            bool isbgmStop = !bgmSource || bgmSource.status == CriAtomSource.Status.Stop;

            if (find != null && isbgmStop)
            {
                current._CriPlayEnvSound(find.Profile.CriCueSheet, find.Profile.CriCueName);
            }
        }

        /// <summary>
        /// 更新UI音量
        /// </summary>
        public static void UpdateUIVolume(float value)
        {
            // On the first manager uiSource and CriUISound are the same object, since InitSources
            // copies one into the other.
            if (uiSource)
                uiSource.volume = value;

            if (current == null)
                return;

            if (current.CriUISound == null)
                return;
            
            current.CriUISound.volume = value;
        }
        
        /// <summary>
        /// Reuses an existing CriAtomSource on obj. The volume is read from the SFX setting only
        /// when play starts.
        /// </summary>
        public static CriAtomSource CriPlay3DSound(GameObject obj, string cueSheet, string cueName)
        {
            var source = obj.GetComponent<CriAtomSource>();
            if(!source)
            {
                source = obj.AddComponent<CriAtomSource>();
            }
            source.volume = GameSettings.GetSFXVolume();
            source.cueSheet = cueSheet;
            source.Play(cueName);
            return source;
        }
        
        /// <summary>
        /// WaitForSeconds uses scaled time. The source is checked only before the wait.
        /// </summary>
        public static IEnumerator CoStop3DSound(CriAtomSource source, float duration)
        {
            if(!source)
                yield break;
            yield return new WaitForSeconds(duration);
            source.Stop();
        }

        /// <summary>
        /// Listener position priority is _CurrentListener, then the CameraController camera, then
        /// Camera.main, then the origin. Grid lists are cleared but kept, so cells are reused
        /// across runs.
        /// </summary>
        private void UpdateActiveUnitSounds()
        {
            // Do something on ListCurrentSE
            if (ListCurrentSE != null)
            {
                foreach (var p in ListCurrentSE)
                {
                    p.Lasting -= Time.unscaledDeltaTime;
                }

                ListCurrentSE.RemoveAll(i => i.Lasting < 0);
            }

            listenerPos = (CameraController.current)?
                                        CameraController.current.Cam.transform.position : 
                                            ((Camera.main) ?
                                                Camera.main.transform.position : Vector3.zero);

            if (_CurrentListener != null)
                listenerPos = _CurrentListener.position;


            // Update Grid
            foreach (var g in GridUnitSound)
            {
                g.Value.Clear();
            }

            foreach (var a in AllUnitSound)
            {
                var index = GameUtility.Position2GridIndex(a.transform.position);
                if (!GridUnitSound.ContainsKey(index))
                {
                    GridUnitSound.Add(index, new List<UnitPlaySound>());
                }
                GridUnitSound[index].Add(a);
            }

            // Get Units From Grid
            ActiveUnitSound.Clear();
            int distance = 0;
            // Ring 0 is the listener's cell, and ring d is the square border of cells d steps
            // away. The loop stops at the cap, after maxDistance rings, or once every unit is
            // collected. Whole rings are added, so the count can overshoot; it is then sorted by
            // distance and trimmed. Example: with cap 4, 2 units in ring 0 and 3 in ring 1 give 5
            // units, and the farthest one is dropped.
            while (ActiveUnitSound.Count < MaxAudioSource
                && distance < maxDistance
                && AllUnitSound.Count > ActiveUnitSound.Count)
            {
                AddUnitFromGrids(GameUtility.Position2GridIndex(listenerPos), distance++);
            }

            // Sort & It's okay
            if (MaxAudioSource < 0 || ActiveUnitSound.Count <= MaxAudioSource)
                return;

            ActiveUnitSound.Sort(delegate (UnitPlaySound a, UnitPlaySound b)
            {
                // Null entries sort before every unit, so they are kept ahead of real units when
                // the list is trimmed.
                if (a == null && b == null)
                    return 0;
                else if (a == null)
                    return -1;
                else if (b == null)
                    return 1;

                var distanceSquareA = (listenerPos - a.transform.position).sqrMagnitude;
                var distanceSquareB = (listenerPos - b.transform.position).sqrMagnitude;

                // Squared distances order units the same way as real distances without a square
                // root.
                float result = distanceSquareA - distanceSquareB;
                if (result > 0)
                    return 1;
                else if (result < 0)
                    return -1;

                return 0;
            });

            ActiveUnitSound.RemoveRange(MaxAudioSource, ActiveUnitSound.Count - MaxAudioSource);
        }

        private void AddUnitFromGrids(Vector2Int center, int distance)
        {
            if (distance <= 0)
            {
                AddUnitFromGrid(center);
                return;
            }

            // For distance 1, i runs over -1 and 0, and the four offsets per i give the 8 cells
            // around the center, each visited once. Ring d covers 8d cells.
            for (int i = 0 - distance; i < distance; i++)
            {
                var IPlus = new Vector2Int(i, distance);
                var IMinus = new Vector2Int(-distance, i);

                AddUnitFromGrid(center + IPlus);
                AddUnitFromGrid(center + IMinus);
                AddUnitFromGrid(center - IPlus);
                AddUnitFromGrid(center - IMinus);
            }
        }

        private void AddUnitFromGrid(Vector2Int grid)
        {
            List<UnitPlaySound> ups;
            if (GridUnitSound.TryGetValue(grid, out ups))
            {
                ActiveUnitSound.AddRange(ups);
            }
        }

        public Transform ListenerFocusTransform;
        public bool CriMuteUnitAudio;

        Vector3 listenerPos;

        [HideInInspector]
        public bool Use3DSound;

        List<ItemCurrentSE> ListCurrentSE;

        Dictionary<Vector2Int, List<UnitPlaySound>> GridUnitSound;

        /// <summary>
        /// Allocates the lists and grid that UpdateActiveUnitSounds and _IsSoundActive read.
        /// _SEDict is built only when SEDictionaries is assigned, and Dictionary.Add throws on a
        /// duplicate MaterialType.
        /// </summary>
        protected void Awake()
        {
            base.Awake();

            AllUnitSound = new List<UnitPlaySound>();
            ActiveUnitSound = new List<UnitPlaySound>();
            GridUnitSound = new Dictionary<Vector2Int, List<UnitPlaySound>>();

            if (SEDictionaries != null)
            {
                _SEDict = new Dictionary<Unit.MaterialTypeEnum, Unit.UnitSEDictionary>();
                foreach (var i in SEDictionaries)
                {
                    _SEDict.Add(i.MaterialType, i);
                }
            }

            // This fallback has to run in Awake so that InitSources in Start can copy CriUISound
            // into uiSource.
            if (CriUISound == null)
                CriUISound = GetComponentInChildren<CriAtomSource>();
        }

        void Start()
        {
            if(CriUIEnvSound)
                CriUIEnvSound.player.AttachFader();
            InitSources();

            UpdateUIVolume(GameSettings.GetSFXVolume());

            // 如果一直叫，有可能會造成永遠卡在Update的問題
            InvokeRepeating("UpdateActiveUnitSounds", 5, 3);
        }

        /// <summary>
        /// AXIS tool 確認 Bgm AISAC 名稱
        /// </summary>
        IEnumerator CoDebugLogAisacName()
        {
            // Waits 5 seconds, then logs the name of each AISAC control in the registered ACF,
            // skipping indices whose info can't be read.
            yield return new WaitForSeconds(5);
            int findIndex;
            CriAtomEx.AisacControlInfo aisacControlInfo = new CriAtomEx.AisacControlInfo();
            // ACF file is the parameter list about AISAC what are saved in Atom Project data.
            for (findIndex = 0; findIndex < CriAtomExAcf.GetNumAisacControls(); findIndex++)
            {
                if (CriAtomExAcf.GetAisacControlInfo((ushort)findIndex, ref aisacControlInfo) == false)
                {
                    continue;
                }

                Debug.Log("Aisac name：" + aisacControlInfo.name);
            }
        }
    }
}
