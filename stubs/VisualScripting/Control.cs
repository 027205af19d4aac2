// Stand-in for Unity Visual Scripting: the control units the editor's graphs use, a loop over a
// collection (For Each) and a wait (Wait For Seconds).
using System.Collections;
using UnityEngine;

namespace Unity.VisualScripting
{
    /// <summary>Runs its body once an item of the collection, then leaves by exit. In a coroutine flow the body may take frames.</summary>
    public sealed class ForEach : Unit
    {
        [DoNotSerialize] public ControlInput enter { get; private set; }
        [DoNotSerialize] public ValueInput collection { get; private set; }
        [DoNotSerialize] public ControlOutput exit { get; private set; }
        [DoNotSerialize] public ControlOutput body { get; private set; }
        [DoNotSerialize] public ValueOutput currentItem { get; private set; }

        protected override void Definition()
        {
            enter = ControlInputCoroutine(nameof(enter), flow =>
            {
                foreach (var item in flow.GetValue<IEnumerable>(collection))
                {
                    flow.SetValue(currentItem, item);
                    flow.Follow(body.connection);
                }
                return exit;
            }, Loop);
            collection = ValueInput<IEnumerable>(nameof(collection));
            exit = ControlOutput(nameof(exit));
            body = ControlOutput(nameof(body));
            currentItem = ValueOutput<object>(nameof(currentItem));
        }

        private IEnumerator Loop(Flow flow)
        {
            foreach (var item in flow.GetValue<IEnumerable>(collection))
            {
                flow.SetValue(currentItem, item);
                yield return body;
            }
            yield return exit;
        }
    }

    /// <summary>Waits its seconds of game time in a coroutine flow, then leaves by exit.</summary>
    public sealed class WaitForSecondsUnit : Unit
    {
        [DoNotSerialize] public ControlInput enter { get; private set; }
        [DoNotSerialize] public ControlOutput exit { get; private set; }
        [DoNotSerialize] public ValueInput seconds { get; private set; }

        protected override void Definition()
        {
            enter = ControlInputCoroutine(nameof(enter), flow => throw new System.InvalidOperationException("Wait For Seconds runs only in a coroutine flow."), Wait);
            exit = ControlOutput(nameof(exit));
            seconds = ValueInput<float>(nameof(seconds), 0f);
        }

        private IEnumerator Wait(Flow flow)
        {
            yield return new WaitForSeconds(flow.GetValue<float>(seconds));
            yield return exit;
        }
    }
}
