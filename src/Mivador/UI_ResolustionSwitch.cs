/*
 * Fills the resolution and screen-mode pickers from the display's modes and GameSettings' saved
 * values, and writes each choice back through GameSettings.SetResolution and Save. Start builds
 * the resolution list before the mode list, and a language change message rebuilds only the mode
 * labels. Each picker is configured through a UI_Settings_Dropdown or UI_Settings_Selection
 * wrapper when one is found, and otherwise as a plain Dropdown with a listener. A new resolution
 * is applied at once, while a message box offers a callback that restores the previous one.
 */
using System.Collections.Generic;
using System.Text;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using LORVIRA;
using LORVIRA.UI;

namespace Mivador
{
    public class UI_ResolustionSwitch : MonoBehaviour
    {
        /// <summary>
        /// x is width, y height and z refresh rate; the inspector contents are replaced whenever
        /// Screen reports any modes.
        /// </summary>
        public List<Vector3Int> ResolutionList;
        public Dropdown DropdownResolution;
        public Dropdown DropdownFullScreenMde;
        public Vector3Int CurrentResolution;
        public FullScreenMode CurrentFullScreenMode;
        /// <summary>
        /// Maps a mode dropdown index to a mode, in the same order as the labels built in
        /// InitWindowMode.
        /// </summary>
        private FullScreenMode[] FSmodeList = new FullScreenMode[]{ FullScreenMode.ExclusiveFullScreen, FullScreenMode.FullScreenWindow, FullScreenMode.Windowed };
        [SerializeField] UI_MessageBox messageBox;
        [SerializeField] string resConfirmMessage;

