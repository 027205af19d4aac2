/*
 * Turns a raw number into a rounded value with a unit by dividing it repeatedly by a base.
 */
using System;

namespace Mivador
{
    public static class FormatUtil
    {
        static string[] FileSizeUnits = { "B", "KB", "MB", "GB", "TB", "PB" };

        public static string Format(double rawdata, double numSystem, string[] units, int digits)
        {
            // Empty units, a non-positive base or non-positive data fall back to the rounded
            // number with no unit.
            if (units == null || units.Length == 0 || numSystem <= 0 || rawdata <= 0)
                return $"{System.Math.Round(rawdata, digits)}";
            int i =0;
            // Stops at the last unit, so larger values keep growing in that unit. For example,
            // 1,500,000 with base 1000 divides twice to 1.5 and picks MB.
            for (int last = units.Length - 1; i < last && rawdata >= numSystem; ++i)
                rawdata /= numSystem;
            return $"{System.Math.Round(rawdata, digits)} {units[i]}";
        }

        /// <summary>
        /// NOTE : 按 1000 进制换算.
        /// </summary>
        public static string FileSizeFormat(double filesize, int digits)
        {
            return Format(filesize, 1000.0, FileSizeUnits, digits);
        }
    }
}
