/*
 * Pairs event actors, which handle named events with two untyped arguments, with triggers that
 * carry a force flag and a trigger limit.
 */
using UnityEngine;

namespace Mivador.CommonInterface {
    public interface IMivadorEventActor {
        bool OnEvent(string eventName, object w, object l);

        string TriggerName { get; set; }
    }

    public interface IMivadorEventActorTrigger {
        bool ForceTrigger { get; }
        int MaxTriggerCount { get; set; }
        void OnEventTrigger(IMivadorEventActor actor);
    }
}
