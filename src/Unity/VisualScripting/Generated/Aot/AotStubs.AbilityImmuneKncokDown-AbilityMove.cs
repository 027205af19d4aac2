/*
 * Keeps UnityEngine.Object's implicit bool conversion, its == and != operators, and
 * StaticFunctionInvoker instantiations of the same shapes referenced from compiled code, so that
 * ahead-of-time compiled builds, which cannot generate code at runtime, contain them. Each method
 * is a self-contained stub. It declares null UnityEngine.Object locals, applies one operator and
 * discards the result, then builds an invoker whose generic arguments match that operator and
 * calls Invoke twice. The methods are grouped by unit name, and their bodies differ only in which
 * operator they touch; every one works on UnityEngine.Object itself. No state is shared between
 * stubs, and no call order is required.
 */
using Unity.VisualScripting;

namespace Unity.VisualScripting.Generated.Aot
{
	public partial class AotStubs
	{
		/// <summary>
		/// [Preserve] marks the method as used, so Unity's managed code stripping keeps it even
		/// though nothing in this file calls it. Without the attribute, a stripped build could drop
		/// the stub along with the references it exists to create.
		/// </summary>
		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityImmuneKncokDown_op_Implicit()
		{
			// A null local is enough here. Only its static type, UnityEngine.Object, matters for
			// choosing the conversion below, and no engine object is created.
			UnityEngine.Object temp1 = null;
			// The cast binds to UnityEngine.Object's implicit bool operator rather than to a plain
			// reference check, and for this null value it yields false. A bare cast is not a legal
			// C# statement, so assigning to the discard is what lets the expression stand alone.
			_ = (bool)temp1;
			{
				// The generic arguments mirror the operator's shape: one UnityEngine.Object
				// parameter and a bool result. That makes this exact StaticFunctionInvoker
				// instantiation appear in compiled code. default(MethodInfo) is null, so the
				// invoker is not built around any real method. The inner braces only limit the
				// variable's scope.
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				// The target is null, as for a static member, and the one typed argument follows.
				// The argument's type matches the first generic argument.
				temp2.Invoke(null, temp1);
				// A second call passes only the target, so this call shape is referenced as well.
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityImmuneKncokDown_op_Equality()
		{
			// Both operands are typed UnityEngine.Object, which makes == resolve to that type's
			// overloaded operator. If either were typed object, C# would pick reference equality,
			// and the stub would stop referencing the overload.
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// With both operands null, the overloaded equality evaluates to true. A bare
			// comparison cannot be a statement, hence the discard.
			_ = temp1 == temp2;
			{
				// Two UnityEngine.Object type arguments followed by bool match the two-operand,
				// bool-returning equality operator. Changing any of them would produce a different
				// instantiation from the one this stub keeps.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				// The null target comes first, then both operands in the same order as the
				// parameter type arguments.
				temp4.Invoke(null, temp1, temp2);
				// The target-only call mirrors the conversion stub's second call, this time on the
				// three-argument invoker type.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityImmuneKncokDown_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// For two null operands, the overloaded inequality gives false, the negation of the
			// equality stub's true.
			_ = temp1 != temp2;
			{
				// The inequality operator has the same two-parameter, bool-returning shape as
				// equality, so it needs the same invoker type arguments.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityIncreaseStunDuration_op_Implicit()
		{
			// The same conversion appears here under another unit name. The local is still
			// UnityEngine.Object, not a type named after the unit, so this stub references exactly
			// the operator the first stub does.
			UnityEngine.Object temp1 = null;
			_ = (bool)temp1;
			{
				// The invoker instantiation is identical to the first conversion stub's; one
				// closed generic type is produced however many stubs name it.
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityIncreaseStunDuration_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// The result is again true for two nulls and discarded; only the presence of the
			// expression matters.
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityIncreaseStunDuration_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// Swapping this != for == would leave the method name claiming inequality while
			// referencing equality, so the name and operator are kept in step.
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_JumpSlash_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// The conversion stub is repeated for another unit name. The body is unchanged, and
			// (bool) of a null UnityEngine.Object is false again.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_JumpSlash_op_Equality()
		{
			// The locals start null and are never assigned, so the comparison operates on two
			// nulls, as in every equality stub here.
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_JumpSlash_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_JumpSlash_WorkerThread_op_Implicit()
		{
			// Stubs named with and without the WorkerThread suffix compile to identical bodies.
			// Only the method name tells them apart, and nothing in the code depends on that name.
			UnityEngine.Object temp1 = null;
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_JumpSlash_WorkerThread_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				// The invoker type arguments match the equality operator's signature, exactly as
				// in the other equality stubs.
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_JumpSlash_WorkerThread_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityKeepFormation_op_Implicit()
		{
			// Renaming or adding a unit here changes only the method name; the operator and
			// invoker types stay those of UnityEngine.Object.
			UnityEngine.Object temp1 = null;
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityKeepFormation_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// The equality result is not observed; a change to the overloaded operator's behavior
			// would not affect this method.
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityKeepFormation_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityKnightLegionMode_op_Implicit()
		{
			// The conversion gives false for this null local, and the discard drops it.
			UnityEngine.Object temp1 = null;
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityKnightLegionMode_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityKnightLegionMode_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// The inequality yields false for the two nulls, and the result is not used.
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_HeroHPIncrease_op_Implicit()
		{
			// The local's declared type decides which conversion is bound. Retyping it as object
			// would make the cast unboxing rather than a call to the operator.
			UnityEngine.Object temp1 = null;
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_HeroHPIncrease_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				// The null target, followed by two null arguments, matches the invoker's three
				// generic arguments.
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_HeroHPIncrease_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_KnockDownIncrease_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// This is the conversion stub again, with a one-parameter invoker below.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_KnockDownIncrease_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_KnockDownIncrease_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// The inequality appears under this unit name with the same null operands as the
			// equality stub above it.
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_ResistranceKnockDownRatioIncrease_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// The body is unchanged from the earlier conversion stubs; only the method name
			// differs.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_ResistranceKnockDownRatioIncrease_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				// The first Invoke supplies both operands, and the second supplies only the
				// target.
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityPassive_ResistranceKnockDownRatioIncrease_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityLadderConstructV2_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// The implicit bool conversion of a null UnityEngine.Object evaluates to false.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityLadderConstructV2_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// Two-operand call on the equality-shaped invoker, with the static-style null
				// target first.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityLadderConstructV2_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_LadderBootLoader_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// This conversion stub, like every other in the class, works on UnityEngine.Object and
			// not on the type in its name.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_LadderBootLoader_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// The equality-shaped invoker receives the two null operands after the null
				// target.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_LadderBootLoader_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopAbilityDiscardLadder_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// Null local, cast to bool, and a discarded result: the same three steps as every
			// conversion stub.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopAbilityDiscardLadder_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_TroopAbilityDiscardLadder_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// Two nulls compared with != give false, and the discard keeps the expression legal as
			// a statement.
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityLockAttackUnit_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// Conversion stub, repeated for this unit name.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityLockAttackUnit_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// Same equality-shaped invoker call as the earlier stubs, with null target then
				// two operands.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityLockAttackUnit_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_GateManuallyControl_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// The bool conversion is applied to a null local, so no engine object is involved.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_GateManuallyControl_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// The call supplies one argument for each UnityEngine.Object type argument, after
				// the null target.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_GateManuallyControl_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_GateModeToggle_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// Conversion stub for this unit name; the body matches the others.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_GateModeToggle_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// The equality invoker is called with both operands, then again with the target
				// alone.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_Ability_GateModeToggle_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMine_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// Null converts to false through the UnityEngine.Object operator; the value is
			// discarded.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMine_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// Two-operand call on the equality-shaped invoker.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMine_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMolotov_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// The same implicit bool reference appears once more under this name.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMolotov_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// The target is null first, then the two UnityEngine.Object operands.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMolotov_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMolotov_WorkerThread_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// The WorkerThread-suffixed name again yields a body identical to its unsuffixed
			// counterpart.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMolotov_WorkerThread_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				// Equality-shaped invoker call on the two null locals.
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMolotov_WorkerThread_op_Inequality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			_ = temp1 != temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMove_op_Implicit()
		{
			UnityEngine.Object temp1 = null;
			// Conversion stub for this unit name, applying the cast to a null UnityEngine.Object.
			_ = (bool)temp1;
			{
				StaticFunctionInvoker<UnityEngine.Object, bool> temp2 = new StaticFunctionInvoker<UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				temp2.Invoke(null, temp1);
				temp2.Invoke(null);
			}
		}

		[UnityEngine.Scripting.Preserve]
		public static void Mivador_Unit_AbilityMove_op_Equality()
		{
			UnityEngine.Object temp1 = null;
			UnityEngine.Object temp2 = null;
			// Both operands are null, so the overloaded equality gives true; the discarded result
			// has no effect.
			_ = temp1 == temp2;
			{
				StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> temp4 = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(default(System.Reflection.MethodInfo));
				// The invoker is called with the null target and both operands; the target-only
				// call follows.
				temp4.Invoke(null, temp1, temp2);
				temp4.Invoke(null);
			}
		}

	}

}
