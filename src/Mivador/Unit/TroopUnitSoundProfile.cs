/*
 * Serializable sound description for a troop unit, holding either a named sound with a random flag
 * or a Cri cue sheet and cue name with selector labels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    [Serializable]
    public class TroopUnitSoundProfile
    {
        public string SoundName;

        public bool IsRandomSound;

        // For CriWare
        public string CriCueSheet;
        public string CriCueName;
        public bool CriDifP1P3;
        // CueSheet Selector Labels
        public List<ItemCustomLabel> CriSelectorLabels;

        public TroopUnitSoundProfile()
        {

        }

        public TroopUnitSoundProfile(string name, bool isRandom)
        {
            SoundName = name;
            IsRandomSound = isRandom;
        }

        /// <summary>
        /// Leaves SoundName and IsRandomSound at their defaults, and CriSelectorLabels stays null
        /// unless set.
        /// </summary>
        public TroopUnitSoundProfile(string cuesheet, string cueName)
        {
            this.CriCueSheet = cuesheet;
            this.CriCueName = cueName;
        }

        [Serializable]
        public class ItemCustomLabel
        {
            public string Selector;
            public string Label;
        }
    }
}
