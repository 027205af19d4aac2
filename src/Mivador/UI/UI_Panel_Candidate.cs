/*
 * Shows one tavern hiring candidate, picked out by Index, and lets the player hire it into the
 * current save slot. When the panel is enabled it does one of two things. It restores the
 * candidate already stored at Index in the save slot's tavern list, or it rolls a new one: a
 * random portrait from Mgr, base stats from the read-only init properties for the portrait's body
 * part, then weighted random traits. A rolled candidate is stored back, so the same one reappears
 * until that list is cleared. Hiring spends the fee from the slot held by the parent
 * UI_Scene_HeroConfigure, adds a clone to its hero list and records the hired flag at the same
 * Index. UpdateUI pushes _HeroData into the text fields, count indicators and trait list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cinemachine;
using Mivador;
using Mivador.Unit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Mivador.UI
{
    public class UI_Panel_Candidate : MonoBehaviour
    {
        /// <summary>
        /// Fallback fee bounds, used only when the body type has no init properties. Random.Range
        /// on ints excludes the upper bound, so the default gives 400 to 499.
        /// </summary>
        public Vector2Int HiringFeeRange = new Vector2Int(400, 500);
        /// <summary>
        /// Candidate currently displayed. Hiring and UpdateUI read it, and
        /// GenerateHeroRandomProperties replaces it with a new object.
        /// </summary>
        HeroSaveData _HeroData = new HeroSaveData();
        public HeroSaveData HeroData => _HeroData ;
        /// <summary>
        /// Position of this candidate in the save slot's ListTavernHeroes and HiredStatus lists.
        /// OnClickRandom pads both lists until this position exists.
        /// </summary>
        public int Index;
        protected int _day = -1;
        public PortraitRandomMgr Mgr;
        
        public InputField InputFieldName;
        public UI_Panel_AbilityItem_ReadOnlyList HeroTraits;
        public UICountIndicatorMonoBahviour UnitHP;
        public UICountIndicatorMonoBahviour UnitAttack;
        public GameObjectActiveSwitch ConstructingIndicator;
        public Text TxtHP;
        public Text TxtHire;
        public Text TxtHiringFee;

        public GameObjectActiveSwitch HireSwitch;
        /// <summary>
        /// Copy of HiredStatus[Index] for this candidate; UpdateUI uses it to pick the HireSwitch
        /// state.
        /// </summary>
        protected bool _hired;
        public PortraitTester UnitTypeGenerator;
        #region Unity event processing functions
        protected void Awake()
        {
            _hired = false;
            Share<MessageCenter>.shared.Register(this);
            // Parent scene controller that supplies CurrentSlot for coins and the hired hero list.
            // OnClickRandom, OnClickHire and UpdateUI dereference it, so the panel must sit below
            // one.
            _USHCF = GetComponentInParent<UI_Scene_HeroConfigure>() ;
        }
        protected void OnEnable()
        {
            // Runs every time the tavern shows this panel. The restore branch in OnClickRandom
            // keeps the same candidate across reopenings until the tavern list is cleared.
            OnClickRandom();
        }
        protected void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this);
        }
        #endregion
        
        [NonSerialized]
        public new UI_Scene_HeroConfigure _USHCF;
        public void OnClickRandom()
        {
            // Restore path: a stored candidate exists for this Index. It is copied into _HeroData,
            // only its portrait textures are regenerated from the saved parts, and the hired flag
            // is read back.
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.Count>Index 
                && null!= Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index])
            {
                _HeroData.CopyDataFrom(Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index]);
                Mgr.GeneratePortrait(_HeroData.CustomizedPortrait,true,
                    out _HeroData.CustomizedPortrait.TPortrait, out _HeroData.CustomizedPortrait.TAvatar,
                        out _HeroData.CustomizedPortrait.TAvatar_Clear,
                        out _HeroData.CustomizedPortrait.TAvatarHover, out _HeroData.CustomizedPortrait.TAvatarHighlight);
                _hired = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index];
                UpdateUI();
                return;
            }

            // While no hero has been hired, the body part is forced to one of the five listed
            // values, chosen uniformly. Otherwise the portrait manager picks without constraints.
            if (_USHCF.CurrentSlot.ListHeroes.Count == 0)
            {
                Dictionary<string,int> Configured = new ();
                var types = new int[] { 0, 2, 6, 8, 9 };
                Configured["Body"] = types[UnityEngine.Random.Range(0, types.Length)];
                Mgr.GeneratePortrait(Configured);
            }
            else
            {
                Mgr.GeneratePortrait();   
            }
            
            _HeroData.CustomizedPortrait.ListParts.Clear();
            _HeroData.CustomizedPortrait.ListParts.AddRange(Mgr.LastGeneratedData);
            Share<MessageCenter>.shared.SendMessage("WM.PORTRAIT.UPDATE");
            // Order matters here. GenerateHeroRandomProperties replaces _HeroData with a new
            // object, so traits and their fee increases must be added after it or they would be
            // lost.
            GenerateHeroRandomProperties();
            GenerateRandomHeroTrait();

            _hired = false;
            
            // Pads both lists with null and false until Index is a valid position, which keeps
            // them the same length. For example, a count of 1 with Index 2 adds two entries to
            // each list.
            while (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.Count <= Index)
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes.Add(null);
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus.Add(false);
            }

            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index] = _hired;
            HeroSaveData o = _HeroData.Clone();
            
            // Storing the candidate makes the next OnEnable take the restore branch, until
            // OnClickNextDay clears the tavern list.
            Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.ListTavernHeroes[Index] = o;
            UpdateUI();
        }
        #region WM_DEBUG_HERO_TYPE_CHANGE
        /// <summary>
        /// Debug hook that rerolls base stats from the current portrait and redraws.
        /// GenerateRandomHeroTrait is not called here.
        /// </summary>
        [OnMessage("WM_DEBUG_HERO_TYPE_CHANGE")]
        void OnMsgHeroTypeChanged(object w,object l)
        {
            GenerateHeroRandomProperties();
            UpdateUI();
        }
        #endregion

        public void OnClickHire()
        {
                // An unaffordable hire does nothing. UpdateUI has already coloured the fee red in
                // that case.
                if(_USHCF.CurrentSlot.Coins<_HeroData.HiringFee)
                    return;   
                
                // Coins are deducted and the parent header refreshed before the clone joins the
                // hero list. WM_UI_LOAD_SLOT then lets listening views pick up the new hero.
                _USHCF.CurrentSlot.Coins -= _HeroData.HiringFee;
                _USHCF.UpdateUI();
                HeroSaveData h = _HeroData.Clone();
                _USHCF.CurrentSlot.ListHeroes.Add(h);
                Share<MessageCenter>.shared.SendMessage("WM_UI_LOAD_SLOT");
                
                _hired = true;
                // Relies on OnClickRandom having already padded HiredStatus up to Index.
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.HiredStatus[Index] = _hired;
                ClosePanel();
        }

        public void OnClickCancel()
        {
            ClosePanel();
        }

        void ClosePanel()
        {
            // The tavern panel is looked up among the parents, so this candidate panel must be
            // nested inside a UI_Panel_TavernV2.
            GetComponentInParent<UI_Panel_TavernV2>().ClosePanel();
        }

        public void OnHeroNameEditEnd()
        {
            // Renames the working copy, which OnClickHire then clones into the hero list.
            if (null != _HeroData)
            {
                _HeroData.CustomizedPortrait.CharacterName = InputFieldName.text;
            }
        }

        void GenerateRandomHeroTrait()
        {
            // These three body types never receive random traits.
            if (_HeroData.UnitType == "Body_Hunk" || _HeroData.UnitType == "Body_Knight" || _HeroData.UnitType=="Body_KnightSpear" )
            {
                return;
            }
            // Random condition: [1 * W1/ (W1+W2..W6)], where W1 = Possibility of num.1, W2= Possibility of num.2 ...
            var currentHeroTraits = CurrentBaseT<HeroTraitCurrent>.current;
            if (null == currentHeroTraits)
            {
                return;
            }
            
            // The array is read as value, weight pairs. The weights sum to 191, so one trait comes
            // up with chance 75/191 (about 39%), none with 25/191, and six with 1/191.
            int count = MivadorRandom.RangeWeighted(new int[]
            {
                0, 25,
                1, 75,
                2, 50,
                3, 25,
                4, 10,
                5, 5,
                6, 1
            });

            // Picks count abilities for the unit type, then filters the picked set against itself
            // for incompatible combinations.
            var arrangeResult = currentHeroTraits.RandomDataByUnitType<TroopAbilityBase>(_HeroData.UnitType, count);
            arrangeResult = currentHeroTraits.RemoveIncompatible(arrangeResult, arrangeResult);
            var initProperties = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(_HeroData.UnitType);
            // A body type whose init properties forbid construction also drops traits incompatible
            // with Construct. With no init properties this filter is skipped.
            if (null != initProperties && initProperties.Construct == false)
            {
                arrangeResult = currentHeroTraits.RemoveIncompatibleTrait("Construct", arrangeResult);
            }
            // Each kept trait goes into both the trait list and the ability list at level 1, is
            // applied to the hero through OnLearn, and adds 20 to 39 to the fee.
            foreach (var troopAbility in arrangeResult)
            {
                AbilitySaveData o = new AbilitySaveData();
                o.AbilityName = troopAbility.gameObject.name;
                o.AbilityType = troopAbility.AbilityType.ToString();
                o.Level = 1;
                o.Count = 0;
                _HeroData.ListHeroTrait.Add(o);
                troopAbility.OnLearn(_HeroData,1);
                _HeroData.ListHeroAbility.Add(o);
                _HeroData.HiringFee += UnityEngine.Random.Range(20, 40);
            }
        }

        void GenerateHeroRandomProperties()
        {
            // The body type comes from the first Body entry of the last generated portrait. If
            // there is no such entry it stays empty.
            string tType = string.Empty;
            foreach(var p in Mgr.LastGeneratedData)
            {
                if (p.Key == "Body")
                {
                    tType = p.Value;
                    break;
                }
            }

            var o = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(tType);
            
            _HeroData = new HeroSaveData();
            // With init properties the +1 makes the fee range include its upper bound; for
            // example, HiringFee (300, 350) yields 300 to 350.
            _HeroData.HiringFee = null == o ? UnityEngine.Random.Range(HiringFeeRange.x, HiringFeeRange.y) : UnityEngine.Random.Range(o.HiringFee.x, o.HiringFee.y + 1);
            _HeroData.UnitType = tType;
            // Every roll gets a fresh GUID, so rerolled candidates get distinct IDs.
            _HeroData.HeroID = Guid.NewGuid().ToString();
            _HeroData.HeroStatusMgr.Owner = _HeroData;
            _HeroData.Level_StartsFrom0 = 0;
            _HeroData.UnitCount.Org = null == o ? 6 : o.InitUnitCount;
            _HeroData.UnitHP.Org = null == o ? 100 : o.UnitHP;
            _HeroData.UnitAtk.Org = null == o ? 100 : o.UnitAtk;
            // Falls back to white, and to the body type itself, when the colour or appearance
            // manager is absent.
            _HeroData.ColorEquip = CurrentBaseT<HeroColorMgr>.current?.RandomEquipMentColor() ?? Color.white;
            _HeroData.EquipGroupID = TroopUnitAppearanceUpgradeMgr.current?.RandomKeyAppearanceMatched(tType) ?? tType;
            // The default hero HP is 1000 plus 0 to 9 steps of 200, giving 1000 to 2800.
            _HeroData.HeroHP.Org = null == o ? ( 1000 + UnityEngine.Random.Range(0, 10) * 200) : UnityEngine.Random.Range(o.InitHeroHP.x, o.InitHeroHP.y + 1);
            // Rounds HP down to a multiple of 100, with 100 as the floor. For an integer Org, 1250
            // becomes 1200 and 80 becomes 100.
            _HeroData.HeroHP.Org = Mathf.Max(100,_HeroData.HeroHP.Org / 100 * 100);
            _HeroData.HeroAtk.Org = null == o ? ( 100 ) : o.UnitAtk;
            _HeroData.Experience = 0;
            if (null != o)
            {
                _HeroData.FatiguePerBattle = o.FatiguePerBattle;
                _HeroData.FatigueRecover = o.FatigueRecover;
                _HeroData.SupplyCost = o.SupplyCost;
            }
            _HeroData.CustomizedPortrait.CharacterName = UI_Hero_RandomName.GetLocalizeName();
            // Portrait parts are copied onto the new object, because the previous one was replaced
            // above.
            _HeroData.CustomizedPortrait.ListParts.Clear();
            _HeroData.CustomizedPortrait.ListParts.AddRange(Mgr.LastGeneratedData);
        }
         
        void UpdateUI()
        {
            TxtHiringFee.text = _HeroData.HiringFee.ToString();
            // The fee and the hire label turn red when the slot cannot pay.
            if (_USHCF.CurrentSlot.Coins < _HeroData.HiringFee)
            {
                TxtHiringFee.color = TxtHire.color = Color.red;
            }
            else
            {
                TxtHiringFee.color = TxtHire.color = Color.white;
            }
            
            InputFieldName.text = _HeroData.CustomizedPortrait.CharacterName;
            TxtHP.text = _HeroData.HeroHP.Value.ToString();
            try
            {
                // Each indicator count is the value divided by SingleIndicatorAmount; for example,
                // unit HP 100 with an amount of 25 shows 4. Any exception here is swallowed so the
                // rest of the refresh still runs.
                UnitAttack.UpdateCount((_HeroData?.UnitAtk?.Org ?? 0) / UnitAttack.SingleIndicatorAmount,(_HeroData?.UnitAtk?.Enhanced?? 0)/UnitAttack.SingleIndicatorAmount);
                UnitHP.UpdateCount((_HeroData?.UnitHP?.Org?? 0)/UnitHP.SingleIndicatorAmount,(_HeroData?.UnitHP?.Enhanced ??0)/UnitHP.SingleIndicatorAmount);   
            }
            catch { }
           
            var o = Singleton<GameReadOnlyDataMgr>.shared.ListHeroInitProperties.InitPropertiesByKey(_HeroData.UnitType);
            if (null != o)
            {
                // Switch index 0 means the type can construct and 1 means it cannot. Without init
                // properties the indicator keeps its previous state.
                ConstructingIndicator.Show(o.Construct ? 0 : 1);    
            }
            
            HireSwitch.Show(_hired ? 1 : 0);
            // Body_Hunk hides both unit indicators.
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

            HeroTraits.UpdateUI(_HeroData.ListHeroTrait, TroopAbilityBase.TroopAbilityTypeEnum.Trait, false);
        }
    }
}
