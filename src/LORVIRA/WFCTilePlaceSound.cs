/*
 * Maps tile group names to a place-sound type and an audio cue name from serialized configs,
 * searched in array order so the first matching config wins.
 */
using System.Linq;
using UnityEngine;

namespace LORVIRA
{
    [CreateAssetMenu]
    public class WFCTilePlaceSound : ScriptableObject
    {
        [System.Serializable]
        class GroupConfig
        {
            public string CueName;
            public PlaceSoundType PlaceSound;
            public string[] Groups;
        }
        [SerializeField] GroupConfig[] configs;
        [SerializeField] private string fallback;

        public PlaceSoundType GetSoundType(string groupName)
        {
            // Natural is returned when no config lists the group.
            PlaceSoundType type = PlaceSoundType.Natural;
            foreach (var c in configs)
            {
                if (c.Groups.Contains(groupName))
                {
                    type = c.PlaceSound;
                    break;
                }
            }
            return type;
        }

        public string GetCueName(PlaceSoundType sound)
        {
            foreach (var config in configs)
            {
                if (config.PlaceSound == sound)
                {
                    return config.CueName;
                }
            }
            // The serialized fallback cue is returned when no config has this sound type.
            return fallback;
        }

        public string GetCueName(string groupName)
        {
            foreach (var config in configs)
            {
                // Matches the group directly, so if two configs share a sound type this can return
                // a different cue than GetCueName(GetSoundType(groupName)).
                if (config.Groups.Contains(groupName))
                {
                    return config.CueName;
                }
            }
            return fallback;
        }
    }
}
