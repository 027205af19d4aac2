/*
 * Serializable save records for timed events. The base class counts RemainingTime down in days,
 * and CountDown ends the event once it drops below 1 by calling the OnEventEnd hook. Hero events
 * add a hero ID and, when they end, reset that hero to Normal through the owning slot.
 * GameEventHeroAvailable instead finishes from OnDay, once the passed day reaches its stored Day.
 */
using System;
using UnityEngine;

namespace Mivador
{
    /// <summary>
    ///  游戏事件的基类
    /// </summary>
    [Serializable]
    public class GameEventSaveData
    {
        /// <summary>
        /// Not serialized, so it has to be assigned after loading; OnEventEnd and HeroByID reach
        /// the hero through it.
        /// </summary>
        [NonSerialized]
        public GameSaveSlot Slot;
        public int RemainingTime; // unit: day

        public virtual bool OnDay(int day) // when day++;
        {
            return true;
        }

        public virtual string getEventStr()
        {
           return EventTypeEnum.Basic.ToString();
        }

        /// <summary>
        /// Example: with RemainingTime 2, CountDown() leaves 1 and returns false; the next call
        /// leaves 0, runs OnEventEnd and returns true.
        /// </summary>
        public bool CountDown(int time =1) // return IsOver?
        {
            RemainingTime -= time;
            if (RemainingTime < 1)
            {
                OnEventEnd();
                return true;
            }
            return false;
        }

        public enum EventTypeEnum : int
        {
            Basic = 0,
            Hero = 1,
        }


        protected virtual void OnEventEnd()
        {
            
        }
    }






    /// <summary>
    /// hero related event
    /// </summary>
    [Serializable]
    public class GameHeroEventSaveData: GameEventSaveData
    {
        public string HeroID;
        public GameHeroEventSaveData()
        {

        }

        public GameHeroEventSaveData(string HID, int t) {
            HeroID = HID;
            RemainingTime = t;
        }

        public override string getEventStr()
        {
            return EventTypeEnum.Hero.ToString() + HeroID;
        }

        protected override void OnEventEnd()
        {
            // Requires Slot to be set and to contain a hero with HeroID.
            Slot.HeroByID(HeroID).HeroStatus = HeroSaveData.HeroStatusEnum.Normal;
        }

        protected HeroSaveData HeroByID()
        {
            if (Slot != null) return Slot.HeroByID(HeroID);
            return null;
        }


    }



    /// <summary>
    ///  hero related event
    /// </summary>
    [Serializable]
    public class GameEventHeroAvailable : GameHeroEventSaveData
    {

        /// <summary>
        /// Absolute day number: OnDay compares it with the day passed in, and ToString shows Day
        /// minus Slot.Days as the days left.
        /// </summary>
        public int Day = 0;


        public GameEventHeroAvailable() { }
        public GameEventHeroAvailable( string heroID,int day)
        {
            HeroID = heroID;
            Day = day;
        }

        public override string ToString()
        {
            var h = HeroByID();
            if (h == null) return "";
            return $" {h.CustomizedPortrait.CharacterName} will return in {Day - Slot.Days} day(s)" ; 
        }

        public override bool OnDay(int day)
        {
            // Finishes once the passed day is at least the stored Day.
            if (day >= Day) {
                var h = HeroByID();
                if (h != null)
                {
                    h.HeroStatus = HeroSaveData.HeroStatusEnum.Normal;
                }
                return true; 
            }
            return false;
        }

    }

}
