// Stand-in for Unity.Mathematics: the math functions and vector types the game names.
namespace Unity.Mathematics
{
    public static class math
    {
        public static int max(int x, int y)
        {
            return x > y ? x : y;
        }
    }

    public struct bool2
    {
    }

    public struct bool2x2
    {
    }

    public struct quaternion
    {
    }
}
