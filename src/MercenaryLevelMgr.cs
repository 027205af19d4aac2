/*
 * Builds each mercenary level when the scene starts. Start takes the level index from the current
 * save slot, or 0 when there is no slot, then GenerateLevel loads that level's seed and block
 * settings into the map generator and GenerateHero spawns its heroes through the tavern model.
 * Indices past the end of LevelDataList use InfiniteLevelData instead. When the generator
 * broadcasts its completion message, the camera moves over the pre-placed tent, and CalLevelReward
 * adds the level's coins to the save slot.
 */
using Mivador;
using Mivador.UI;
using LORVIRA;
using System.Collections.Generic;
using UnityEngine;

public class MercenaryLevelMgr : CurrentBaseT<MercenaryLevelMgr>
{
    [Header("Level Data")]
    public List<MercenaryLevelData> LevelDataList = new List<MercenaryLevelData>();
    public MercenaryLevelData InfiniteLevelData;

    [Header("Overall Settings")]
    public int HeroLevelGainFromLevelIndex = 1;
    public int ApperanceUpgradeLevelInterval = 2;
    public int MaxHeroCount;
    public bool NoMoneyLimit;

    public bool EnableMapGenerate;


    [Header("Releted Component")]
    public RandomBlockMapGenerator MapGenerator;
    [SerializeField]
    UI_MercenaryTavernView MercenaryTavern;

    UI_MercenaryTavernModel mercenary_tavern_model;

    public void GenerateLevel(int level_index)
    {

        if (EnableMapGenerate == false)
            return;


        if (level_index < LevelDataList.Count)
        {
            var t_level_data = LevelDataList[level_index];

            // A nonzero seed in the save slot wins over the level's own seed; when both are zero,
            // UseRandomSeed is turned off.
            if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.RandomSeed != 0)
            {
                MapGenerator.UseRandomSeed = true;
                MapGenerator.RandomSeed = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.RandomSeed;
            }
            else if (t_level_data.RandomSeed != 0)
            {
                MapGenerator.UseRandomSeed = true;
                MapGenerator.RandomSeed = t_level_data.RandomSeed;
            }
            else
            {
                MapGenerator.UseRandomSeed = false;
            }

            // The generator's list is cleared before the copy, so it is replaced rather than
            // appended to; Refresh is set only after the new settings are in place.
            MapGenerator.ListBlockSettings.Clear();
            for (int i = 0; i < t_level_data.ListBlockSettings.Count; i++)
            {
                MapGenerator.ListBlockSettings.Add(t_level_data.ListBlockSettings[i]);
            }
            MapGenerator.Refresh = true;
        }
        else
        {
            // Past the configured levels the seed is never fixed, and every such index gets the
            // same InfiniteLevelData blocks.
            MapGenerator.UseRandomSeed = false;
            MapGenerator.ListBlockSettings.Clear();
            for (int i = 0; i < InfiniteLevelData.ListBlockSettings.Count; i++)
            {
                MapGenerator.ListBlockSettings.Add(InfiniteLevelData.ListBlockSettings[i]);
            }
            MapGenerator.Refresh = true;
        }

        
    }

    /// <summary>
    /// Registered in Awake under this message name; it centres the camera on the tent's position
    /// flattened to y = 0 and does nothing when no tent is assigned.
    /// </summary>
    [OnMessage("WM.WFC.GENERATE_COMPLETE")]
    public void OnGenerateComplete(object w = null, object l = null)
    {
        if (t_PrePlaceTent != null)
        {
            var t_pos = t_PrePlaceTent.position;
            t_pos.y = 0;
            CameraController.current.SetCameraPos(t_pos);
        }
    }

    public Transform t_PrePlaceTent;
    public void GenerateHero(int level_index)
    {
        if (mercenary_tavern_model == null)
        {
            mercenary_tavern_model = MercenaryTavern.GetComponent<UI_MercenaryTavernModel>();
        }
        // The tavern model's object is active only while heroes spawn and is switched off again at
        // the end of this method.
        mercenary_tavern_model.gameObject.SetActive(true);

        if (level_index < LevelDataList.Count)
        {
            var t_level_data = LevelDataList[level_index];
            
            foreach (var t_hero_data in t_level_data.SpecificHeroDatas)
            {
                // A Level of -1 ties the hero to the level index: at level 5 with
                // HeroLevelGainFromLevelIndex 2 this gives 5 / 2 = 2 by integer division, so that
                // setting must be nonzero.
                mercenary_tavern_model.SpawnNewHero(t_hero_data.Key, t_hero_data.Level == -1 ? level_index / HeroLevelGainFromLevelIndex : t_hero_data.Level);
            }

            // Extra heroes are spawned with an empty key, on top of the specific ones.
            for (int i = t_level_data.AdditionalHeroNumber; i > 0; --i)
            {
                mercenary_tavern_model.SpawnNewHero("", level_index / HeroLevelGainFromLevelIndex);
            }
        }

        else
        {
            for (int i = InfiniteLevelData.AdditionalHeroNumber; i > 0; --i)
            {
                mercenary_tavern_model.SpawnNewHero("", level_index / HeroLevelGainFromLevelIndex);
            }
        }

        mercenary_tavern_model.gameObject.SetActive(false);
    }

    public void CalLevelReward(int level_index)
    {
        var t_slot = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot;
        if (level_index < LevelDataList.Count)
        {
            var t_level_data = LevelDataList[level_index];
            t_slot.Coins += t_level_data.Coin;
        }
        else
        {
            // Beyond the configured levels the reward grows linearly; level 10 gives 800 + 400 *
            // 10 = 4800 coins.
            t_slot.Coins += 800 + 400 * level_index;
        }
    }

    private void Awake()
    {
        base.Awake();
        // Paired with the UnRegister in OnDestroy so the handler does not outlive this object.
        MessageCenter.shared.Register("WM.WFC.GENERATE_COMPLETE", OnGenerateComplete);
    }

    // Start is called before the first frame update
    void Start()
    {
        if (Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot == null)
        {
            GenerateLevel(0);
            GenerateHero(0);
            // NoMoneyLimit replaces the balance with 500 coins per allowed hero; MaxHeroCount 6
            // gives 3000.
            if (NoMoneyLimit)
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins = MaxHeroCount * 500;
            }

        }
        else
        {
            var level_index = Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.LevelIndex;
            GenerateLevel(level_index);
            GenerateHero(level_index);

            if (NoMoneyLimit)
            {
                Singleton<GameSaveMgr>.shared.CurrentGameSaveSlot.Coins = MaxHeroCount * 500;
            }

        }
    }


    private void OnDestroy()
    {
        base.OnDestroy();
        MessageCenter.shared.UnRegister("WM.WFC.GENERATE_COMPLETE", OnGenerateComplete);
    }
}
