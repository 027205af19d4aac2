/*
 * Declares nineteen regions of the partial AotStubs class, one per Mivador type, and each region
 * holds three static methods for the UnityEngine.Object implicit bool conversion, the equality
 * operator and the inequality operator. Each method sets its locals to null and applies the
 * operator once, discarding the result. It then constructs a StaticFunctionInvoker whose type
 * arguments mirror that operator's parameters and bool result, and calls Invoke on it twice. No
 * method returns a value, shares state or depends on another, so they can run in any order.
 * Nothing in this file calls them; their bodies are references that the Preserve attribute keeps
 * in an ahead-of-time build.
 */
using System;
using UnityEngine;
using UnityEngine.Scripting;
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
    public partial class AotStubs
    {
        #region Mivador_MarketGoodsItemBase

        /// <summary>
        /// Preserve keeps this method, and what its body references, from being removed by managed
        /// code stripping. Nothing in the body names Mivador.MarketGoodsItemBase, because the
        /// operator and the invoker types belong to UnityEngine.Object. The region and the method
        /// name are the only link to that type, so renaming the type still leaves this file
        /// compiling. Method names must stay unique across every part of the partial AotStubs
        /// class, or the build fails with a duplicate member.
        /// </summary>
        [Preserve]
        public static void Mivador_MarketGoodsItemBase_op_Implicit()
        {
            // AOT stub for: Mivador.MarketGoodsItemBase::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // instance is default, which for the reference type UnityEngine.Object is null, so
            // this cast evaluates to false. The discard is required because a bare cast is not a
            // valid C# statement and would not compile.
            _ = (bool)instance;

            // The type arguments follow the Func order, parameter types first and result last: one
            // UnityEngine.Object in and bool out, matching the op_Implicit signature in the stub
            // comment. The constructor receives null, so the invoker is tied to no particular
            // operator; the constructed generic type is what the build must see.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The leading null fills the target slot, which a static operator has no instance for;
            // instance follows as the single operator argument.
            invoker.Invoke(null, instance);
            // This call passes the target alone. It compiles only because some Invoke overload
            // accepts a single argument, and the line keeps that overload referenced for this
            // invoker type as well.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Preserve applies to each method separately, so every stub below carries its own
        /// attribute; without it, this method has no caller in this file to keep it.
        /// </summary>
        [Preserve]
        public static void Mivador_MarketGoodsItemBase_op_Equality()
        {
            // AOT stub for: Mivador.MarketGoodsItemBase::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The second operand is also null, which gives the comparison below a fixed, known
            // input.
            UnityEngine.Object instance_arg0 = default;
            // UnityEngine.Object overloads ==, and with both sides null it yields true. As in the
            // conversion stub, the discard turns the expression into a legal statement.
            _ = (instance == instance_arg0);

            // Two UnityEngine.Object type arguments and then bool mirror op_Equality(Object,
            // Object) returning bool. The extra parameter makes this a different generic type from
            // the one-argument invoker above, so it needs its own reference.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The operands are passed in the same order as in the comparison above: instance
            // first, instance_arg0 second.
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        /// <summary>
        /// op_Inequality is a separate operator method from op_Equality, so it gets its own stub
        /// rather than relying on the equality one.
        /// </summary>
        [Preserve]
        public static void Mivador_MarketGoodsItemBase_op_Inequality()
        {
            // AOT stub for: Mivador.MarketGoodsItemBase::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // With both sides null, != yields false, the opposite of the equality stub's true.
            _ = (instance != instance_arg0);

            // This is the same invoker type as in the equality stub. The repeat still compiles,
            // and it keeps this stub complete on its own if the equality stub is removed.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_MarketGoodsItemBase

        #region Mivador_MarketGoodsList

        /// <summary>
        /// This body names only UnityEngine.Object, so this region differs from the
        /// MarketGoodsItemBase one only in its method names and in the type named in the stub
        /// comments.
        /// </summary>
        [Preserve]
        public static void Mivador_MarketGoodsList_op_Implicit()
        {
            // AOT stub for: Mivador.MarketGoodsList::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The conversion returns false both for null, as here, and for an object that has been
            // destroyed but is still referenced from C#.
            _ = (bool)instance;

            // Any change to this invoker line has to be made the same way in every region, since
            // all nineteen copies share one pattern.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MarketGoodsList_op_Equality()
        {
            // AOT stub for: Mivador.MarketGoodsList::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Worked case: two different live objects would make this false. Here both are null,
            // so it is true.
            _ = (instance == instance_arg0);

            // The bool result type must match what == returns on UnityEngine.Object; a different
            // result type would name an instantiation that no operator uses.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MarketGoodsList_op_Inequality()
        {
            // AOT stub for: Mivador.MarketGoodsList::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // A destroyed object compared with null gives false here, because UnityEngine.Object
            // treats a destroyed object as equal to null.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The argument count matches the two type parameters before bool; passing only
            // instance would leave the second operand unsupplied for this overload.
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_MarketGoodsList

        #region Mivador_MountSystemBase

        /// <summary>
        /// Each of the three stubs declares fresh locals, so none relies on another having run
        /// first.
        /// </summary>
        [Preserve]
        public static void Mivador_MountSystemBase_op_Implicit()
        {
            // AOT stub for: Mivador.MountSystemBase::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // default gives null here, and the conversion reads no field of the object, so this
            // line needs no live scene object to evaluate.
            _ = (bool)instance;

            // If the operator signature in the stub comment changed, for example to a different
            // return type, these type arguments would have to follow it, or the kept instantiation
            // would no longer match the operator.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MountSystemBase_op_Equality()
        {
            // AOT stub for: Mivador.MountSystemBase::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Both operands come from default, so the two locals are the same null value and the
            // comparison is true.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The same two null locals from the comparison above are passed here, so both lines
            // work on identical inputs.
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MountSystemBase_op_Inequality()
        {
            // AOT stub for: Mivador.MountSystemBase::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // For one live object compared with itself this would be false; with two nulls it is
            // also false.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_MountSystemBase

        #region Mivador_NodeCampaignMapSaveData

        /// <summary>
        /// The method returns nothing; the false produced by the conversion below is dropped by the
        /// discard.
        /// </summary>
        [Preserve]
        public static void Mivador_NodeCampaignMapSaveData_op_Implicit()
        {
            // AOT stub for: Mivador.NodeCampaignMapSaveData::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            // Invoke with the target only, as in every conversion stub; the operator argument list
            // is left empty.
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_NodeCampaignMapSaveData_op_Equality()
        {
            // AOT stub for: Mivador.NodeCampaignMapSaveData::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Equality is symmetric on these inputs: swapping instance and instance_arg0 still
            // gives true for two nulls.
            _ = (instance == instance_arg0);

            // The constructor argument is null here as in every stub, so this invoker has no
            // operator of its own attached to it.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_NodeCampaignMapSaveData_op_Inequality()
        {
            // AOT stub for: Mivador.NodeCampaignMapSaveData::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Swapping the operands cannot change this result either; two nulls give false in both
            // orders.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_NodeCampaignMapSaveData

        #region Mivador_CustomUnitDataItem

        /// <summary>
        /// The type name appears only in this method name, the region and the stub comment, so the
        /// code compiles whether or not that type keeps these names.
        /// </summary>
        [Preserve]
        public static void Mivador_CustomUnitDataItem_op_Implicit()
        {
            // AOT stub for: Mivador.CustomUnitDataItem::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The explicit cast calls the implicit conversion operator; an explicit cast is
            // allowed wherever an implicit conversion exists.
            _ = (bool)instance;

            // Here the invoker has one parameter type and a bool result, unlike the two-parameter
            // invokers in the equality and inequality stubs of this region.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_CustomUnitDataItem_op_Equality()
        {
            // AOT stub for: Mivador.CustomUnitDataItem::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Worked case: with a live object on the left and null on the right this gives false;
            // here both are null, so it gives true.
            _ = (instance == instance_arg0);

            // The instantiation written here is character for character the same as in the
            // equality stub of every other region.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_CustomUnitDataItem_op_Inequality()
        {
            // AOT stub for: Mivador.CustomUnitDataItem::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // != takes the same two UnityEngine.Object operands as ==, so the locals above are
            // declared the same way as in the equality stub.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_CustomUnitDataItem

        #region Mivador_Ammo

        /// <summary>
        /// The three Ammo stubs follow the same order as every region: the conversion, then ==,
        /// then !=.
        /// </summary>
        [Preserve]
        public static void Mivador_Ammo_op_Implicit()
        {
            // AOT stub for: Mivador.Ammo::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // In the conversion stubs, instance is the only input, so no second local is declared.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The single operator argument matches the single UnityEngine.Object type parameter
            // before bool.
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Ammo_op_Equality()
        {
            // AOT stub for: Mivador.Ammo::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Comparing a destroyed object with itself would still give true, since both sides are
            // the same reference.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Ammo_op_Inequality()
        {
            // AOT stub for: Mivador.Ammo::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Both sides are null, so this evaluates to false, and the discard drops it.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            // This call supplies the target alone; its result is ignored like every other value in
            // these stubs.
            invoker.Invoke(null);
        }

        #endregion // Mivador_Ammo

        #region Mivador_ForceAttack_RangeIndicator

        /// <summary>
        /// The underscore in ForceAttack_RangeIndicator is part of the type name as written, and
        /// the method name simply appends _op_Implicit to it.
        /// </summary>
        [Preserve]
        public static void Mivador_ForceAttack_RangeIndicator_op_Implicit()
        {
            // AOT stub for: Mivador.ForceAttack_RangeIndicator::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The result, false for this null, is discarded; nothing reads it.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_ForceAttack_RangeIndicator_op_Equality()
        {
            // AOT stub for: Mivador.ForceAttack_RangeIndicator::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Both operands are null, so this yields true.
            _ = (instance == instance_arg0);

            // The constructed type needs both UnityEngine.Object arguments; dropping one would
            // change it to the single-parameter invoker used by the conversion stub.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_ForceAttack_RangeIndicator_op_Inequality()
        {
            // AOT stub for: Mivador.ForceAttack_RangeIndicator::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields false, the negation of the equality result just above in this region.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_ForceAttack_RangeIndicator

        #region Mivador_AbilityIncreaseDmgChance

        /// <summary>
        /// The stubs in this region take no parameters and return void, so their bodies are the
        /// only place the operator and the invoker are referenced.
        /// </summary>
        [Preserve]
        public static void Mivador_AbilityIncreaseDmgChance_op_Implicit()
        {
            // AOT stub for: Mivador.AbilityIncreaseDmgChance::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // A reference to an object that has been destroyed converts to false, like null; only
            // a live object converts to true.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityIncreaseDmgChance_op_Equality()
        {
            // AOT stub for: Mivador.AbilityIncreaseDmgChance::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // With both sides null this yields true; a live object on one side and null on the
            // other would yield false.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityIncreaseDmgChance_op_Inequality()
        {
            // AOT stub for: Mivador.AbilityIncreaseDmgChance::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // With both sides null this yields false.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_AbilityIncreaseDmgChance

        #region Mivador_LadderNetwork

        /// <summary>
        /// The same three-stub pattern repeats here with only the names and the type in the stub
        /// comments changed.
        /// </summary>
        [Preserve]
        public static void Mivador_LadderNetwork_op_Implicit()
        {
            // AOT stub for: Mivador.LadderNetwork::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The conversion, and not a reference check against null, is what this line exercises,
            // so it must stay a cast to bool.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_LadderNetwork_op_Equality()
        {
            // AOT stub for: Mivador.LadderNetwork::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Writing instance.Equals(instance_arg0) here would call a virtual method instead of
            // the operator, so the == form is the one that references op_Equality.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_LadderNetwork_op_Inequality()
        {
            // AOT stub for: Mivador.LadderNetwork::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Writing !(instance == instance_arg0) here would reference op_Equality again instead
            // of op_Inequality, so the != form is what keeps this operator referenced.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_LadderNetwork

        #region Mivador_MineCustomAfterPhotonInstantiate

        /// <summary>
        /// Each name combines the type name with op_Implicit, op_Equality or op_Inequality, the
        /// metadata names of the three operators.
        /// </summary>
        [Preserve]
        public static void Mivador_MineCustomAfterPhotonInstantiate_op_Implicit()
        {
            // AOT stub for: Mivador.MineCustomAfterPhotonInstantiate::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            // The first type argument is UnityEngine.Object and not this region's type, because
            // the operator being covered is declared on UnityEngine.Object.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MineCustomAfterPhotonInstantiate_op_Equality()
        {
            // AOT stub for: Mivador.MineCustomAfterPhotonInstantiate::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Two nulls compare equal, so this is true.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_MineCustomAfterPhotonInstantiate_op_Inequality()
        {
            // AOT stub for: Mivador.MineCustomAfterPhotonInstantiate::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Two nulls are not unequal, so this is false.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_MineCustomAfterPhotonInstantiate

        #region Mivador_Molotov

        /// <summary>
        /// As in every region, this stub touches no field, property or instance member of the type
        /// it is named after.
        /// </summary>
        [Preserve]
        public static void Mivador_Molotov_op_Implicit()
        {
            // AOT stub for: Mivador.Molotov::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The leading null is the target and instance is the operand; swapping the two would
            // pass the operand as the target.
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Molotov_op_Equality()
        {
            // AOT stub for: Mivador.Molotov::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields true; instance and instance_arg0 are both null.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_Molotov_op_Inequality()
        {
            // AOT stub for: Mivador.Molotov::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields false; instance and instance_arg0 are both null.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_Molotov

        #region Mivador_AbilityReloadEveryNFires

        /// <summary>
        /// The name is kept exactly as the type is written, with N in EveryNFires unchanged.
        /// </summary>
        [Preserve]
        public static void Mivador_AbilityReloadEveryNFires_op_Implicit()
        {
            // AOT stub for: Mivador.AbilityReloadEveryNFires::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            // The single-parameter invoker shape is reused unchanged from every other conversion
            // stub.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityReloadEveryNFires_op_Equality()
        {
            // AOT stub for: Mivador.AbilityReloadEveryNFires::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Worked case: a live object compared with a separate live object gives false; the
            // null pair used here gives true.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityReloadEveryNFires_op_Inequality()
        {
            // AOT stub for: Mivador.AbilityReloadEveryNFires::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // Worked case: those same two separate live objects would give true here; the null
            // pair gives false.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_AbilityReloadEveryNFires

        #region Mivador_AbilityReloadWhileMove

        /// <summary>
        /// Like every region, this one declares its three stubs in the fixed order: conversion,
        /// equality, inequality.
        /// </summary>
        [Preserve]
        public static void Mivador_AbilityReloadWhileMove_op_Implicit()
        {
            // AOT stub for: Mivador.AbilityReloadWhileMove::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            // The constructor result is held in a local only so the two Invoke calls below can use
            // it.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityReloadWhileMove_op_Equality()
        {
            // AOT stub for: Mivador.AbilityReloadWhileMove::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // The two operands appear in the order instance, instance_arg0, the same order as the
            // comparison above.
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityReloadWhileMove_op_Inequality()
        {
            // AOT stub for: Mivador.AbilityReloadWhileMove::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // A destroyed object compared with null gives false here, because the two count as
            // equal.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_AbilityReloadWhileMove

        #region Mivador_AbilityProjetile_DamageMultiplierArrow

        /// <summary>
        /// The spelling Projetile is part of the type name, so the method name repeats it exactly.
        /// </summary>
        [Preserve]
        public static void Mivador_AbilityProjetile_DamageMultiplierArrow_op_Implicit()
        {
            // AOT stub for: Mivador.AbilityProjetile_DamageMultiplierArrow::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The cast yields false; instance is null.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityProjetile_DamageMultiplierArrow_op_Equality()
        {
            // AOT stub for: Mivador.AbilityProjetile_DamageMultiplierArrow::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // The comparison yields true; both locals are null.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityProjetile_DamageMultiplierArrow_op_Inequality()
        {
            // AOT stub for: Mivador.AbilityProjetile_DamageMultiplierArrow::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // The comparison yields false; both locals are null.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_AbilityProjetile_DamageMultiplierArrow

        #region Mivador_AbilityProjetile_FireArrow

        /// <summary>
        /// Apart from its names, this region matches the DamageMultiplierArrow region before it.
        /// </summary>
        [Preserve]
        public static void Mivador_AbilityProjetile_FireArrow_op_Implicit()
        {
            // AOT stub for: Mivador.AbilityProjetile_FireArrow::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            // The same generic instantiation appears in every conversion stub; each repeat still
            // compiles and keeps this stub complete on its own.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityProjetile_FireArrow_op_Equality()
        {
            // AOT stub for: Mivador.AbilityProjetile_FireArrow::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields true, as in every equality stub, because neither operand refers to a
            // live object.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityProjetile_FireArrow_op_Inequality()
        {
            // AOT stub for: Mivador.AbilityProjetile_FireArrow::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields false, as in every inequality stub.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_AbilityProjetile_FireArrow

        #region Mivador_AbilityProjetile_IceArrow

        /// <summary>
        /// This is the third region with the AbilityProjetile_ prefix; the names differ only in the
        /// part after the prefix.
        /// </summary>
        [Preserve]
        public static void Mivador_AbilityProjetile_IceArrow_op_Implicit()
        {
            // AOT stub for: Mivador.AbilityProjetile_IceArrow::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // Only a live UnityEngine.Object converts to true; the null used here converts to
            // false.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityProjetile_IceArrow_op_Equality()
        {
            // AOT stub for: Mivador.AbilityProjetile_IceArrow::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // If either local were set to a live object while the other stayed null, this would
            // become false.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_AbilityProjetile_IceArrow_op_Inequality()
        {
            // AOT stub for: Mivador.AbilityProjetile_IceArrow::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // If either local were set to a live object while the other stayed null, this would
            // become true.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_AbilityProjetile_IceArrow

        #region Mivador_NetworkPrefabDatabase

        /// <summary>
        /// No instance of the type named in this region is created or loaded by any stub here.
        /// </summary>
        [Preserve]
        public static void Mivador_NetworkPrefabDatabase_op_Implicit()
        {
            // AOT stub for: Mivador.NetworkPrefabDatabase::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            // The first type argument is the operand type and the last is the result, as in every
            // conversion invoker.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_NetworkPrefabDatabase_op_Equality()
        {
            // AOT stub for: Mivador.NetworkPrefabDatabase::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // With both operands null, this yields true.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_NetworkPrefabDatabase_op_Inequality()
        {
            // AOT stub for: Mivador.NetworkPrefabDatabase::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // With both operands null, this yields false.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_NetworkPrefabDatabase

        #region Mivador_TrapCustomAfterPhotonInstantiate

        /// <summary>
        /// This region repeats the MineCustomAfterPhotonInstantiate pattern with a different type
        /// name.
        /// </summary>
        [Preserve]
        public static void Mivador_TrapCustomAfterPhotonInstantiate_op_Implicit()
        {
            // AOT stub for: Mivador.TrapCustomAfterPhotonInstantiate::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            _ = (bool)instance;

            // The invoker is created fresh inside this method and used only within it, so nothing
            // outlives the call.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_TrapCustomAfterPhotonInstantiate_op_Equality()
        {
            // AOT stub for: Mivador.TrapCustomAfterPhotonInstantiate::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields true because both operands are null.
            _ = (instance == instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_TrapCustomAfterPhotonInstantiate_op_Inequality()
        {
            // AOT stub for: Mivador.TrapCustomAfterPhotonInstantiate::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // This yields false because both operands are null.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        #endregion // Mivador_TrapCustomAfterPhotonInstantiate

        #region Mivador_TroopConstructOccupy

        /// <summary>
        /// This is the last region in this file; its three stubs end the same way as every region
        /// above.
        /// </summary>
        [Preserve]
        public static void Mivador_TroopConstructOccupy_op_Implicit()
        {
            // AOT stub for: Mivador.TroopConstructOccupy::op_Implicit(UnityEngine.Object)
            UnityEngine.Object instance = default;
            // The cast yields false for the null instance, and the discard drops it.
            _ = (bool)instance;

            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_TroopConstructOccupy_op_Equality()
        {
            // AOT stub for: Mivador.TroopConstructOccupy::op_Equality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // The comparison yields true because both locals are null.
            _ = (instance == instance_arg0);

            // The two-parameter invoker with a bool result is the same type used in each equality
            // and inequality stub in this file.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            invoker.Invoke(null);
        }

        [Preserve]
        public static void Mivador_TroopConstructOccupy_op_Inequality()
        {
            // AOT stub for: Mivador.TroopConstructOccupy::op_Inequality(UnityEngine.Object, UnityEngine.Object)
            UnityEngine.Object instance = default;
            UnityEngine.Object instance_arg0 = default;
            // The comparison yields false because both locals are null, the opposite of the
            // equality stub just above.
            _ = (instance != instance_arg0);

            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, instance, instance_arg0);
            // This final call passes the target only, as in every stub, and its result is dropped.
            invoker.Invoke(null);
        }

        #endregion // Mivador_TroopConstructOccupy
    }
}
