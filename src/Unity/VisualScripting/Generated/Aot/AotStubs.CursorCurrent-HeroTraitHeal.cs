/*
 * Keeps UnityEngine.Object's equality, inequality and bool-conversion operators, and the
 * StaticFunctionInvoker instantiations built over their signatures, reachable in builds that strip
 * unused code or compile ahead of time. Each stub is a parameterless static method marked with
 * Preserve. Its body applies one operator to default values, then builds a StaticFunctionInvoker
 * of the same shape and calls two Invoke overloads on it. No stub reads a result or depends on
 * another, so stubs can be added or removed in any order, and the partial class lets other files
 * add stubs to the same AotStubs type.
 */
using UnityEngine.Scripting;

namespace Unity.VisualScripting.Generated.Aot
{
    [Preserve]
    public partial class AotStubs
    {
		/// <summary>
		/// a and b both start as default, so this != compares two null references and x would be
		/// false. x is never read; what the line adds is a call site for the operator. The
		/// invoker's type arguments are two UnityEngine.Object inputs and a bool result, matching
		/// the operator's signature, and that gives this generic instantiation a concrete use.
		/// </summary>
		[Preserve] public static void Mivador_Unit_CursorCurrent_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// (bool)a uses UnityEngine.Object's implicit conversion, which is true only for an object
		/// that exists and has not been destroyed, so with a at default it is false. The invoker
		/// here has one input type and a bool result, which makes it a different generic
		/// instantiation from the two-input one used by the comparison stubs.
		/// </summary>
		[Preserve] public static void Mivador_Unit_CursorSimpleHelper_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		/// <summary>
		/// UnityEngine.Object overloads == so that a destroyed object compares equal to null. Both
		/// operands are typed as UnityEngine.Object, so this line binds to that overload rather
		/// than to plain reference equality. With both operands at default the result is true.
		/// </summary>
		[Preserve] public static void Mivador_Unit_CursorSimpleHelper_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// Invoke is called twice, once with a first argument followed by the two operands and once
		/// with the first argument alone, so both Invoke overloads on this instantiation are
		/// referenced. Every argument here is default, and the invoker itself is built from
		/// default, so no real delegate or object takes part.
		/// </summary>
		[Preserve] public static void Mivador_Unit_CursorSimpleHelper_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// From here each name repeats the same three shapes in the same order: implicit bool,
		/// equality, inequality. The stub names differ, but every body uses only
		/// UnityEngine.Object, so stubs under different names reference the same operators and
		/// invoker types.
		/// </summary>
		[Preserve] public static void Mivador_Unit_TroopUnitCursorData_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_TroopUnitCursorData_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_TroopUnitCursorData_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// To add a stub for a new name, copy one of the three shapes and change only the method
		/// name. Method names must stay unique within AotStubs across every partial declaration, or
		/// the class will not compile.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroAbilityBase_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityBase_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityBase_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityDataLoader_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityDataLoader_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityDataLoader_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// Preserve is applied to each method as well as to the class. On the method, it keeps that
		/// single stub, and with it the operator and invoker references in its body, from being
		/// stripped.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroAbilityCommon_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityCommon_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityCommon_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// Each body sits inside an extra pair of braces, so a, b, x and invoker are scoped to that
		/// block. The same local names can therefore be reused in every stub.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroAbilityUnitAttributeLevelUnlock_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityUnitAttributeLevelUnlock_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityUnitAttributeLevelUnlock_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// a and b are declared in one statement, so both are typed UnityEngine.Object. The
		/// comparison therefore binds to UnityEngine.Object's operator whatever type the stub's
		/// name refers to.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroAbilityUnitCountLevelUnlock_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityUnitCountLevelUnlock_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroAbilityUnitCountLevelUnlock_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// The operands are set to default instead of being constructed, so no UnityEngine.Object
		/// is created to set them up.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitBase_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitBase_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitBase_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// These stubs follow the same pattern as the CursorCurrent one at the top. CursorCurrent
		/// appears here only in its inequality form, and HeroTraitHeal at the end only in its bool
		/// form, while every name in between has all three forms.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitCurrent_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitCurrent_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitCurrent_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitActiveSkillCDReduction_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitActiveSkillCDReduction_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitActiveSkillCDReduction_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// If StaticFunctionInvoker's type parameters change, every line here must change with
		/// them. The type arguments list the operands followed by the bool result, so the bool
		/// stubs use two type arguments and the comparison stubs use three.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitAlwaysFlee_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitAlwaysFlee_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitAlwaysFlee_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitArcherIncreaseRange_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitArcherIncreaseRange_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitArcherIncreaseRange_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// Each stub returns void and takes no parameters, so no caller can pass data in or get a
		/// value out. Its only effect is the set of references its body contains.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitArchitect_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitArchitect_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitArchitect_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitAtkIncrease_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitAtkIncrease_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitAtkIncrease_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// Operand order is a then b for both == and !=. The invoker's Invoke receives them in that
		/// same order, after its first argument.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitBuildingBreaker_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitBuildingBreaker_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitBuildingBreaker_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitCraftman_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitCraftman_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitCraftman_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitExtraDogTags_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitExtraDogTags_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitExtraDogTags_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// The inequality stubs mirror the equality ones but reference the separate != operator. C#
		/// requires == and != to be overloaded together, and each is its own method, so each needs
		/// its own stub.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitGroup_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitGroup_op_Equality(){ {UnityEngine.Object a=default,b=default; var x=a == b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		[Preserve] public static void Mivador_Unit_HeroTraitGroup_op_Inequality(){ {UnityEngine.Object a=default,b=default; var x=a != b;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,UnityEngine.Object,bool>(default); invoker.Invoke(default,a,b); invoker.Invoke(default); } }
		/// <summary>
		/// HeroTraitHeal has only the bool-conversion stub, so no equality or inequality stub under
		/// that name is declared in this file.
		/// </summary>
		[Preserve] public static void Mivador_Unit_HeroTraitHeal_op_Implicit(){ {UnityEngine.Object a=default; var x=(bool)a;  var invoker = new StaticFunctionInvoker<UnityEngine.Object,bool>(default); invoker.Invoke(default,a); invoker.Invoke(default); } }

    }
}
