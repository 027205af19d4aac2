
/*
 * Provides null checks that can be called with extension syntax on any object, plus a test that a
 * double is a finite number.
 */
namespace Mivador {
    public static class PrimitiveTypeExtensions {
        /// <summary>
        /// 检测是否为 null
        /// </summary>
        public static bool IsNull(this object o) {
            return null == o;
        }

        /// <summary>
        /// 检测是否不为 null
        /// </summary>
        public static bool IsNotNull(this object o) {
            return false == IsNull(o);
        }

        /// <summary>
        /// Returns false for NaN and for either infinity; every other value passes, including zero
        /// and negatives.
        /// </summary>
        public static bool IsValidDouble(this double d) {
            return false == (double.IsNaN(d) || double.IsInfinity(d));
        }
    }
}
