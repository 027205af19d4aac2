// A level's scripts in the battle scene: the level's visual-scripting graph sits on its script object
// (a plain level's graph holds no units; the second level's is in Scenes/BattleScripts.Ford.cs); a level's PlayMaker state machines go on objects of their own.
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static partial class Scenes
    {
        public const string LevelScript = "LevelScript";

        static partial void BattleScripts(Transform canvas)
        {
            var graph = Build.Object<ScriptMachine>(LevelScript);
            if (SceneManager.GetActiveScene().name == Ford) FordScript(graph);
        }
    }
}
