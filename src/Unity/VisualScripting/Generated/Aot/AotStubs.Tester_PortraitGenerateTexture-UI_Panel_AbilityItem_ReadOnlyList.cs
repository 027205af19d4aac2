/*
 * Declares static methods that reference UnityEngine.Object's implicit bool conversion, its == and
 * its != operators, each paired with a Unity Visual Scripting StaticFunctionInvoker built for the
 * matching type arguments. Each body discards every value it computes, so the methods have no
 * result and no effect on shared state. What they provide is concrete references to those
 * operators and generic instantiations, so builds compiled ahead of time include code for them.
 * The methods share no state and do not call one another. Nothing in the shown code calls them,
 * and [Preserve] stops Unity's code stripping from removing them.
 */
using System;
using System.Reflection;
using Unity.VisualScripting;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        /// <summary>
        /// Both locals start as null. Under UnityEngine.Object's ==, which treats a null reference
        /// and a destroyed object alike, the discarded comparison would give true. The invoker's
        /// type arguments &lt;Object, Object, bool&gt; follow the operator's shape: two operands
        /// and a bool result. The invoker is built from default(MethodInfo), which is null, so the
        /// stub has no real method to call. It only names the constructed generic type and its
        /// Invoke calls.
        /// </summary>
        [Preserve] public static void Mivador_UI_Tester_PortraitGenerateTexture_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// With both operands null, this != would give false, the opposite of the equality stub
        /// above. The invoker keeps the same three type arguments because != also takes two
        /// UnityEngine.Object operands and returns bool, so its generic instantiation matches ==.
        /// </summary>
        [Preserve] public static void Mivador_UI_Tester_PortraitGenerateTexture_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// The cast to bool runs UnityEngine.Object's implicit operator rather than a plain
        /// reference check. That operator is false for null or destroyed objects, so the default
        /// local here would give false. The invoker has only two type arguments, one operand and
        /// the bool result, which makes its instantiation different from the comparison stubs.
        /// </summary>
        [Preserve] public static void Mivador_UI_UICustomToggle_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        /// <summary>
        /// The operands are typed as UnityEngine.Object, not as the type in the method's name, so
        /// the operator referenced is the one UnityEngine.Object declares. The name only labels the
        /// stub, and this body matches the equality stub for the previous name exactly.
        /// </summary>
        [Preserve] public static void Mivador_UI_UICustomToggle_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Each stub makes two Invoke calls. The first passes null as the target, since these
        /// operators are static, followed by the operand values. The second passes only the target,
        /// so the form of Invoke that takes no further arguments is referenced too.
        /// </summary>
        [Preserve] public static void Mivador_UI_UICustomToggle_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// From here the stubs come in a fixed triple for each name: implicit conversion, then
        /// equality, then inequality. Only the two names at the very start and end of the class
        /// break that pattern.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_CampaignController_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        /// <summary>
        /// This body is character for character the same as the other equality stubs. Each
        /// operator-and-invoker shape is therefore referenced many times over, and removing one
        /// such stub leaves its instantiation covered by the rest.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_CampaignController_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_CampaignController_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_CampaignMapPanelMgr_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        /// <summary>
        /// The value Invoke returns is dropped, and the method itself returns void. Whether an
        /// operator gives true or false therefore never leaves the stub.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_CampaignMapPanelMgr_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_CampaignMapPanelMgr_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Method names must stay unique across every declaration of this partial class, because
        /// all parts merge into one type. A second parameterless method with the same name would
        /// fail to compile, which is why each name carries both the target label and the operator
        /// suffix.
        /// </summary>
        [Preserve] public static void Mivador_UI_PanelBaseView_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_PanelBaseView_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_PanelBaseView_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// [Preserve] comes from UnityEngine.Scripting and tells Unity's managed code stripping to
        /// keep the member. Without it, stripping could drop the method because nothing calls it,
        /// and the references it holds would go with it.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_CampaignView_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_CampaignView_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_CampaignView_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// UnityEngine.Object is spelled out in full because the file imports System but not
        /// UnityEngine. A bare Object would bind to System.Object, whose == is a plain reference
        /// comparison and which has no implicit bool operator.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_InventoryController_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_InventoryController_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_InventoryController_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// The MethodInfo type used in the invoker constructor comes from the System.Reflection
        /// import. That import is the only reason it appears among the usings.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_InventoryView_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_InventoryView_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_InventoryView_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// The discard assignment turns each operator use into a statement without adding a
        /// variable. The operator is still referenced, which an unused local alone would not
        /// guarantee.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_OnMsgTogglePanel_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_OnMsgTogglePanel_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_OnMsgTogglePanel_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Because the cast calls Unity's operator, a reference that is not null but points at a
        /// destroyed object would also convert to false here. An is-null check would not behave
        /// that way.
        /// </summary>
        [Preserve] public static void Mivador_UI_TutorialGroup_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialGroup_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialGroup_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Every stub declares its locals with default and never assigns them again. The operators
        /// therefore only ever see null in this code, and no stub depends on the scene.
        /// </summary>
        [Preserve] public static void Mivador_UI_TutorialManager_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialManager_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialManager_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialUnit_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialUnit_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_TutorialUnit_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Underscores in the label stand in for the dots and separators of the target name as it
        /// stands. Unity does not read or resolve the label; the operator calls go only to
        /// UnityEngine.Object.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_Hero_RandomName_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Hero_RandomName_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Hero_RandomName_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_Candidate_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_Candidate_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_Candidate_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Only three body shapes occur across all these stubs: the bool conversion, == and !=. Any
        /// new entry must copy one of them exactly, including the invoker's type arguments, to
        /// reference the same instantiation.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_Panel_TavernV2_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_TavernV2_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_TavernV2_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Scene_Debug_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Scene_Debug_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Scene_Debug_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Scene_HeroConfigure_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Scene_HeroConfigure_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Scene_HeroConfigure_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// Invoke takes null as the target in every call, matching a static invoker. The only
        /// non-null values anywhere in the file are the constructed invoker objects.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityController_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityController_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityController_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityItem_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityItem_op_Equality() { UnityEngine.Object left = default, right = default; _ = left == right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityItem_op_Inequality() { UnityEngine.Object left = default, right = default; _ = left != right; var invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, left, right); invoker.Invoke(null); }
        /// <summary>
        /// For this last name only the bool-conversion stub appears before the class closes. Its
        /// comparison shapes are still referenced by the identical equality and inequality bodies
        /// above, since every stub works on UnityEngine.Object.
        /// </summary>
        [Preserve] public static void Mivador_UI_UI_Panel_AbilityItem_ReadOnlyList_op_Implicit() { UnityEngine.Object value = default; _ = (bool)value; var invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(MethodInfo)); invoker.Invoke(null, value); invoker.Invoke(null); }
    }
}
