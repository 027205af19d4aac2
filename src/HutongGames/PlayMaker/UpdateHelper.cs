/*
 * SetDirty accepts an Fsm and returns without acting on it.
 */
namespace HutongGames.PlayMaker
{
    using UnityEngine;

    public class UpdateHelper
    {
        static bool editorPrefLoaded;

        public static void SetDirty(Fsm fsm)
        {
        }
    }
}
