/*
 * Holds parameterless static methods, each marked Preserve, that only mention UnityEngine.Object's
 * equality, inequality and bool-conversion operators and build StaticFunctionInvoker instances
 * whose generic arguments match those operators. Preserve keeps each method through code
 * stripping, so the operators and generic instantiations they name stay in builds compiled ahead
 * of time. Every method works on local null references and throws its results away with discards,
 * so nothing it computes reaches a caller. The region headings name other types, but every local
 * is typed UnityEngine.Object, so the operators reached are the ones that class declares. The
 * methods share no fields and need no call order.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        #region UI.PanelBackground
        /// <summary>
        /// Keeps UnityEngine.Object's != operator under the PanelBackground heading. With both
        /// operands null, the overload finds them equal, so the discarded result is false.
        /// </summary>
        [Preserve]
        public static void UI_PanelBackground_op_Inequality()
        {
            // Both locals start null and are never dereferenced, so null operands are enough to
            // name the operator.
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            // The discard turns the comparison into a statement without keeping its value.
            _ = aot1 != aot2;

            // Target-typed new passes the default value of the constructor's parameter. The three
            // generic arguments mirror the operator's shape: two Object operands and a bool
            // result.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            // A null first argument followed by both operands references the Invoke overload that
            // takes the two typed arguments.
            aot3.Invoke(null, aot1, aot2);
            // The one-argument call references a second Invoke overload, so both call shapes are
            // present in the build.
            aot3.Invoke(null);
        }
        #endregion

        #region UI.PopupNoticeItem
        /// <summary>
        /// Conversion stub for the PopupNoticeItem heading. Casting a null Object to bool yields
        /// false under UnityEngine.Object's conversion, and the value is discarded.
        /// </summary>
        [Preserve]
        public static void UI_PopupNoticeItem_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            // The cast syntax selects the implicit bool operator declared on UnityEngine.Object,
            // because the local's static type is Object.
            _ = (bool)aot1;

            // Two generic arguments match the conversion: one Object input and a bool result.
            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            // The shorter call covers the invoker's other overload, matching the pattern used in
            // the comparison stubs.
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub. For null == null, UnityEngine.Object's overload returns true, and the
        /// value is dropped.
        /// </summary>
        [Preserve]
        public static void UI_PopupNoticeItem_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            // This uses the same three-argument invoker instantiation as the inequality stubs,
            // because == and != share one signature.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for PopupNoticeItem, built in the same steps as the PanelBackground one.
        /// </summary>
        [Preserve]
        public static void UI_PopupNoticeItem_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region UI.PopupNoticeMgr
        /// <summary>
        /// Bool-conversion stub for the PopupNoticeMgr heading. The static type Object decides
        /// which operator is named, not the heading.
        /// </summary>
        [Preserve]
        public static void UI_PopupNoticeMgr_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }
        /// <summary>
        /// Equality stub for PopupNoticeMgr. Two null operands trace to true, which is discarded.
        /// </summary>
        [Preserve]
        public static void UI_PopupNoticeMgr_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            // The invoker is built with the default constructor argument and only exists so its
            // generic type and Invoke overloads are referenced.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for PopupNoticeMgr. Null != null traces to false.
        /// </summary>
        [Preserve]
        public static void UI_PopupNoticeMgr_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region CheckListController
        /// <summary>
        /// Conversion stub for the CheckListController heading, following the same cast, invoker
        /// and two-call sequence.
        /// </summary>
        [Preserve]
        public static void CheckListController_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            // Passes the single operand after the null first argument, matching the two generic
            // inputs.
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CheckListController. Nothing is stored or returned.
        /// </summary>
        [Preserve]
        public static void CheckListController_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CheckListController. Editing the local types would change which
        /// operator is referenced.
        /// </summary>
        [Preserve]
        public static void CheckListController_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region CheckListAssets_Possess
        /// <summary>
        /// Conversion stub for the CheckListAssets_Possess heading. A null local converts to false.
        /// </summary>
        [Preserve]
        public static void CheckListAssets_Possess_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CheckListAssets_Possess, built on the same Object-typed null pair.
        /// </summary>
        [Preserve]
        public static void CheckListAssets_Possess_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CheckListAssets_Possess.
        /// </summary>
        [Preserve]
        public static void CheckListAssets_Possess_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region CheckListPossessController
        /// <summary>
        /// Conversion stub for the CheckListPossessController heading.
        /// </summary>
        [Preserve]
        public static void CheckListPossessController_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CheckListPossessController. The invoker's three generic arguments must
        /// stay in operand, operand, result order.
        /// </summary>
        [Preserve]
        public static void CheckListPossessController_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CheckListPossessController.
        /// </summary>
        [Preserve]
        public static void CheckListPossessController_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region CheckListTutorial
        /// <summary>
        /// Conversion stub for the CheckListTutorial heading. The discard drops the false that the
        /// null local produces.
        /// </summary>
        [Preserve]
        public static void CheckListTutorial_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CheckListTutorial.
        /// </summary>
        [Preserve]
        public static void CheckListTutorial_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CheckListTutorial.
        /// </summary>
        [Preserve]
        public static void CheckListTutorial_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region CheckListTutorialController
        /// <summary>
        /// Conversion stub for the CheckListTutorialController heading.
        /// </summary>
        [Preserve]
        public static void CheckListTutorialController_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CheckListTutorialController. Both locals are null, so the comparison
        /// traces to true.
        /// </summary>
        [Preserve]
        public static void CheckListTutorialController_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CheckListTutorialController.
        /// </summary>
        [Preserve]
        public static void CheckListTutorialController_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region CheckListUnit
        /// <summary>
        /// Conversion stub for the CheckListUnit heading.
        /// </summary>
        [Preserve]
        public static void CheckListUnit_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for CheckListUnit.
        /// </summary>
        [Preserve]
        public static void CheckListUnit_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for CheckListUnit.
        /// </summary>
        [Preserve]
        public static void CheckListUnit_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region EquipmentInventoryMgr
        /// <summary>
        /// Conversion stub for the EquipmentInventoryMgr heading. The Object-typed local routes the
        /// cast to UnityEngine.Object's operator.
        /// </summary>
        [Preserve]
        public static void EquipmentInventoryMgr_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }
        /// <summary>
        /// Equality stub for EquipmentInventoryMgr.
        /// </summary>
        [Preserve]
        public static void EquipmentInventoryMgr_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        /// <summary>
        /// Inequality stub for EquipmentInventoryMgr.
        /// </summary>
        [Preserve]
        public static void EquipmentInventoryMgr_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region TestEquipmentBase
        /// <summary>
        /// Conversion stub for the TestEquipmentBase heading.
        /// </summary>
        [Preserve]
        public static void TestEquipmentBase_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for TestEquipmentBase.
        /// </summary>
        [Preserve]
        public static void TestEquipmentBase_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for TestEquipmentBase.
        /// </summary>
        [Preserve]
        public static void TestEquipmentBase_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region TestHeroSaveDataSerialization
        /// <summary>
        /// Conversion stub for the TestHeroSaveDataSerialization heading. As in every stub, the
        /// result is discarded, so this code has no observable output.
        /// </summary>
        [Preserve]
        public static void TestHeroSaveDataSerialization_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for TestHeroSaveDataSerialization.
        /// </summary>
        [Preserve]
        public static void TestHeroSaveDataSerialization_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for TestHeroSaveDataSerialization.
        /// </summary>
        [Preserve]
        public static void TestHeroSaveDataSerialization_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region InventoryItem_Base_Behaviour
        /// <summary>
        /// Conversion stub for the InventoryItem_Base_Behaviour heading.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Base_Behaviour_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for InventoryItem_Base_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Base_Behaviour_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for InventoryItem_Base_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Base_Behaviour_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region InventoryItem_Disable_Behaviour
        /// <summary>
        /// Conversion stub for the InventoryItem_Disable_Behaviour heading.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Disable_Behaviour_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for InventoryItem_Disable_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Disable_Behaviour_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for InventoryItem_Disable_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Disable_Behaviour_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region InventoryItem_Highlighted_Behaviour
        /// <summary>
        /// Conversion stub for the InventoryItem_Highlighted_Behaviour heading.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Highlighted_Behaviour_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for InventoryItem_Highlighted_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Highlighted_Behaviour_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for InventoryItem_Highlighted_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Highlighted_Behaviour_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region InventoryItem_Normal_Behaviour
        /// <summary>
        /// Conversion stub for the InventoryItem_Normal_Behaviour heading.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Normal_Behaviour_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for InventoryItem_Normal_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Normal_Behaviour_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for InventoryItem_Normal_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Normal_Behaviour_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region InventoryItem_Pressed_Behaviour
        /// <summary>
        /// Conversion stub for the InventoryItem_Pressed_Behaviour heading.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Pressed_Behaviour_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for InventoryItem_Pressed_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Pressed_Behaviour_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for InventoryItem_Pressed_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Pressed_Behaviour_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region InventoryItem_Selected_Behaviour
        /// <summary>
        /// Conversion stub for the InventoryItem_Selected_Behaviour heading.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Selected_Behaviour_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for InventoryItem_Selected_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Selected_Behaviour_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for InventoryItem_Selected_Behaviour.
        /// </summary>
        [Preserve]
        public static void InventoryItem_Selected_Behaviour_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region UI.EquipmentInfo.AttributeUnit
        /// <summary>
        /// Conversion stub for the UI.EquipmentInfo.AttributeUnit heading. The dots in the heading
        /// become underscores in the method name.
        /// </summary>
        [Preserve]
        public static void UI_EquipmentInfo_AttributeUnit_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI.EquipmentInfo.AttributeUnit.
        /// </summary>
        [Preserve]
        public static void UI_EquipmentInfo_AttributeUnit_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI.EquipmentInfo.AttributeUnit.
        /// </summary>
        [Preserve]
        public static void UI_EquipmentInfo_AttributeUnit_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion

        #region UI.PreviewCameraControl
        /// <summary>
        /// Conversion stub for the UI.PreviewCameraControl heading, the last group. It follows the
        /// same null cast, invoker and two-call order.
        /// </summary>
        [Preserve]
        public static void UI_PreviewCameraControl_op_Implicit()
        {
            UnityEngine.Object aot1 = null;
            _ = (bool)aot1;

            StaticFunctionInvoker<UnityEngine.Object, bool> aot2 = new(default);
            // A null first argument plus the null operand references the typed Invoke overload.
            aot2.Invoke(null, aot1);
            aot2.Invoke(null);
        }

        /// <summary>
        /// Equality stub for UI.PreviewCameraControl. Null == null traces to true, which is
        /// discarded.
        /// </summary>
        [Preserve]
        public static void UI_PreviewCameraControl_op_Equality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 == aot2;

            // The invoker's generic shape matches the == operator: two Object inputs and a bool
            // output.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for UI.PreviewCameraControl, closing the file with the same steps as the
        /// PanelBackground stub.
        /// </summary>
        [Preserve]
        public static void UI_PreviewCameraControl_op_Inequality()
        {
            UnityEngine.Object aot1 = null;
            UnityEngine.Object aot2 = null;
            _ = aot1 != aot2;

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> aot3 = new(default);
            // Calling with both operands references the typed overload; the following one-argument
            // call covers the remaining overload.
            aot3.Invoke(null, aot1, aot2);
            aot3.Invoke(null);
        }
        #endregion
    }
}
