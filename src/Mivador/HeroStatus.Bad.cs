/*
 * Negative hero statuses, each applying itself to a troop by writing properties keyed by its Token
 * string. Most write the bare token, or the token with a value, and then Token+"*Title" and
 * Token+"*Description" holding Title and Description. Other code can then find both the effect and
 * its display text under the same prefix.
 */
using Mivador.Unit;

using System;

using Unity.VisualScripting;

using UnityEngine;

namespace Mivador
{
    /// <summary>
    /// Empty marker base; HeroStatusDataMgrClass loads negative statuses by finding its subclasses.
    /// </summary>
    public class HeroNegativeStatusBase : HeroStatusBase
    {
    }

    [Serializable]
    public class HeroNegativeStatusExhausted : HeroNegativeStatusBase
    {
        public const string Token = "HeroNegativeStatusExhausted";

        public override void TakeEffect(Troop troop)
        {
            troop.AddProperty( Token );
            troop.AddProperty( Token + "*Title" , Title );
            troop.AddProperty( Token + "*Description" , Description );
        }
    }

    [Serializable]
    public class HeroNegativeStatusFragile : HeroNegativeStatusBase
    {
        public const string Token = "HeroNegativeStatusFragile";

        /// <summary>
        /// Stored as the value under Token, unlike the flag-only statuses.
        /// </summary>
        public float ResistKnockDown;
        public override void TakeEffect(Troop troop)
        {
            troop.AddProperty( Token , ResistKnockDown );
            troop.AddProperty( Token + "*Title" , Title );
            troop.AddProperty( Token + "*Description" , Description );
        }
    }

    [Serializable]
    public class HeroNegativeStatusLazy : HeroNegativeStatusBase
    {
        public const string Token = "HeroNegativeStatusLazy";
        public override void TakeEffect(Troop troop)
        {
            troop.AddProperty( Token );
            troop.AddProperty( Token + "*Title" , Title );
            troop.AddProperty( Token + "*Description" , Description );
        }
    }

    [Serializable]
    public class HeroNegativeStatusSlow : HeroNegativeStatusBase
    {
        public const string Token = "HeroNegativeStatusSlow";

        /// <summary>
        /// Stored under Token; it stays 1f when no JSON sets it.
        /// </summary>
        public float TimeIncreasePercent = 1f;

        public override void TakeEffect(Troop troop)
        {
            // Writes the value and title keys only; this status adds no *Description key.
            troop.AddProperty( Token , TimeIncreasePercent );
            troop.AddProperty( Token + "*Title" , Title );
        }
    }

    [Serializable]
    public class HeroNegativeStatusWarWeary : HeroNegativeStatusBase
    {
        public const string Token = "HeroNegativeStatusWarWeary";

        public override void TakeEffect(Troop troop)
        {
            troop.AddProperty( Token );
            troop.AddProperty( Token+"*Title" , Title );
            troop.AddProperty( Token + "*Description" , Description );
        }
    }

    /// <summary>
    /// Derives from HeroStatusBase directly, so a search for HeroNegativeStatusBase subclasses does
    /// not include it.
    /// </summary>
    [Serializable]
    public class HeroNegativeStatusWound : HeroStatusBase
    {
        public const string Token = "HeroNegativeStatusWound";

        public HeroNegativeStatusWound()
        {
            TitleID = "受伤";
            DescriptionID = "生命上限降低 25 %";
            // Lasts two days: the second NextDay call returns false.
            EffectDays = 2;
        }

        public override void TakeEffect(Troop troop)
        {
            // Writes only the 0.25 value under Token, with no title or description keys.
            troop.AddProperty( Token,0.25f );
        }
    }
}
