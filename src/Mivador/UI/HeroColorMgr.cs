using Mivador.Unit;
using UnityEngine;
using System.Collections.Generic;
using LORVIRA;
using UnityEngine.SceneManagement;

namespace Mivador.UI {
    /// <summary>
    /// Picks a colour for hero equipment from a list set up in the inspector.
    /// </summary>
    public class HeroColorMgr : CurrentBaseT<HeroColorMgr> {
        /// <summary>
        /// The option colors to select for the HeroEquipment
        /// </summary>
        public List<Color> ListColorEquipment;

        /// <summary>
        /// Very simple random selector
        /// </summary>
        /// <returns></returns>
        public Color RandomEquipMentColor() {
            // With no colours configured, this falls back to white so callers always get a usable
            // colour.
            if(null == ListColorEquipment || ListColorEquipment.Count == 0) {
                return Color.white;
            }
            // The int overload of Random.Range excludes the upper bound, so every index is valid.
            return ListColorEquipment[Random.Range(0, ListColorEquipment.Count)];
        }
    }
}
