// A level's scripts in the battle scene: the level's visual-scripting graph sits on its script object
// (a plain level's graph holds no units); a level's PlayMaker state machines go on objects of their own.
using Unity.VisualScripting;
using UnityEngine;

namespace Host
{
    public static partial class Scenes
    {
        public const string LevelScript = "LevelScript";

        static partial void BattleScripts(Transform canvas)
        {
            Build.Object<ScriptMachine>(LevelScript);
        }
    }
}
