/*
 * Holds parameterless static stubs on the partial class AotStubs. Their bodies use
 * UnityEngine.Object's bool conversion and its == and != operators, and build
 * StaticFunctionInvoker instances typed to match those operator signatures. Each stub declares
 * null locals, applies one operator and stores the result in a local that is never read. It then
 * creates an invoker with a null argument and calls Invoke twice, once with the operands and once
 * with only the target. Unity's PreserveAttribute on the class and on each method keeps the stubs
 * from being stripped, so the operators and generic invoker types they name stay in an
 * ahead-of-time build. No stub shares state with another or returns a value, and the unit type in
 * each method's name never appears in its body.
 */
namespace Unity.VisualScripting.Generated.Aot {
    [UnityEngine.Scripting.PreserveAttribute]
    public partial class AotStubs {
        /// <summary>
        /// Conversion stub keyed to Ability_ArcherFireArrow_WorkerThread. The name is its only link
        /// to that type, since the body uses UnityEngine.Object alone.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherFireArrow_WorkerThread_op_Implicit() {
            // default of a reference type is null, so the operand here, like every operand in the
            // file, starts as null.
            UnityEngine.Object local_a = default(UnityEngine.Object);
            // UnityEngine.Object overloads the bool conversion to report whether the object
            // exists. With a null operand it yields false, and local_0 is never read afterward.
            bool local_0 = (bool)local_a;
            // The type arguments mirror the conversion's signature, with one UnityEngine.Object
            // parameter and a bool result. The constructor is given null as its only argument.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            // The first argument is the target, null as for a static member, and the second is the
            // operand. This call references the invoker's operand-taking Invoke form.
            invoker.Invoke(null, local_a);
            // Passing only the target references the target-only Invoke form as well, so both call
            // shapes of this invoker type appear in the body.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for the same name. It references UnityEngine.Object's == overload and the
        /// invoker type that takes two parameters.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherFireArrow_WorkerThread_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            // Unity's == counts a destroyed object as equal to null. Here both sides are null, so
            // local_0 becomes true.
            bool local_0 = (local_a == local_b);
            // Three type arguments: two UnityEngine.Object parameters and a bool result, matching
            // the shape of the == operator.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            // Both operands follow the null target, so the two-operand Invoke form is referenced.
            invoker.Invoke(null, local_a, local_b);
            // The target-only call is repeated so that this two-parameter instantiation also
            // references that form.
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub. Its invoker type is the same as the equality stub's, so the two differ
        /// only in which operator they use.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherFireArrow_WorkerThread_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            // With both operands null, != gives false, the negation of the true that the equality
            // stub computes.
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub named for EffectContainer. Its body repeats the first stub line for
        /// line, so any change to the shared pattern has to be made here and in every sibling.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_EffectContainer_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            // Converting null gives false, the same result the first stub stores.
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for EffectContainer. It calls == on UnityEngine.Object, not any operator
        /// declared on the named type.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_EffectContainer_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            // null == null gives true, and that value is dropped when the method returns.
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for EffectContainer. It builds the same invoker instantiation as its
        /// equality partner above.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_EffectContainer_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            // null != null gives false.
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_ArcherFireArrowV2. The conversion it uses is the same one
        /// every conversion stub in this class uses.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherFireArrowV2_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_ArcherFireArrowV2. Both operands start null, so the comparison
        /// is true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherFireArrowV2_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            // The invoker is created inside the call and goes out of scope at its end, so no two
            // stubs share an invoker.
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_ArcherFireArrowV2. Traced with two nulls, != gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherFireArrowV2_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_ArcherArrowVolley. local_0 ends false, because Unity's
        /// conversion reports false for an object that does not exist.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherArrowVolley_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_ArcherArrowVolley. Comparing two nulls with Unity's == yields
        /// true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherArrowVolley_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_ArcherArrowVolley. It gives false for two nulls, and the
        /// result is discarded.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherArrowVolley_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_ArcherArrowVolley_WorkerThread. It is one of several names
        /// ending in WorkerThread, and their bodies match those of every other stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherArrowVolley_WorkerThread_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            // Same single-parameter invoker type as every conversion stub. Repeating it changes no
            // state, because each construction is local.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_ArcherArrowVolley_WorkerThread. It references the same
        /// two-operand invoker type as every equality and inequality stub here.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherArrowVolley_WorkerThread_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_ArcherArrowVolley_WorkerThread. Its second Invoke passes
        /// only the target, as in each stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArcherArrowVolley_WorkerThread_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_Artillery. The method name plays no part in the body, which
        /// would be the same under any other name.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Artillery_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            // The cast invokes Unity's overloaded conversion, not a plain null test. Given null it
            // returns false.
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_Artillery. Two nulls compare equal under Unity's ==, giving
        /// true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Artillery_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_Artillery. The != result for two nulls is false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Artillery_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_ArtilleryArrow. PreserveAttribute on the method keeps it
        /// even though nothing shown calls it.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArtilleryArrow_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_ArtilleryArrow. The two locals are separate variables, but
        /// both hold null, so == returns true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArtilleryArrow_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_ArtilleryArrow. null != null gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArtilleryArrow_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_ArtilleryStone. Like each conversion stub, it ends with
        /// local_0 set to false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArtilleryStone_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_ArtilleryStone, using the two-parameter invoker with a bool
        /// result.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArtilleryStone_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_ArtilleryStone, giving false for its two null operands.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_ArtilleryStone_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_Bomb. The void return means the false it computes never
        /// leaves the method.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Bomb_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            // The generic arguments decide which invoker instantiation is referenced. Changing
            // them would reference a different one.
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_Bomb. null == null gives true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Bomb_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_Bomb. null != null gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Bomb_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_BombV2, with the same body as the Ability_Bomb conversion
        /// stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_BombV2_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_BombV2. The two null operands compare equal.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_BombV2_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_BombV2. Its two null operands make != false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_BombV2_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_BombV2_WorkerThread. The WorkerThread suffix changes nothing
        /// in the body.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_BombV2_WorkerThread_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_BombV2_WorkerThread, computing true from two nulls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_BombV2_WorkerThread_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_BombV2_WorkerThread, computing false from two nulls.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_BombV2_WorkerThread_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_Bomb_WorkerThread. It follows the same declare, convert,
        /// construct, Invoke twice order as the rest.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Bomb_WorkerThread_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_Bomb_WorkerThread. == on two nulls stores true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Bomb_WorkerThread_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_Bomb_WorkerThread. != on two nulls stores false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Bomb_WorkerThread_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Grenade. The name lacks the Ability prefix that most stubs carry,
        /// but the body is the same.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Grenade_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Grenade, referencing UnityEngine.Object's == with two null operands,
        /// which gives true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Grenade_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Grenade, referencing UnityEngine.Object's != with two null operands,
        /// which gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Grenade_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for GrenadeBuilding. Converting its null operand yields false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_GrenadeBuilding_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for GrenadeBuilding. It yields true for its null pair.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_GrenadeBuilding_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for GrenadeBuilding. It yields false for its null pair.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_GrenadeBuilding_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for AbilityBreakShield. The name has no underscore after Ability, and it
        /// is used exactly as written.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_AbilityBreakShield_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for AbilityBreakShield. Two nulls give true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_AbilityBreakShield_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for AbilityBreakShield. Two nulls give false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_AbilityBreakShield_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_Charge. Its operand is null, so the conversion gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Charge_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_Charge. Unity's == on two nulls gives true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Charge_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_Charge. Unity's != on two nulls gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Charge_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_Charge_WorkerThread, with the same body as the
        /// Ability_Charge conversion stub.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Charge_WorkerThread_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_Charge_WorkerThread. It stores true in a local that is never
        /// read.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Charge_WorkerThread_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for Ability_Charge_WorkerThread. It stores false in a local that is
        /// never read.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Charge_WorkerThread_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for AbilityCriticalAttack. Like each one, it builds its invoker from a
        /// single null argument.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_AbilityCriticalAttack_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for AbilityCriticalAttack. null == null gives true.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_AbilityCriticalAttack_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Inequality stub for AbilityCriticalAttack. null != null gives false.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_AbilityCriticalAttack_op_Inequality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            bool local_0 = (local_a != local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Conversion stub for Ability_Defense_Immune2RangeAttack. The name is used as it stands,
        /// and the body again depends only on UnityEngine.Object.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Defense_Immune2RangeAttack_op_Implicit() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            // The overloaded conversion on a null operand gives false, which matches every other
            // conversion stub here.
            bool local_0 = (bool)local_a;
            StaticFunctionInvoker<UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a);
            invoker.Invoke(null);
        }

        /// <summary>
        /// Equality stub for Ability_Defense_Immune2RangeAttack, the final method of this part of
        /// the partial class.
        /// </summary>
        [UnityEngine.Scripting.PreserveAttribute]
        public static void Mivador_Unit_Ability_Defense_Immune2RangeAttack_op_Equality() {
            UnityEngine.Object local_a = default(UnityEngine.Object);
            UnityEngine.Object local_b = default(UnityEngine.Object);
            // null == null gives true. As everywhere else, the result stays in the unread local_0.
            bool local_0 = (local_a == local_b);
            StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool> invoker = new StaticFunctionInvoker<UnityEngine.Object, UnityEngine.Object, bool>(null);
            invoker.Invoke(null, local_a, local_b);
            invoker.Invoke(null);
        }
    }
}