        private void Awake()
        {
            // Registration lets MessageCenter call OnMessage methods such as OnRefreshUI;
            // OnDestroy undoes it.
            Share<MessageCenter>.shared.Register(this);
        }
        // Start is called before the first frame update
        void Start()
        {
            InitResolution();
            InitWindowMode();
        }
        private void OnDestroy() {
             Share<MessageCenter>.shared.UnRegister(this);
        }
       private void InitResolution()
	    {
            
            if (Screen.resolutions.Length != 0)
            {
                ResolutionList.Clear();
            }
            
            var fps = Screen.currentResolution.refreshRate;

            // Only modes at the current refresh rate are kept: at 60 Hz, 1920x1080@60 stays and
            // 1920x1080@144 is dropped.
            foreach (var r in Screen.resolutions)
            {
                if (r.refreshRate == fps)
                {
                    ResolutionList.Add(new Vector3Int(r.width, r.height, fps));
                }
            }

            // If no mode matches, every mode is logged and then listed with its own rate, plus
            // 800x600 and 1280x720 at the first mode's rate; Union already drops repeats.
            if (Screen.resolutions.Length != 0 && ResolutionList.Count == 0)
            {
                var sb = new StringBuilder();
                var res = Screen.currentResolution;
                sb.AppendLine( $"Current resolution: {res.width } x {res.height } @ {res.refreshRate}");
             
                for (var i = 0; i < Screen.resolutions.Length; i++)
                {
                    res = Screen.resolutions[i];
                    sb.AppendLine( $"{i }: {res.width } x {res.height } @ {res.refreshRate}");
                }
                Debug.Log(sb.ToString());

                fps = Screen.resolutions[0].refreshRate;
                var baseResolutions = new Vector3Int[]
                {
                    new Vector3Int(800, 600, fps),
                    new Vector3Int(1280, 720, fps),
                };
                var resolutions = Screen.resolutions.Select(m => new Vector3Int(m.width, m.height, m.refreshRate))
                    .Union(baseResolutions)
                    .Distinct();
                
                ResolutionList.AddRange(resolutions);
            }
            
            var resolutionStringList = new List<string>();
           
            CurrentResolution = GameSettings.GetResolution();
            CurrentFullScreenMode = GameSettings.GetFullScreenMode();
			
            if (DropdownResolution != null)
            {

                DropdownResolution.ClearOptions();
                
                foreach (var r in ResolutionList)
                {
                    resolutionStringList.Add($"{r.x} x {r.y}");
                }

				// Matched on width and height only; -1 when the saved size is not in the list.
				var prefResIdx = ResolutionList.FindIndex(v => v.x == CurrentResolution.x && v.y == CurrentResolution.y );
                
				var custom = DropdownResolution.GetComponentInParent<UI_Settings_Dropdown>();

				// The wrapper receives the raw index, -1 included, whereas the plain dropdown
				// falls back to the first entry.
				if(custom) {
					custom.Configure(prefResIdx, resolutionStringList);
				}
				else {
                	// Listeners are cleared before adding so that repeated setup doesn't stack
                	// handlers, and SetValueWithoutNotify keeps setup from calling SetResolution.
                	DropdownResolution.onValueChanged.RemoveAllListeners();
                    DropdownResolution.AddOptions(resolutionStringList);
                    prefResIdx = Mathf.Max(prefResIdx, 0);
                    DropdownResolution.SetValueWithoutNotify(prefResIdx);
                    DropdownResolution.onValueChanged.AddListener(SetResolution);
            	}

            }
        }
        void InitWindowMode()
        {
            var list = new List<string>{
                LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "MainMenu_Option_FullScreen"),
                LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "MainMenu_Option_WindowedBordless"),
                LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "MainMenu_Option_Windowed"),
            };
            
            // The index is the mode's position in the FullScreenMode enum, not in FSmodeList:
            // Windowed sits at 3, and the clamp below turns it into 2, the Windowed label.
            var prefIdx = Array.FindIndex(Enum.GetValues(typeof(FullScreenMode)) as FullScreenMode[], 
                m => m == CurrentFullScreenMode);
           
            prefIdx = Mathf.Clamp(prefIdx, 0, list.Count - 1);
            if (prefIdx < 0) {
                prefIdx = 0;
                UnityEngine.Debug.LogError($"failed to find screen mode: {CurrentFullScreenMode}");

            }

            // The selection wrapper is looked for on this object, while the resolution wrapper was
            // searched for in the dropdown's parents.
            var custom = GetComponent<UI_Settings_Selection>();

            if(custom) {
                custom.Configure(prefIdx, list);
            }
            else if (DropdownFullScreenMde != null)
            {
                
                DropdownFullScreenMde.ClearOptions();
                DropdownFullScreenMde.onValueChanged.RemoveAllListeners();
                DropdownFullScreenMde.AddOptions(list);
                
                DropdownFullScreenMde.SetValueWithoutNotify(prefIdx);
                DropdownFullScreenMde.onValueChanged.AddListener(SetFullScreen);
                
            }
        }

        /// <summary>
        /// Only the mode labels are localized, so a language change rebuilds just that list.
        /// </summary>
        [OnMessage("WM_GAMESETTING_CHANGE_LANGUAGE_SETTINGS")]
        public void OnRefreshUI(object w, object l)
        {
            InitWindowMode();
        }
        
        public void SetResolution(int idx)
        {
            var messageBox = Instantiate<LORVIRA.UI.UI_MessageBox>(this.messageBox);
            if(messageBox) {
                // Captured before the new resolution is applied, so that the message box's second
                // callback can restore it.
                var prevRes = CurrentResolution;
                // Matched on width and height, as InitResolution does, since the saved resolution
                // has no refresh rate.
                var prevIdx = ResolutionList.FindIndex(v => v.x == prevRes.x && v.y == prevRes.y);

                var message = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "keyText", resConfirmMessage);
                
                // The box is shown with 10 passed to CoShow. Its first callback only sends a
                // pointer exit to the dropdown; the second also reverts the resolution and the
                // dropdown index without notifying.
                StartCoroutine(messageBox.CoShow(message, 10));
                messageBox.Register(
                    ()=>{
                         this.DropdownResolution.OnPointerExit(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current){
                                pointerEnter = this.DropdownResolution.gameObject
                            });
                    },
                    ()=>{
                        _SetResolusion(prevRes);
                        DropdownResolution.SetValueWithoutNotify(prevIdx);
                       this.DropdownResolution.OnPointerExit(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current){
                                pointerEnter = this.DropdownResolution.gameObject
                            });
                    }
                ); 
            }
            // Applied whether or not a message box was created; idx must lie within
            // ResolutionList.
            _SetResolusion(ResolutionList[idx]);
        }

        public void _SetResolusion(Vector3Int res)
        {
            CurrentResolution = res;
            ApplyResolution();
        }
        
        public void SetFullScreen(int mode)
        {
            // mode must be 0 to 2, since it indexes FSmodeList.
            CurrentFullScreenMode = FSmodeList[mode];
            ApplyResolution();
        }
        
        public void ApplyResolution()
        {
            // z is passed as the refresh rate, and settings are saved on every change.
            LORVIRA.GameSettings.SetResolution(CurrentResolution.x, CurrentResolution.y, CurrentFullScreenMode, CurrentResolution.z);
            LORVIRA.GameSettings.Save();
        }
        
        /// <summary>
        /// Returns 0 unless the current refresh rate is below 30. In that case it returns the rate
        /// of the first listed mode with the same width and height, or 0 if there is none. A
        /// current 1920x1080 reported at 0 Hz, with 1920x1080@60 listed first, gives 60.
        /// </summary>
        public static int GetPreferedRefreshRate() 
        {
            var fps = 0;
            var res = Screen.currentResolution;
            if (res.refreshRate < 30) {
                var resList = 
                    from m in Screen.resolutions 
                    where m.width == res.width && m.height == res.height 
                    select m;

                if (resList.Any()) {
                    res = resList.First();
                    fps = res.refreshRate;
                }
            }
            return fps;
        }
    }
}
