/*
 * Joins an int, float or string list into one string, with three overloads that share the same
 * loop. Each item is appended, and between items (never after the last) the separator is added
 * when it is non-empty, then a newline when requested. A null or empty list gives an empty string.
 */
using System.Collections.Generic;
using UnityEngine;

public static  class StringFormattableUtil
{
    public static string ListToString(List<int> list_value, string splitmark = ",", bool newline_for_each_value = true)
    {
        if (null == list_value || 0 == list_value.Count)
        {
            return string.Empty;
        }

        string tmp_string_value = string.Empty;
        int list_count = list_value.Count;
        int last_count = list_count - 1;

        for (int x = 0; x < list_count; ++x)
        {
            // For [1, 2, 3] with the defaults the result is 1, newline, 2, newline, 3; with
            // splitmark "-" and no newlines it is 1-2-3.
            tmp_string_value += list_value[x];
            if (x == last_count)
            {
                // Leaving at the last index keeps any trailing separator or newline off the
                // result.
                break;
            }else
            {
                if (!string.IsNullOrEmpty(splitmark))
                {
                    tmp_string_value += splitmark;
                }

                if (newline_for_each_value)
                {
                    tmp_string_value += "\n";
                }
            }
        }

        return tmp_string_value;
    }

    public static string ListToString(List<float> list_value, string float_format = "F4", string splitmark = ",", bool newline_for_each_value = true)
    {
        if (null == list_value || 0 == list_value.Count)
        {
            return string.Empty;
        }

        string tmp_string_value = string.Empty;
        int list_count = list_value.Count;
        int last_count = list_count - 1;

        for (int x = 0; x < list_count; ++x)
        {
            // float_format goes to float.ToString, so the default F4 turns 1.5 into 1.5000, using
            // the current culture's decimal separator.
            tmp_string_value += list_value[x].ToString(float_format);
            if (x == last_count)
            {
                break;
            }
            else
            {
                if (!string.IsNullOrEmpty(splitmark))
                {
                    tmp_string_value += splitmark;
                }

                if (newline_for_each_value)
                {
                    tmp_string_value += "\n";
                }
            }
        }

        return tmp_string_value;
    }

    public static string ListToString(List<string> list_value, string splitmark = ",", bool newline_for_each_value = true)
    {
        if (null == list_value || 0 == list_value.Count)
        {
            return string.Empty;
        }

        string tmp_string_value = string.Empty;
        int list_count = list_value.Count;
        int last_count = list_count - 1;

        for (int x = 0; x < list_count; ++x)
        {
            // A null element contributes no text, but separators still surround it, so ["a", null,
            // "b"] without newlines yields "a,,b".
            tmp_string_value += list_value[x];
            if (x == last_count)
            {
                break;
            }
            else
            {
                if (!string.IsNullOrEmpty(splitmark))
                {
                    tmp_string_value += splitmark;
                }

                if (newline_for_each_value)
                {
                    tmp_string_value += "\n";
                }
            }
        }

        return tmp_string_value;
    }
}
