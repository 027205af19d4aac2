using UnityEngine;

namespace Mivador
{
    namespace Unit
    {
        /// <summary>
        /// On Start, subscribes to the parent troop's unit deaths and forwards each one to the
        /// troop's current AI as OnFlagManDeath, OnHeroDeath or OnUnitDeath. Each event carries the
        /// remaining count and its ratio to the initial unit count.
        /// </summary>
        public class TroopEvent_UnitDeath : TroopEventBase
        {
            protected void Awake()
            {

            }

            protected void Start()
            {
                var t = GetComponentInParent<Troop>();
                if (null != t)
                {
                    t.OnUnitDeath += (TroopUnit tu) =>
                    {
                        // Units.Count minus one is sent as the remaining count; with 10 listed and
                        // an initial 20, that gives 9 and 0.45. Deaths are ignored when
                        // InitUnitCount is not positive, which avoids dividing by zero.
                        var unitCount = t.Units.Count -1;

                        if(t.Data != null && t.Data.InitUnitCount > 0)
                        {
                            var score = t.Data.InitUnitCount > 0 ? unitCount * 1f / t.Data.InitUnitCount : 0;
                            if (tu.ContainProperty("FlagMan"))
                            {
                                TriggerCustomEvent(t?.AIMgr?.CurAI, "OnFlagManDeath", unitCount, score);
                            }
                            else
                            {
                                TriggerCustomEvent(t?.AIMgr?.CurAI, tu.IsHero ? "OnHeroDeath" : "OnUnitDeath", unitCount, score);
                            }
                        }
                    };
                }
            }
        }
    }
}
