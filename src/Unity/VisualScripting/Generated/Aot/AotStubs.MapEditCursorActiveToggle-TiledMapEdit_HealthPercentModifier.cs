using System;
using Unity.VisualScripting;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        [Preserve]
        public static void Mivador_MapEditCursorActiveToggle_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorActiveToggle_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorAutoHL_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorAutoHL_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorAutoHL_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorAutoSwitch_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorAutoSwitch_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditCursorAutoSwitch_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEnemySpawnerBase_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEnemySpawnerBase_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEnemySpawnerBase_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEscapeController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEscapeController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEscapeController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEscapeListenerInstance_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEscapeListenerInstance_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditEscapeListenerInstance_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditHelperObjectToggle_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditHelperObjectToggle_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditHelperObjectToggle_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditHighlightCursorAutoMove_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditHighlightCursorAutoMove_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditHighlightCursorAutoMove_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditLevelLoader_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditLevelLoader_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditLevelLoader_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditPreferences_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditPreferences_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditPreferences_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditSettings_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditSettings_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditSettings_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTileItem_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTileItem_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTileItem_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerModifier_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerModifier_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerModifier_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerSelector_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerSelector_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerSelector_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerVisualizer_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerVisualizer_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTriggerVisualizer_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTroopSpawnMarkController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTroopSpawnMarkController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditTroopSpawnMarkController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditVisualizerContainer_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditVisualizerContainer_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditVisualizerContainer_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditWidgetController_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditWidgetController_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MapEditWidgetController_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MsgCenterSendCustomMsg_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MsgCenterSendCustomMsg_op_Equality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 == arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MsgCenterSendCustomMsg_op_Inequality()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            UnityEngine.Object arg1 = default(UnityEngine.Object);
            bool res = arg0 != arg1;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0, arg1);
            inv.Invoke(null);
        }

        [Preserve]
        public static void Mivador_TiledMapEdit_HealthPercentModifier_op_Implicit()
        {
            UnityEngine.Object arg0 = default(UnityEngine.Object);
            bool res = (bool)arg0;
            var inv = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            inv.Invoke(null, arg0);
            inv.Invoke(null);
        }
    }
}
