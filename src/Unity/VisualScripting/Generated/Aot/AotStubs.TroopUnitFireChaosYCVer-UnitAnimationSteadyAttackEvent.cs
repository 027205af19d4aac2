/*
 * Holds preserved stub methods whose bodies only refer to UnityEngine.Object operators and to
 * StaticFunctionInvoker instantiations, so that ahead-of-time builds such as IL2CPP keep native
 * code that Visual Scripting graphs reach through reflection and invokers. No stub computes
 * anything that is used: each result is discarded, and every argument is a local default, so any
 * Object value passed in is null. The stubs share no state and need no call order. Each name
 * prefix marks the stubs for one type, and a suffix names the operator being kept.
 */
using UnityEngine;
using UnityEngine.Scripting;
using System;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Keeps UnityEngine.Object's implicit bool conversion for the TroopUnitFireChaosYCVer
        /// prefix. The Preserve attribute stops managed code stripping from removing this method
        /// even though nothing calls it, which in turn keeps everything it references.
        /// </summary>
        [Preserve]
        public static void TroopUnitFireChaosYCVer_op_Implicit()
        {
            // The local has the declared type UnityEngine.Object, not a type named by the prefix,
            // so the operator referenced below is the one UnityEngine.Object defines, whatever the
            // prefix says.
            UnityEngine.Object arg0 = default;

            // The cast is written out and discarded with the underscore so that the conversion
            // operator is referenced in code without storing a value. Traced at run time, a
            // default Object is null and the conversion would give false.
            _ = (bool)arg0;


            // Building this generic type with Object and bool as arguments is what makes that
            // instantiation exist for ahead-of-time code. The constructor gets a default argument
            // because only the type, not a working invoker, is needed here.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            // Passes a default target, which fits a static member, plus the single typed argument.
            // This references the strongly typed Invoke overload for one argument.
            invoker0.Invoke(default, arg0);
            // A second call with only the target references a different Invoke overload on the
            // same instantiation, so both entry points stay available to graphs after stripping.
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Same pattern for the equality operator on the TroopUnitFireChaosYCVer prefix, with two
        /// Object arguments instead of one.
        /// </summary>
        [Preserve]
        public static void TroopUnitFireChaosYCVer_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            // UnityEngine.Object overloads ==, so this line references that overload rather than
            // plain reference equality. With both sides null the comparison would give true.
            _ = arg0 == arg1;


            // Three type arguments, two inputs and the bool result, match the binary operator's
            // signature. A change to the operator's parameter types would need a matching change
            // here.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            // The typed two-argument overload is referenced here. The argument order matches the
            // operator's operand order.
            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for TroopUnitFireChaosYCVer. It mirrors the equality stub so that graphs
        /// using != also find code, since the two operators are separate methods.
        /// </summary>
        [Preserve]
        public static void TroopUnitFireChaosYCVer_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            // With two null operands this would evaluate to false, the negation of the equality
            // case above.
            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// The HotKeyResetTutorial stubs repeat the conversion, equality and inequality pattern.
        /// Only the method name differs, and the body is identical to the first group.
        /// </summary>
        [Preserve]
        public static void HotKeyResetTutorial_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            // References the same UnityEngine.Object bool conversion as the first group. The name
            // prefix gives each stub its own method, and the referenced code is shared.
            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for HotKeyResetTutorial, keeping the two-argument invoker instantiation.
        /// </summary>
        [Preserve]
        public static void HotKeyResetTutorial_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for HotKeyResetTutorial.
        /// </summary>
        [Preserve]
        public static void HotKeyResetTutorial_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// ShowTutorialOnActive stubs begin here, following the same three-operator layout.
        /// </summary>
        [Preserve]
        public static void ShowTutorialOnActive_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for ShowTutorialOnActive.
        /// </summary>
        [Preserve]
        public static void ShowTutorialOnActive_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for ShowTutorialOnActive.
        /// </summary>
        [Preserve]
        public static void ShowTutorialOnActive_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// CameraSetConstantSize group. As in every group, the locals are typed as
        /// UnityEngine.Object, so the operators kept are that class's own.
        /// </summary>
        [Preserve]
        public static void CameraSetConstantSize_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for CameraSetConstantSize.
        /// </summary>
        [Preserve]
        public static void CameraSetConstantSize_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for CameraSetConstantSize.
        /// </summary>
        [Preserve]
        public static void CameraSetConstantSize_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_InverseMask group, bool conversion first.
        /// </summary>
        [Preserve]
        public static void UI_InverseMask_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            // The target argument stays default because the invoked operator is static and takes
            // no instance.
            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_InverseMask.
        /// </summary>
        [Preserve]
        public static void UI_InverseMask_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_InverseMask.
        /// </summary>
        [Preserve]
        public static void UI_InverseMask_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_TextSync group. Like the others, it reaches only UnityEngine.Object's operators.
        /// </summary>
        [Preserve]
        public static void UI_TextSync_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_TextSync.
        /// </summary>
        [Preserve]
        public static void UI_TextSync_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_TextSync.
        /// </summary>
        [Preserve]
        public static void UI_TextSync_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// MenuLevelSelectProfile group, conversion stub.
        /// </summary>
        [Preserve]
        public static void MenuLevelSelectProfile_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for MenuLevelSelectProfile.
        /// </summary>
        [Preserve]
        public static void MenuLevelSelectProfile_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for MenuLevelSelectProfile.
        /// </summary>
        [Preserve]
        public static void MenuLevelSelectProfile_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// MenuLevelSelect_CampaignProfile group. The underscore in the prefix is part of the stub
        /// name only and has no effect on the body.
        /// </summary>
        [Preserve]
        public static void MenuLevelSelect_CampaignProfile_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for MenuLevelSelect_CampaignProfile.
        /// </summary>
        [Preserve]
        public static void MenuLevelSelect_CampaignProfile_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for MenuLevelSelect_CampaignProfile.
        /// </summary>
        [Preserve]
        public static void MenuLevelSelect_CampaignProfile_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_CanvasAutoMatch group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_CanvasAutoMatch_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_CanvasAutoMatch.
        /// </summary>
        [Preserve]
        public static void UI_CanvasAutoMatch_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_CanvasAutoMatch.
        /// </summary>
        [Preserve]
        public static void UI_CanvasAutoMatch_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_LoadingProgressBarController group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_LoadingProgressBarController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_LoadingProgressBarController.
        /// </summary>
        [Preserve]
        public static void UI_LoadingProgressBarController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_LoadingProgressBarController.
        /// </summary>
        [Preserve]
        public static void UI_LoadingProgressBarController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_MainMenuController group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_MainMenuController.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_MainMenuController.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_MainMenuLoadLevelList group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuLoadLevelList_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_MainMenuLoadLevelList.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuLoadLevelList_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_MainMenuLoadLevelList.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuLoadLevelList_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_MainMenuTreeRoot group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuTreeRoot_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_MainMenuTreeRoot.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuTreeRoot_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_MainMenuTreeRoot.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuTreeRoot_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_MainMenuTreeView group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuTreeView_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_MainMenuTreeView.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuTreeView_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_MainMenuTreeView.
        /// </summary>
        [Preserve]
        public static void UI_MainMenuTreeView_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_PossessMouseSensitivity group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_PossessMouseSensitivity_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_PossessMouseSensitivity.
        /// </summary>
        [Preserve]
        public static void UI_PossessMouseSensitivity_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_PossessMouseSensitivity.
        /// </summary>
        [Preserve]
        public static void UI_PossessMouseSensitivity_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_SceneSwitcher group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_SceneSwitcher_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_SceneSwitcher.
        /// </summary>
        [Preserve]
        public static void UI_SceneSwitcher_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_SceneSwitcher.
        /// </summary>
        [Preserve]
        public static void UI_SceneSwitcher_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UI_VolumeChangeController group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UI_VolumeChangeController_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UI_VolumeChangeController.
        /// </summary>
        [Preserve]
        public static void UI_VolumeChangeController_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UI_VolumeChangeController.
        /// </summary>
        [Preserve]
        public static void UI_VolumeChangeController_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// ScrollValueTester group, conversion stub.
        /// </summary>
        [Preserve]
        public static void ScrollValueTester_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for ScrollValueTester.
        /// </summary>
        [Preserve]
        public static void ScrollValueTester_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for ScrollValueTester.
        /// </summary>
        [Preserve]
        public static void ScrollValueTester_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UnitAnimationSlash group, conversion stub.
        /// </summary>
        [Preserve]
        public static void UnitAnimationSlash_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Equality stub for UnitAnimationSlash.
        /// </summary>
        [Preserve]
        public static void UnitAnimationSlash_op_Equality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 == arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// Inequality stub for UnitAnimationSlash.
        /// </summary>
        [Preserve]
        public static void UnitAnimationSlash_op_Inequality()
        {
            UnityEngine.Object arg0 = default;
            UnityEngine.Object arg1 = default;

            _ = arg0 != arg1;


            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0, arg1);
            invoker0.Invoke(default);
        }

        /// <summary>
        /// UnitAnimationSteadyAttackEvent stub for the implicit bool conversion, with the same
        /// discarded cast and the same invoker instantiation as the first stub.
        /// </summary>
        [Preserve]
        public static void UnitAnimationSteadyAttackEvent_op_Implicit()
        {
            UnityEngine.Object arg0 = default;

            _ = (bool)arg0;


            // The instantiation with Object and bool as type arguments repeats across stubs.
            // Repeating it is harmless, because each method only needs to reference the type for
            // it to be kept.
            var invoker0 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default);

            invoker0.Invoke(default, arg0);
            // The last statement references the target-only Invoke overload, matching every other
            // conversion stub.
            invoker0.Invoke(default);
        }
    }
}
