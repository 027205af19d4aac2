/*
 * Translates UI text and table values by querying DbUtil.active, selecting the column named by a
 * language code. That code comes from the cached suffix, which is detected from the system
 * language on first read, set by ChangeSuffix, or cleared by ResetSuffix so it is detected again.
 * LanguageCode converts between codes and a fixed index order. Lookup values are placed in quoted
 * SQL literals after their single quotes are doubled. GetLocalized retries with a fallback column,
 * while GetLocalizedWithStatus reports whether any value was found.
 */
using System.Data.Common;

using System;
using UnityEngine;
using UnityEngine.UI;

public static class LocalizeUtil
{
    /// <summary>
    /// Cached language code; an empty or null value means Suffix detects it again from the system
    /// language on its next read.
    /// </summary>
    private static string suffix;

    /// <summary>
    /// 当前翻译文本映射列名
    /// </summary>
    public static string Suffix
    {
        get
        {
            // The first read detects the language; later reads return the cache until ResetSuffix
            // clears it.
            if (string.IsNullOrEmpty(suffix))
            {
                suffix = GetLocalSuffix();
            }
            return suffix;
        }
    }

    /// <summary>
    /// These codes double as column names in the localization table, as LocalizeText shows. The
    /// index order differs from the declaration order, so GetLanguageCodeByIndex and
    /// GetLanguageIndexByCode must stay exact mirrors.
    /// </summary>
    public static class LanguageCode
    {
        public const string langCHS = "chs";
        public const string langCHT = "cht";
        public const string langEN = "en";
        public const string langDE = "de";
        public const string langJP = "jp";
        public const string langKO = "ko";
        public const string langFR = "fr";
        public const string langIT = "it";
        public const string langRU = "ru";
        public const string langES = "es";
        public const string langPT = "pt";

        /// <summary>
        /// For example, index 3 gives "jp", while index 11 or -1 falls to the default and gives
        /// "en".
        /// </summary>
        public static string GetLanguageCodeByIndex(int index)
        {
            switch (index)
            {
                case 0:
                    return langCHS;
                case 1:
                    return langCHT;
                case 2:
                    return langEN;
                case 3:
                    return langJP;
                case 4:
                    return langKO;
                case 5:
                    return langFR;
                case 6:
                    return langRU;
                case 7:
                    return langES;
                case 8:
                    return langPT;
                case 9:
                    return langDE;
                case 10:
                    return langIT;
                default:
                    return langEN;
            }
        }

        /// <summary>
        /// Unknown codes, including null, give 2, which is the index of "en", so an unknown code
        /// round-trips to English.
        /// </summary>
        public static int GetLanguageIndexByCode(string code)
        {
            switch (code)
            {
                case langCHS:
                    return 0;
                case langCHT:
                    return 1;
                case langEN:
                    return 2;
                case langJP:
                    return 3;
                case langKO:
                    return 4;
                case langFR:
                    return 5;
                case langRU:
                    return 6;
                case langES:
                    return 7;
                case langPT:
                    return 8;
                case langDE:
                    return 9;
                case langIT:
                    return 10;
                default:
                    return 2;
            }
        }
    }

    /// <summary>
    /// 更改翻译映射语言 (请使用LanguageCode定义的常量）
    /// </summary>
    /// <param name="target_languageCode"></param>
    public static void ChangeSuffix(string target_languageCode)
    {
        // With no default case, an unlisted code or null leaves the current suffix unchanged.
        switch (target_languageCode)
        {
            case LanguageCode.langCHS:
                suffix = LanguageCode.langCHS;
                break;
            case LanguageCode.langCHT:
                suffix = LanguageCode.langCHT;
                break;
            case LanguageCode.langEN:
                suffix = LanguageCode.langEN;
                break;
            case LanguageCode.langDE:
                suffix = LanguageCode.langDE;
                break;
            case LanguageCode.langJP:
                suffix = LanguageCode.langJP;
                break;
            case LanguageCode.langKO:
                suffix = LanguageCode.langKO;
                break;
            case LanguageCode.langFR:
                suffix = LanguageCode.langFR;
                break;
            case LanguageCode.langIT:
                suffix = LanguageCode.langIT;
                break;
            case LanguageCode.langRU:
                suffix = LanguageCode.langRU;
                break;
            case LanguageCode.langES:
                suffix = LanguageCode.langES;
                break;
            case LanguageCode.langPT:
                suffix = LanguageCode.langPT;
                break;
        }
    }

