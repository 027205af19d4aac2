/*
 * Each stub below is a static method marked with Preserve, so Unity's code stripping keeps it. Its
 * body names UnityEngine.Object's equality, inequality or bool-conversion operator, along with the
 * StaticFunctionInvoker instantiation whose type arguments match that operator. Every stub follows
 * one pattern: declare null UnityEngine.Object operands, apply the operator directly, build an
 * invoker, then call Invoke once with operands and once with only a target. The stubs share no
 * state and need no call order. The names carry a label per game type, but every operand is typed
 * as UnityEngine.Object, so all stubs resolve to the same three base operators.
 */
using System;
using Unity.VisualScripting;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Equality stub labelled for GameLevelInformationScriptableObject. With both operands
        /// null, Unity's == returns true, so r is true here.
        /// </summary>
        [Preserve]
        public static void Mivador_GameLevelInformationScriptableObject_op_Equality()
        {
            // The operands are typed as UnityEngine.Object, not the labelled type. C# operators
            // bind statically to the declared type, so this typing selects UnityEngine.Object's ==
            // overload, and retyping the locals would change which operator the stub names.
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            // The type arguments follow the operator signature: the two UnityEngine.Object
            // parameters first, then the bool result last. The constructor receives null where the
            // wrapped member would go.
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Invoke takes the target first, and that target is null because the operator is
            // static and has no instance.
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// Inequality counterpart to the stub above. With two null operands, Unity's != returns
        /// false, the negation of the == result.
        /// </summary>
        [Preserve]
        public static void Mivador_GameLevelInformationScriptableObject_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            // Unity's != negates its ==, so a destroyed object compared with null gives false here
            // even though its C# reference is not null.
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// Bool-conversion stub. Unity's conversion returns false for a null or destroyed object,
        /// so r is false here.
        /// </summary>
        [Preserve]
        public static void Mivador_AnimationEventPlaySound_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            // The explicit cast is satisfied by UnityEngine.Object's implicit conversion to bool.
            // Writing if (a0) would call the same operator.
            bool r = (bool)a0;
            // There are only two type arguments, UnityEngine.Object then bool, because the
            // conversion takes one operand where the comparison operators take two.
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // One operand follows the null target here, matching the conversion's single
            // parameter.
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// AnimationEventPlaySound equality stub, identical in body to the
        /// GameLevelInformationScriptableObject one; only the name differs.
        /// </summary>
        [Preserve]
        public static void Mivador_AnimationEventPlaySound_op_Equality()
        {
            // Null operands need no scene object or asset to exist when the stub body runs.
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// AnimationEventPlaySound inequality stub. != over (null, null) gives false, since Unity
        /// treats two nulls as equal.
        /// </summary>
        [Preserve]
        public static void Mivador_AnimationEventPlaySound_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// AudioMgr conversion stub. Its body matches every other _op_Implicit stub, so it names
        /// the same StaticFunctionInvoker&lt;UnityEngine.Object, bool&gt; instantiation again.
        /// </summary>
        [Preserve]
        public static void Mivador_AudioMgr_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// AudioMgr equality stub. Passing a null target followed by both operands matches how a
        /// static two-parameter member is invoked.
        /// </summary>
        [Preserve]
        public static void Mivador_AudioMgr_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// AudioMgr inequality stub. If a0 were a live object and a1 null, != would return true.
        /// </summary>
        [Preserve]
        public static void Mivador_AudioMgr_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// CriUpdateAtomDistance conversion stub. A live, not destroyed object converts to true;
        /// null converts to false, as here.
        /// </summary>
        [Preserve]
        public static void Mivador_CriUpdateAtomDistance_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// CriUpdateAtomDistance equality stub. Two references to the same live object give true,
        /// and two distinct live objects give false.
        /// </summary>
        [Preserve]
        public static void Mivador_CriUpdateAtomDistance_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// CriUpdateAtomDistance inequality stub. To name a type-specific operator instead, the
        /// locals would need that type as their declared type.
        /// </summary>
        [Preserve]
        public static void Mivador_CriUpdateAtomDistance_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// OnEnableSetLowPass conversion stub. Unity's conversion tests for null itself, so the
        /// cast on a null local returns false rather than throwing.
        /// </summary>
        [Preserve]
        public static void Mivador_OnEnableSetLowPass_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// OnEnableSetLowPass equality stub. Unity's == accepts null on either side, so null locals
        /// are valid input.
        /// </summary>
        [Preserve]
        public static void Mivador_OnEnableSetLowPass_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// OnEnableSetLowPass inequality stub. It shares its invoker type with the equality stub,
        /// since both operators take two UnityEngine.Object operands and return bool.
        /// </summary>
        [Preserve]
        public static void Mivador_OnEnableSetLowPass_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// OverlookCameraListenerController conversion stub. The cast uses Unity's overload rather
        /// than a plain reference check, so a destroyed object converts to false while its
        /// reference is still non-null.
        /// </summary>
        [Preserve]
        public static void Mivador_OverlookCameraListenerController_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// OverlookCameraListenerController equality stub. Unlike object.ReferenceEquals, which
        /// would give false for a destroyed object against null, this operator gives true.
        /// </summary>
        [Preserve]
        public static void Mivador_OverlookCameraListenerController_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// OverlookCameraListenerController inequality stub, the same two-operand shape with the
        /// result negated.
        /// </summary>
        [Preserve]
        public static void Mivador_OverlookCameraListenerController_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// SimplePlaySound conversion stub, in the same one-operand pattern as the other conversion
        /// stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_SimplePlaySound_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// SimplePlaySound equality stub. Operand order does not matter to the result: swapping a0
        /// and a1 gives the same value.
        /// </summary>
        [Preserve]
        public static void Mivador_SimplePlaySound_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// SimplePlaySound inequality stub. For any operands, this result is the opposite of the
        /// paired equality stub's result.
        /// </summary>
        [Preserve]
        public static void Mivador_SimplePlaySound_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_ButtonPlaySound conversion stub. Its invoker generic arguments list the single
        /// parameter type before the bool result, as the other conversion stubs do.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_ButtonPlaySound_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_ButtonPlaySound equality stub. Any UnityEngine.Object subclass instance could be
        /// assigned to these locals without changing which operator is named.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_ButtonPlaySound_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_ButtonPlaySound inequality stub, following the same declare, apply, construct, invoke
        /// order as the others.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_ButtonPlaySound_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_PlaySoundOnMsg conversion stub. With a0 null, the traced result is false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_PlaySoundOnMsg_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_PlaySoundOnMsg equality stub. With a0 and a1 both null, the traced result is true.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_PlaySoundOnMsg_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_PlaySoundOnMsg inequality stub. With a0 and a1 both null, the traced result is false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_PlaySoundOnMsg_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_SliderPlaySound conversion stub, the same body under another label.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_SliderPlaySound_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_SliderPlaySound equality stub. Adding a stub for another label means copying this
        /// body and changing only the method name, since the types stay UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_SliderPlaySound_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_SliderPlaySound inequality stub. Its invoker constructor likewise receives null, with
        /// nothing for it to wrap.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_SliderPlaySound_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_TogglePlaySound conversion stub. A destroyed toggle component would convert to false
        /// even though its reference is still non-null.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TogglePlaySound_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_TogglePlaySound equality stub, the same two-operand pattern as the other equality
        /// stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TogglePlaySound_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_TogglePlaySound inequality stub, whose body matches every other _op_Inequality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_TogglePlaySound_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UnitPlaySound conversion stub. Both the direct cast and the invoker refer to the same
        /// conversion operator on UnityEngine.Object.
        /// </summary>
        [Preserve]
        public static void Mivador_UnitPlaySound_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UnitPlaySound equality stub. The direct comparison and the invoker instantiation
        /// describe the same operator signature, so they stay paired if either is edited.
        /// </summary>
        [Preserve]
        public static void Mivador_UnitPlaySound_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UnitPlaySound inequality stub, mirroring its equality stub with the result negated.
        /// </summary>
        [Preserve]
        public static void Mivador_UnitPlaySound_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// OnEnableAddButtonBubble conversion stub. For a null operand, the traced result is false.
        /// </summary>
        [Preserve]
        public static void Mivador_OnEnableAddButtonBubble_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// OnEnableAddButtonBubble equality stub. One null operand against a live object gives
        /// false.
        /// </summary>
        [Preserve]
        public static void Mivador_OnEnableAddButtonBubble_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// OnEnableAddButtonBubble inequality stub. One null operand against a live object gives
        /// true.
        /// </summary>
        [Preserve]
        public static void Mivador_OnEnableAddButtonBubble_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// MenuLevelList conversion stub, the same one-operand body as the other conversion stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_MenuLevelList_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// MenuLevelList equality stub. Its bool result type is the last invoker type argument,
        /// after both parameter types.
        /// </summary>
        [Preserve]
        public static void Mivador_MenuLevelList_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// MenuLevelList inequality stub, with the same null-target invocation as the equality
        /// stub.
        /// </summary>
        [Preserve]
        public static void Mivador_MenuLevelList_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_LevelCompleteStatusUpdater conversion stub. A null operand converts to false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_LevelCompleteStatusUpdater_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_LevelCompleteStatusUpdater equality stub. Two null operands compare as equal.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_LevelCompleteStatusUpdater_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_LevelCompleteStatusUpdater inequality stub. Two null operands do not compare as
        /// unequal.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_LevelCompleteStatusUpdater_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// CrossSceneEnvironmentVariables conversion stub. The cast applies to an object that
        /// exists on the C# side but may already have been destroyed on the engine side, in which
        /// case it returns false.
        /// </summary>
        [Preserve]
        public static void Mivador_CrossSceneEnvironmentVariables_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// CrossSceneEnvironmentVariables equality stub, using the same base UnityEngine.Object
        /// comparison as every other equality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_CrossSceneEnvironmentVariables_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// CrossSceneEnvironmentVariables inequality stub, again with the bool result last in its
        /// invoker.
        /// </summary>
        [Preserve]
        public static void Mivador_CrossSceneEnvironmentVariables_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// GamePauseMgr conversion stub. The r local captures the cast's result, which is false
        /// when a0 is null.
        /// </summary>
        [Preserve]
        public static void Mivador_GamePauseMgr_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// GamePauseMgr equality stub. Preserve keeps this method when managed code stripping runs,
        /// along with the operator and invoker references in its body.
        /// </summary>
        [Preserve]
        public static void Mivador_GamePauseMgr_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// GamePauseMgr inequality stub, the two-operand invoker shape with the != result.
        /// </summary>
        [Preserve]
        public static void Mivador_GamePauseMgr_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_CADPA conversion stub, repeating the one-operand pattern.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_CADPA_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_CADPA equality stub. (null, null) traces to true.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_CADPA_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_CADPA inequality stub. (null, null) traces to false.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_CADPA_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_CADPA_Visible conversion stub. Its label differs from UI_CADPA, but the operator it
        /// names is the same.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_CADPA_Visible_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_CADPA_Visible equality stub. It names the same == overload and invoker type as the
        /// UI_CADPA equality stub.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_CADPA_Visible_op_Equality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 == a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_CADPA_Visible inequality stub, with the same null operands and null target as the
        /// other inequality stubs.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_CADPA_Visible_op_Inequality()
        {
            UnityEngine.Object a0 = null;
            UnityEngine.Object a1 = null;
            bool r = a0 != a1;
            var i = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            i.Invoke(null, a0, a1);
            i.Invoke(null);
        }

        /// <summary>
        /// UI_GameCameraLockItem conversion stub. As in every conversion stub, a null operand gives
        /// false, and the invoker is built with one parameter type and a bool result.
        /// </summary>
        [Preserve]
        public static void Mivador_UI_GameCameraLockItem_op_Implicit()
        {
            UnityEngine.Object a0 = null;
            bool r = (bool)a0;
            var i = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            i.Invoke(null, a0);
            i.Invoke(null);
        }
    }
}
