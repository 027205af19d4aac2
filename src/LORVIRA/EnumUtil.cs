/*
 * Static helpers over enum types: they list an enum's values, count them, and turn a name into a
 * value, falling back to the first declared value when the name does not match.
 */
using System;
using System.Collections.Generic;

namespace LORVIRA
{
    public static class EnumUtil
    {
        /// <summary>
        /// 获取枚举所有值，使用迭代器
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static IEnumerable<T> GetValues<T>()
        {
            // Enum.GetValues builds its array with the enum's own element type, so the cast to T[]
            // succeeds; the values come back sorted by their underlying number.
            return (T[])Enum.GetValues(typeof(T));
        }

        /// <summary>
        /// 获取枚举长度
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static int GetLength<T>()
        {
            return Enum.GetValues(typeof(T)).Length;
        }

        /// <summary>
        /// 根据字符串获取枚举值，如果没有匹配的值，使用默认值（第一个值）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        public static T GetEnumFromString<T>(string name)
        {
            // TryParse also accepts numeric strings, so IsDefined is checked afterwards; for
            // example "99" parses but names no member, so the first value is returned instead.
            // With an enum that has no members, GetValue(0) throws.
            bool nameIsValid = Enum.TryParse(typeof(T), name, out object result);
            if (nameIsValid) nameIsValid &= Enum.IsDefined(typeof(T), result);
            if (!nameIsValid) result = Enum.GetValues(typeof(T)).GetValue(0);
            return (T)result;
        }
    }
}
