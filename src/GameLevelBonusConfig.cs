/*
 * Serializable reward settings for one level, with experience, coins, gears, rookies and dog tags
 * all defaulting to zero and experience sharing off.
 */
using UnityEngine;

[System.Serializable]
public class GameLevelBonusConfig
{
    [HideInInspector]public string LevelName;

    [Header("This is experiences shared by living heroes after clearing this level")]
    public int Experiences = 0;
    public bool ShareExp = false;
    [Header("Coins")]
    public int Coins = 0;
    public int Gears = 0;
    public int Rookies = 0;
    public int DogTags = 0;
}
