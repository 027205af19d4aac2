using UnityEngine;
#if UNITY_EDITOR
using Rewired;
#endif
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

namespace Mivador
{
    public class UI_SliderPlaySound : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public string CriCueName_OnClick = "UI_Com_Confirm";
        public string CriCueSheet_OnClick = "UI_Com";

        private Slider _sli;

        private void Awake()
        {
            _sli = GetComponentInChildren<Slider>();
        }

        public void UIPlaySoundOnClick()
        {
            if (null != _sli && !_sli.interactable)
            {
                return;
            }

            AudioMgr.CriPlayUISound(CriCueSheet_OnClick, CriCueName_OnClick);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            UIPlaySoundOnClick();
        }
    }

    public class UI_TogglePlaySound : MonoBehaviour, IPointerEnterHandler, IPointerDownHandler
    {
        public string CriCueName_OnClick = "UI_Com_Click";
        public string CriCueSheet_OnClick = "UI_Com";
        public string CriCueName_MouseOn = "UI_Com_App_Pupup_Com";
        public string CriCueSheet_MouseOn = "UI_Com";
        
        private Toggle _tog;

        private void Awake()
        {
            _tog = GetComponentInChildren<Toggle>();
        }

        public void UIPlaySoundOnClick()
        {
            if (null != _tog && !_tog.interactable)
            {
                return;
            }

            AudioMgr.CriPlayUISound(CriCueSheet_OnClick, CriCueName_OnClick);
        }

        public void UIPlaySoundMouseOn()
        {
            if (null != _tog && !_tog.interactable)
            {
                return;
            }

            AudioMgr.CriPlayUISound(CriCueSheet_MouseOn, CriCueName_MouseOn);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            UIPlaySoundMouseOn();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            UIPlaySoundOnClick();
        }
    }
    public class UnitPlaySound : MonoBehaviour
    {
        [SerializeField] public int MaxAudioCount = 2;
        public CriAtomSource[] ASCri; //Criware
        public bool UseCri;
        private int _CurrentAudioSource = 0;
        public bool forceActive;
        public bool ControlByTimeScale = false;
        
        public List<Unit.TroopUnitSoundProfile> ListCriSoundConvert;
        private Dictionary<string, Unit.TroopUnitSoundProfile> _convertDictCache;
        public bool IsSoundP1;

        //播放声音引擎源
        public void PlaySound(string SE) 
        {
            if (UseCri && _convertDictCache != null)
            {
                if (_convertDictCache.TryGetValue(SE, out var p))
                {
                    PlaySound(p);
                    return;
                }
            }

            if (!forceActive)
            {
                if (!AudioMgr.IsSoundActive(this))
                {
                    return;
                }

                if (!AudioMgr.CanPlaySE(this, SE))
                {
                    return;
                }
            }

            AudioClip audioClip = Resources.Load<AudioClip>("SoundEffect/" + SE);
            _CurrentAudioSource %= MaxAudioCount;
        }

        public void CriPlaySound(string cueSheet, string cueName)
        {
            var profile = new Unit.TroopUnitSoundProfile(cueSheet, cueName)
            {
                CriSelectorLabels = new List<Unit.TroopUnitSoundProfile.ItemCustomLabel>()
            };
            CriPlaySound(profile);
        }
        
        public void CriPlaySound(Unit.TroopUnitSoundProfile profile)
        {
            if (AudioMgr.current != null && AudioMgr.current.CriMuteUnitAudio) return;
            if (null == ASCri[_CurrentAudioSource]) // 这里因为一些特殊情况，这个是null的
            {
                return;
            }
            
            var cueSheet = profile.CriCueSheet;
            var cueName = profile.CriCueName;
            var atomSource = ASCri[_CurrentAudioSource];
            
            if (profile.CriDifP1P3)
            {
                if (IsSoundP1)
                {
                    cueName += "_P1";
                }
                else
                {
                    cueName += "_P3";
                }
            }
            
            atomSource.cueSheet = cueSheet;
            atomSource.cueName = cueName;
            atomSource.volume = LORVIRA.GameSettings.GetSFXVolume();
            var dist = AudioMgr.GetDistanceFromListener(transform);
            atomSource.SetAisacControl("AC_Distance_Unit_P3", dist);
            atomSource.SetAisacControl("AC_Distance_All", dist);

            foreach (var i in profile.CriSelectorLabels)
            {
                atomSource.player.SetSelectorLabel(i.Selector, i.Label);
            }
            
            atomSource.Play();
            
            _CurrentAudioSource++;
            _CurrentAudioSource %= MaxAudioCount;
        }
          
        public void PlaySound(Unit.TroopUnitSoundProfile profile)
        {
            if (profile == null) return;
            
            if (UseCri)
            {
                CriPlaySound(profile);
                return;
            }

            if (profile.IsRandomSound)
            {
                PlayRandomSound(profile.SoundName);
            }
            else
            {
                PlaySound(profile.SoundName);
            }
        }

        public void PlayRandomSound(string SE)
        {
            if (UseCri && _convertDictCache != null)
            {
                if (_convertDictCache.TryGetValue(SE, out var p))
                {
                    PlaySound(p);
                    return;
                }
            }

            if (!forceActive)
            {
                if (!AudioMgr.IsSoundActive(this))
                {
                    return;
                }

                if (!AudioMgr.CanPlaySE(this, SE))
                {
                    return;
                }
            }

            AudioClip[] audioClip = Resources.LoadAll<AudioClip>("SoundEffect/" + SE);
#pragma warning disable 0219
            int rand = Random.Range(0, audioClip.Length);
            _CurrentAudioSource %= MaxAudioCount;
        }

        public void Stop()
        {
            for (int i = 0; i < ASCri.Length; i++)
            {
                ASCri[i].Stop();
            }
        }

        //初始化单位音频组件
        private void Awake()
        {
            float volume = 1.0f;
            var criUpdateAtomDistance= GetComponent<CriUpdateAtomDistance>();

            volume = LORVIRA.GameSettings.GetSFXVolume();

            //初始化Criware Atom Source
            if (ASCri == null)
            {
                ASCri = new CriAtomSource[MaxAudioCount];
            }

            if (ASCri.Length < MaxAudioCount) //这个MaxAudioCount是Inspector(Editor)里面手动设定的, 如果手动设定的小了, 需要清空一下原先的
            {
                CriAtomSource[] newCriAtomSource = new CriAtomSource[MaxAudioCount];
                for (int i = 0; i < ASCri.Length; i++)
                {
                    newCriAtomSource[i] = ASCri[i];
                }
                ASCri = newCriAtomSource;
            }

            for (int i = 0; i < MaxAudioCount; i++) 
            {
                if(ASCri[i] != null) //新建的AshoutCri是null, 单位池分配给单位时可能不为null
                {
                    ASCri[i].volume = volume;
                    continue;
                }
                
                var cueNameNull = new GameObject("atom_F " + i);
                cueNameNull.transform.SetParent(transform);
                cueNameNull.transform.localPosition = Vector3.zero;
                var x = cueNameNull.AddComponent<CriAtomSource>();
                x.use3dPositioning = true;
                x.volume = volume;
                ASCri[i] = x;
            }

            if (null != criUpdateAtomDistance)
            {
                foreach (var i in ASCri)
                {
                    criUpdateAtomDistance.ListAtom.Add(i);
                }
            }

            if (ListCriSoundConvert != null)
            {
                _convertDictCache = new Dictionary<string, Unit.TroopUnitSoundProfile>();
                foreach (var profile in ListCriSoundConvert)
                {
                    if (profile != null)
                    {
                        _convertDictCache.Add(profile.SoundName, profile);
                    }
                }
            }
        }

        public void CriInitLabel(string key, string val)
        {
            foreach (var CRIIII in ASCri)
            {
                CRIIII.player.SetSelectorLabel(key, val);
            }
        }

        private void Start()
        {
            var inst = AudioMgr.current;
            if (inst != null)
            {
                inst.AllUnitSound.Add(this);
            }
        }

        private void OnDestroy()
        {
            var inst = AudioMgr.current;
            if (inst != null)
            {
                inst.AllUnitSound.Remove(this);
            }
        }
    }
}