    public static void ResetSuffix()
    {
        // Setting it empty makes the next read of Suffix detect the system language again.
        suffix = string.Empty;
    }

    /// <summary>
    /// 翻译界面文字
    /// </summary>
    /// <param name="ui"></param>
    /// <param name="byName"></param>
    public static void LocalizeText(GameObject ui, bool byName = false)
    {
        // Without an active database the texts are left exactly as they are.
        if (DbUtil.active == null) return;

        // Passing true also collects Text components on inactive children.
        var textCs = ui.GetComponentsInChildren<Text>(true);
        foreach (var t in textCs)
        {
            // Blank texts are skipped, so they are never queried or overwritten.
            if (!string.IsNullOrWhiteSpace(t.text))
            {
                var content = string.Empty;
                // With byName the GameObject's name is the key, otherwise the current text is.
                var key = byName ? t.name : t.text;
                var sql = $"select {Suffix} from localization where cn = '{EscapeSql(key)}'";
                // content is set only when a non-null value is read. A key with no translation row
                // therefore turns the label's text into an empty string.
                DbUtil.active.Read(sql, reader => { if (!reader.IsDBNull(0)) content = reader.GetString(0); });
                t.text = content;
            }
        }
    }

    /// <summary>
    /// 获取系统语言字段翻译
    /// </summary>
    /// <returns></returns>
    private static string GetLocalSuffix()
    {
        // Plain Chinese is treated as simplified, and any language not listed becomes English.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.ChineseSimplified:
                return LanguageCode.langCHS;
            case SystemLanguage.Chinese:
                return LanguageCode.langCHS;
            case SystemLanguage.ChineseTraditional:
                return LanguageCode.langCHT;
            case SystemLanguage.German:
                return LanguageCode.langDE;
            case SystemLanguage.Japanese:
                return LanguageCode.langJP;
            case SystemLanguage.Korean:
                return LanguageCode.langKO;
            case SystemLanguage.French:
                return LanguageCode.langFR;
            case SystemLanguage.Italian:
                return LanguageCode.langIT;
            case SystemLanguage.Russian:
                return LanguageCode.langRU;
            case SystemLanguage.Spanish:
                return LanguageCode.langES;
            case SystemLanguage.Portuguese:
                return LanguageCode.langPT;
            default:
                return LanguageCode.langEN;
        }
    }

    /// <summary>
    /// 从表中查询映射对应语言字段，如果没有则返回key
    /// </summary>
    public static string GetLocalized(string table, string column, string id, string val)
    {
        // Without a database the value is returned as given, not trimmed as in the final return.
        if (DbUtil.active == null) return val;
        string result = null;
        var sql = $"select {column} from {table} where {id} = '{EscapeSql(val)}'";
        DbUtil.active.Read(sql, reader => { if (!reader.IsDBNull(0)) result = reader.GetString(0); });
        // The fallback runs when nothing non-null or only an empty string was read. "cht" falls
        // back to "chs" and every other column falls back to "en". For example, a missing "de"
        // entry retries with "en".
        if (string.IsNullOrEmpty(result))
        {
            if (column == LanguageCode.langCHT)
            {
                column = LanguageCode.langCHS;
            }
            else
            {
                column = LanguageCode.langEN;
            }
            sql = $"select {column} from {table} where {id} = '{EscapeSql(val)}'";
            DbUtil.active.Read(sql, reader => { if (!reader.IsDBNull(0)) result = reader.GetString(0); });
        }
        // The trimmed key is returned only when neither query read a non-null value. A value that
        // was read as an empty string is returned as is.
        return result ?? val.Trim();
    }

    /// <summary>
    /// 从表中查询映射对应语言字段，如果没有则返回key
    /// </summary>
    public static (bool, string) GetLocalizedWithStatus(string table, string column, string id, string val)
    {
        // There is no fallback column here. status becomes true only when a non-null value is
        // read, and result keeps the trimmed key otherwise, even without a database.
        var status = false;
        var result = val.Trim();
        if (DbUtil.active == null) return (status, result);
        var sql = $"select {column} from {table} where {id} = '{EscapeSql(val)}'";
        DbUtil.active.Read(sql, reader =>
        {
            if (!reader.IsDBNull(0))
            {
                result = reader.GetString(0);
                status = true;
            }
        });
        return (status, result);
    }

    private static string EscapeSql(string value)
    {
        // Single quotes are doubled so the value stays inside its quoted literal; for example,
        // O'Neil becomes O''Neil. Null passes through as null.
        return value?.Replace("'", "''");
    }
}
