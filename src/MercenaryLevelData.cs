/*
 * A ScriptableObject asset, created from the editor menu, that holds one mercenary level's
 * settings. It stores the random seed and block settings for the map, the number of extra heroes
 * that can be hired, a coin award, and a list of specific heroes, each with a type and a level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Mivador;
using Mivador.Unit;

[CreateAssetMenu(fileName = "Level_Mercenary_MapData_NewMapData", menuName = "LORVIRA/关卡_Level/佣兵_Mercenary/关卡参数_LevelData", order = 0)]
public class MercenaryLevelData : ScriptableObject
{
#region MapSettings
    [Header("Map Settings")]
    // 随机种子
    public int RandomSeed = 0;
    // 方块设置
    public List<RandomBlockMapGenerator.ItemBlockSettings> ListBlockSettings;
    // 额外可以雇佣的英雄人数
    public int AdditionalHeroNumber = 0;
#endregion
#region AwardSettings
    [Header("Award Settings")]
    // 金币
    public int Coin;
#endregion
#region HeroSettings
    [Header("Hero Settings")]
    public List<SpawnHeroData> SpecificHeroDatas = new List<SpawnHeroData>();
    [Serializable]
    public class SpawnHeroData
    {
        public HeroKeys.HeroType HeroType;
        /// <summary>
        /// The key is not stored; it is worked out from HeroType through HeroKeys.GetKeyByType each
        /// time it is read.
        /// </summary>
        [HideInInspector] public string Key{ get => HeroKeys.GetKeyByType(HeroType); }
        public int Level = -1;
    }
#endregion
}
