/*
 * Campaign asset that groups level profiles and derives its locked state from other campaigns and
 * levels. The title and description are localized from the Data_Campaign table, with keys built
 * from MenuCampaignID. GetProfiles pairs each group's localized title with its level list.
 * Unlocked defers to ProfileDependency.Clear, which initializes level progress if needed before it
 * reads completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Homebrew;
using Mivador;
using UnityEngine;
using Mivador.UI;

[CreateAssetMenu(menuName = "Utilities/Menu Level Campaign Profile")]
public class MenuLevelSelect_CampaignProfile : ScriptableObject
{
    public string MenuCampaignID;
    public Sprite MenuCampaignThumbnail;
    public string MenuCampaignTitle
    {
        get
        {
            const string defTable = "Data_Campaign";
            // ComingSoon swaps in the "Campaign_None" key; otherwise MenuCampaignID "C1" gives
            // "C1_Title". The description below has no such swap.
            var key = ComingSoon ? "Campaign_None" : $"{MenuCampaignID}_Title";
            return LocalizeUtil.GetLocalized(defTable, LocalizeUtil.Suffix, "KeyText", key);
        }
    }
    public string MenuCampaignDescription
    {
        get
        {
            const string defTable = "Data_Campaign";
            var key = $"{MenuCampaignID}_Desc";
            return LocalizeUtil.GetLocalized(defTable, LocalizeUtil.Suffix, "KeyText", key);
        }
    }
    [SerializeField] LevelProfileGroup[] ProfileLists;
    /// <summary>
    /// Counts groups only, so a campaign whose groups all hold no levels is not Empty.
    /// </summary>
    public bool Empty => ProfileLists.Length == 0;


    [SerializeField] ProfileDependency dependency;
    public bool Unlocked => dependency.Clear;

    public int CurIndex { get; set; }

    public bool ComingSoon;

    /// <summary>
    /// Select is lazy, so each enumeration looks up the localized group titles again.
    /// </summary>
    public IEnumerable<(string GroupName, List<MenuLevelSelectProfile> Profiles)> GetProfiles()
        => ProfileLists.Select(m => (m.LocalizedTitle, m.Levels));

    [Serializable]
    class LevelProfileGroup
    {
        public string Title;
        public List<MenuLevelSelectProfile> Levels;

        public string LocalizedTitle
        {
            get
            {
                const string defTable = "Data_Campaign";
                var suffix = LocalizeUtil.Suffix;
                // The group's Title is used directly as the localization key.
                return LocalizeUtil.GetLocalized(defTable, suffix, "KeyText", Title);
            }
        }
    }

    [Serializable]
    class ProfileDependency
    {
        public List<MenuLevelSelect_CampaignProfile> Profiles = new List<MenuLevelSelect_CampaignProfile>();
        public List<MenuLevelSelectProfile> Levels = new List<MenuLevelSelectProfile>();

        public bool Clear
        {
            get
            {
                // Progress is initialized on first use so the status lookups below read loaded
                // data.
                if (!UI_MenuLevelSelectController.LevelProgress.Initialized)
                {
                    UI_MenuLevelSelectController.InitLevelProgress();
                }
                // Gathers every level in every group of each dependent campaign, plus the directly
                // listed levels. Union drops repeated entries.
                var allProfiles = Profiles.SelectMany(p => p.ProfileLists.SelectMany(m => m.Levels)).Union(Levels);
                var completed = allProfiles.Select(m => new
                {
                    LevelId = m.LevelID,
                    Status = UI_MenuLevelSelectController.LevelProgress.GetLevelStatus(m.LevelID)
                });
                // All is true on an empty sequence, so a campaign with no dependencies counts as
                // unlocked.
                return completed.All(m => m.Status);
            }
        }
    }
}
