/*
 * Serializable direction bit values: each cardinal uses one bit (1, 2, 4, 8) under three alias
 * names, and each diagonal ORs two bits.
 */
using System;

namespace LORVIRA
{
    [Serializable]
    public enum LocationEnum
    {
        Unknown = 0,
        Up_2d = 8, C12 = 8, North = 8,
        Down_2d = 2, C6 = 2, South = 2,
        Right_2d = 1, C3 = 1, East = 1,
        Left_2d = 4, C9 = 4, West = 4,
        /// <summary>
        /// For example, UpRight is 8 | 1 = 9, while Top and Bottom use bits above 8.
        /// </summary>
        UpRight = Up_2d | Right_2d,
        UpLeft = Up_2d | Left_2d,
        DownRight = Down_2d | Right_2d,
        DownLeft = Down_2d | Left_2d,
        NorthEast = UpRight,
        NorthWest = UpLeft,
        SouthEast = DownRight,
        SouthWest = DownLeft,
        Top = 64,
        Bottom = 128,
    }
}
