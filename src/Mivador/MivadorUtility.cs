/*
 * Swaps two variables of any type through their references.
 */
namespace Mivador
{
    public static class MivadorUtility
    {
        public static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }
    }
}
