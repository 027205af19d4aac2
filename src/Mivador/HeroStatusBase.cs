/*
 * Base hero status: a serializable record of display IDs and a duration. It counts elapsed days to
 * decide expiry and copies itself to make new instances.
 */
using Mivador.Unit;

using System;

using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class HeroStatusBase
    {
        public string TitleID;
        public string DescriptionID;

        protected int Days;

        public virtual string ID => GetType().Name;
        public virtual string Title { get => TitleID; }
        public virtual string Description { get => DescriptionID; }

        public virtual void ResetRecoveryProcessToZero() => Days = 0;
        public int EffectDays = 1;

        public virtual int DaysRemain => Mathf.Max( 0 , EffectDays - Days );
        /// <summary>
        /// Counts one day and reports whether any remain. With EffectDays 1, the first call gives
        /// Days 1 and 0 remaining, so it returns false.
        /// </summary>
        public bool NextDay()
        {
            Days++;
            return DaysRemain > 0;
        }

        public virtual void TakeEffect(Troop troop)
        {
        }

        public virtual HeroStatusBase CreateInstance()
        {
            var res = base.MemberwiseClone() as HeroStatusBase;
            Days = 0;
            return res;
        }
    }
}
