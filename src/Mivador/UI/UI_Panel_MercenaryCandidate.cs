/*
 * One hireable mercenary slot in the tavern. Initialize sets its Index and seeds _HeroData from a
 * troop key and level. UpdateCandidate then either mirrors the hero stored at that index in the
 * save slot's ListTavernHeroes, or stores _HeroData there, keeping HiredStatus index-aligned.
 * Hiring checks coins and the hero cap, charges the fee, adds a recoloured clone to the slot's
 * heroes and broadcasts refresh messages. Both dismissal paths refund the fee and clear the hired
 * flag. Awake registers the panel with the MessageCenter so that every candidate receives
 * back-to-tavern messages.
 */
using Mivador;
using Mivador.Unit;
using LORVIRA;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_Panel_MercenaryCandidate : MonoBehaviour
    {
        [Header("是否为范本")]
        public bool             IsModel;
        public int              Index;
        public string           TroopKey;
        public int              TroopLevel;
        public bool             AutoGenerate;
        /// <summary>
        /// When true, the stat indicators show base and enhanced amounts separately. When false,
        /// they show only the total Value.
        /// </summary>
        public bool             SplitEnhanceValue = false;

        public Image            PortraitImage;
        public PortraitRectHelper PortraitImageRectHelper;

        public Toggle           CandidateToggle;

        public InputField       InputFieldName;
        public UI_Panel_AbilityItem_ReadOnlyList HeroTraits;
        public UICountIndicatorMonoBahviour         UnitHP;
        public UICountIndicatorMonoBahviour         UnitAttack;
        public GameObjectActiveSwitch ConstructingIndicator;
        public Text             TxtHP;

        public bool ShowDifficultyRate = false;
        public GameObject DifficultyRate;
        public Text DifficultyRate_Text;

        public Text             TxtHire;
        public Text             TxtHiringFee;
        public GameObjectActiveSwitch HireSwitch;

        /// <summary>
        /// Mirrored into the save slot's HiredStatus[Index] on every change.
        /// </summary>
        protected bool          _hired = false;
        public bool Hired
        {
            get
            {
                return _hired;
            }
        }
        public HeroSaveData HeroData
        {
            get
            {
                return _HeroData;
            }
        }

        /// <summary>
        /// The parent scene configurator whose CurrentSlot supplies coins and the hero list.
        /// </summary>
        [System.NonSerialized]
        public UI_Scene_HeroConfigure _USHCF;
        [System.NonSerialized]
        public UI_Scene_Mercenary_Configure MercenaryConfigure;
        void Awake()
        {
            _hired = false;
            Share<MessageCenter>.shared.Register(this, true);
            _USHCF = GetComponentInParent<UI_Scene_HeroConfigure>();
            MercenaryConfigure = GetComponentInParent<UI_Scene_Mercenary_Configure>();
            if (IsModel)
            {
                gameObject.SetActive(false);
            }
        }

        public PortraitTester UnitTypeGenerator;
        void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        /// <summary>
        /// Joining the ToggleGroup makes this candidate's toggle take part in the group's single
        /// selection. The Index set here selects the save-slot entry that UpdateCandidate reads and
        /// writes.
        /// </summary>
        public void Initialize(int list_index, string troop_type_key, int troop_level, ToggleGroup candidate_group)
        {
            Index = list_index;
            TroopKey = troop_type_key;
            TroopLevel = troop_level;
            _HeroData.InitData(TroopKey, TroopLevel, -1);
            CandidateToggle.SetGroup(candidate_group);
        }

        /// <summary>
        /// If an entry exists at Index, it is copied in and the saved hired flag is restored.
        /// Otherwise the local hero is refreshed via UpdateData and written back so that the next
        /// call takes the first branch.
        /// </summary>
        public void UpdateCandidate()
        {
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.Count > Index && Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index] != null)
            {
                _HeroData.CopyDataFrom(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index]);

                MivadorTextureUtility.UpdateImage(PortraitImage, _HeroData.CustomizedPortrait.TPortrait, true);

                // Applies a per-unit-type rect so the portrait fits the frame. When the type has
                // no rect, the current offsets stay.
                var rt = PortraitImageRectHelper.FindRectTransformByHeroKey(_HeroData.UnitType);
                if (rt != null)
                {
                    PortraitImage.rectTransform.offsetMax = rt.offsetMax;
                    PortraitImage.rectTransform.offsetMin = rt.offsetMin;
                }
                
                // HiredStatus must be at least as long as ListTavernHeroes. The else branch grows
                // both together.
                _hired = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index];
                UpdateUI();
            }
            else
            {
                _HeroData.UpdateData(true);
                _hired = false;
                // Pads both lists in step. With Index 2 and one stored hero, two entries are
                // appended to each list.
                while (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.Count <= Index)
                {
                    Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.Add(new HeroSaveData());
                    Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus.Add(false);
                }
                if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index] == null)
                {
                    Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index] = new HeroSaveData();
                }
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index] = _hired;
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index].CopyDataFrom(_HeroData);

                UpdateUI();
            }
        }

        /// <summary>
        /// Broadcasts a select or deselect message with Index, depending on the toggle's current
        /// state.
        /// </summary>
        public void OnSelected()
        {
            if (CandidateToggle.isOn)
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_TAVERN_HERO_SELECT", Index);
            }
            else
            {
                Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_TAVERN_HERO_DESELECT", Index);
            }
        }

        /// <summary>
        /// The money check is skipped only when a level manager exists with NoMoneyLimit. Without a
        /// manager the money check applies and the hero-count cap is not checked.
        /// </summary>
        public void OnClickHire ()
        {
            if (CurrentBaseT<MercenaryLevelMgr>.current == null || !CurrentBaseT<MercenaryLevelMgr>.current.NoMoneyLimit)
            {
                if (_USHCF.CurrentSlot.Coins < _HeroData.HiringFee)
                {
                    return;
                }
            }

            if (CurrentBaseT<MercenaryLevelMgr>.current != null && _USHCF.CurrentSlot.ListHeroes.Count >= CurrentBaseT<MercenaryLevelMgr>.current.MaxHeroCount)
            {
                return;
            }

            // The fee is subtracted even under NoMoneyLimit, so Coins can fall below the fee or
            // below zero there.
            _USHCF.CurrentSlot.Coins -= _HeroData.HiringFee;
            _USHCF.UpdateUI();

            // The hired hero gets its own PortraitData, copied without textures, so recolouring it
            // leaves the tavern copy's portrait unchanged.
            var addHeroData = _HeroData.Clone();
            addHeroData.CustomizedPortrait = new PortraitData();
            addHeroData.CustomizedPortrait.CopyDataWithOutTextureFrom(_HeroData.CustomizedPortrait);
            Color tryBody;
            Color tryHorse = new Color(0.3867f, 0.3198f, 0.2937f, 1.0f);
            if (CurrentBaseT<TroopColorMgr>.current != null)
            {
                // The body colour is the team colour of the local player's group, or of group 0
                // without a network manager. It is the fixed hex colour when there is no colour
                // manager.
                var groupId = SWSNetworkManager.shared == null ?  0 : SWSNetworkManager.shared.LocalPlayerGroupID;
                tryBody = CurrentBaseT<TroopColorMgr>.current.TroopColorUI(groupId);
            }
            else
            {
                ColorUtility.TryParseHtmlString("#D69A0F", out tryBody);
            }
            addHeroData.CustomizedPortrait.ColorBody = tryBody;
            addHeroData.CustomizedPortrait.ColorHorse = tryHorse;
            // The old texture is freed and rebuilt so the portrait reflects the new body and horse
            // colours.
            addHeroData.CustomizedPortrait.FreePortrait();
            addHeroData.CustomizedPortrait.GeneratePortrait();

            _USHCF.CurrentSlot.ListHeroes.Add(addHeroData);
            _hired = true;
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index] = _hired;

            // The hero list and tavern list refresh first, then the selection message re-sends
            // this Index so listeners see the new hired state.
            Share<MessageCenter>.shared.SendMessage("WM_UI_REFRESH_HERO_LIST");
            Share<MessageCenter>.shared.SendMessage("WM_UI_REFRESH_TAVERN_LIST");
            Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_TAVERN_HERO_SELECT", Index);
        }

        /// <summary>
        /// Refunds the fee and asks listeners to dismiss the hero, identified by this candidate's
        /// _HeroData.
        /// </summary>
        public void OnClickBackToTavern ()
        {
            _USHCF.CurrentSlot.Coins += _HeroData.HiringFee;
            Share<MessageCenter>.shared.SendMessage("WM_UI_DISMISS_TARGET_HERO", _HeroData);
            _hired = false;
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index] = false;
            Share<MessageCenter>.shared.SendMessage("WM_UI_REFRESH_TAVERN_LIST");
            Share<MessageCenter>.shared.SendMessage("WM_UI_MERCENARY_TAVERN_HERO_SELECT", Index);
        }

        /// <summary>
        /// Every registered candidate receives this message, but only the one whose HeroID matches
        /// acts. A null argument logs an error, and a non-HeroSaveData argument is ignored without
        /// a log.
        /// </summary>
        [OnMessage("WM_UI_HERO_BACK_TO_TAVERN")]
        public void OnBackToTavern(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Can't send hero back to tavern, target data is NULL");
                return;
            }

            var tarHero = w as HeroSaveData;
            if (tarHero != null)
            {
                if (tarHero.HeroID != _HeroData.HeroID)
                {
                    return;
                }

                _USHCF.CurrentSlot.Coins += _HeroData.HiringFee;
                Share<MessageCenter>.shared.SendMessage("WM_UI_DISMISS_TARGET_HERO", tarHero);
                _hired = false;
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index] = false;
                Share<MessageCenter>.shared.SendMessage("WM_UI_REFRESH_TAVERN_LIST");
            }
        }

        /// <summary>
        /// With show false the block is hidden. Otherwise the text is the localised prefix plus a
        /// rate chosen by hero type. Types outside the three groups add nothing, so only the prefix
        /// shows.
        /// </summary>
        public void UpdateDifficultyUI(bool show)
        {
            if (show == false)
            {
                DifficultyRate.SetActive(false);
                return;
            }

            DifficultyRate.SetActive(true);

            if (_HeroData == null)
            {
                return;
            }

            var state = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_DifficultyRate");
            var rate = string.Empty;

            switch (HeroKeys.GetTypeByKey(_HeroData.UnitType))
            {
                case HeroKeys.HeroType.Hunk:
                case HeroKeys.HeroType.KnightSpear:
                case HeroKeys.HeroType.TwoHandedSword:
                case HeroKeys.HeroType.TwoHandedHammer:
                    rate = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_DifficultyRate_Normal");
                    break;
                case HeroKeys.HeroType.ThrowingAxe:
                case HeroKeys.HeroType.Bow:
                case HeroKeys.HeroType.Knight:
                    rate = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_DifficultyRate_Hard");
                    break;
                case HeroKeys.HeroType.Shield:
                case HeroKeys.HeroType.CrossBow:
                case HeroKeys.HeroType.Flail:
                case HeroKeys.HeroType.Spear:
                    rate = LocalizeUtil.GetLocalized("UI_Element", LocalizeUtil.Suffix, "KeyText", "Troop_DifficultyRate_Nightmare");
                    break;
                default:
                    break;

            }

            DifficultyRate_Text.text = state + rate;
        }

        public void OnClickCancel ()
        {
            ClosePanel();
        }
        private void ClosePanel()
        {
            Debug.LogError("Candidate Close Panel");
            GetComponentInParent<UI_Panel_TavernV2>().ClosePanel();
        }

        /// <summary>
        /// Changes only the name on this candidate's local copy; the save slot's tavern entry is
        /// not written here.
        /// </summary>
        public void OnHeroNameEditEnd ()
        {
            if (_HeroData != null) 
            {
                _HeroData.CustomizedPortrait.CharacterName = InputFieldName.text;
            }
        }

        /// <summary>
        /// Turns the fee and hire text red under the same conditions that make OnClickHire return
        /// early: not enough coins without NoMoneyLimit, or the hero count at the cap.
        /// </summary>
        private void UpdateUI()
        {
            if (_HeroData == null)
            {
                Debug.LogError("Null HeroData on Mercenary Candidate, can't update UI Elements");
                return;
            }

            TxtHiringFee.text = _HeroData.HiringFee.ToString();

            if (((CurrentBaseT<MercenaryLevelMgr>.current == null || !CurrentBaseT<MercenaryLevelMgr>.current.NoMoneyLimit)
                && _USHCF.CurrentSlot.Coins < _HeroData.HiringFee)
                || (CurrentBaseT<MercenaryLevelMgr>.current != null
                && _USHCF.CurrentSlot.ListHeroes.Count >= CurrentBaseT<MercenaryLevelMgr>.current.MaxHeroCount))
            {
                TxtHiringFee.color = TxtHire.color = Color.red;
            }
            else
            {
                TxtHiringFee.color = TxtHire.color = Color.white;
            }

            InputFieldName.text = _HeroData.CustomizedPortrait.CharacterName;
            TxtHP.text = _HeroData.HeroHP.Value.ToString();
            // Each indicator count is a stat divided by SingleIndicatorAmount, so a Value of 30
            // with an amount of 10 shows 3.0. Missing stats count as 0. Any exception is swallowed
            // so the remaining fields still update.
            try
            {
                if (SplitEnhanceValue)
                {
                    UnitAttack.UpdateCount((float)(_HeroData?.UnitAtk?.Org ?? 0) / UnitAttack.SingleIndicatorAmount, (float)(_HeroData?.UnitAtk?.Enhanced ?? 0) / UnitAttack.SingleIndicatorAmount);
                    UnitHP.UpdateCount((float)(_HeroData?.UnitHP?.Org ?? 0) / UnitHP.SingleIndicatorAmount, (float)(_HeroData?.UnitHP?.Enhanced ?? 0) / UnitHP.SingleIndicatorAmount);
                }
                else
                {
                    UnitAttack.UpdateCount((float)(_HeroData?.UnitAtk?.Value ?? 0) / UnitAttack.SingleIndicatorAmount, 0);
                    UnitHP.UpdateCount((float)(_HeroData?.UnitHP?.Value ?? 0) / UnitHP.SingleIndicatorAmount, 0);
                }
            }
            catch (Exception e)
            {

            }

            var heroProperties = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(_HeroData.UnitType);
            if (heroProperties != null)
            {
                // A constructing unit selects state 0 of the indicator switch, and any other unit
                // selects state 1.
                ConstructingIndicator.Show(heroProperties.Construct ? 0 : 1);
            }
            
            HireSwitch.Show(_hired ? 1 : 0);
            // This unit type hides both stat indicators, and every other type shows them.
            if (_HeroData.UnitType == "Body_Hunk")
            {
                UnitHP.gameObject.SetActive(false);
                UnitAttack.gameObject.SetActive(false);
            }
            else
            {
                UnitHP.gameObject.SetActive(true);
                UnitAttack.gameObject.SetActive(true);
            }
            HeroTraits.UpdateUI(_HeroData.ListHeroTrait, Unit.TroopAbilityBase.TroopAbilityTypeEnum.Trait, false);
        }

        /// <summary>
        /// Assigned only here and never replaced in this class, so the null checks on it never
        /// trigger.
        /// </summary>
        private HeroSaveData _HeroData = new HeroSaveData();
        protected int _day = -1;
    }

}
