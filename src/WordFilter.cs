/*
 * Detects and masks blocked words in player text. Init loads, once per run, every TextAsset under
 * Resources/WordFilter into ListMatchWord, one word per line, sorted longest first. CheckStr and
 * ReplaceStr both strip separators and lowercase the input before substring tests. ReplaceStr then
 * masks each hit in the original string using a pattern that tolerates separators between letters,
 * so spacing and case outside the matches survive. LoadMatchWord builds the alternative single
 * string MatchWord from the same assets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Text.RegularExpressions;

public class WordFilter
{
    /// <summary>
    /// 默认替换字符串
    /// </summary>
    private static readonly string DefaultReplaceStr = "*";
    /// <summary>
    /// Holds all word assets joined into one string, with newlines turned into '|', as built by
    /// LoadMatchWord.
    /// </summary>
    private static string MatchWord = "";
    /// <summary>
    /// 匹配词汇lsit
    /// </summary>
    private static List<string> ListMatchWord = new List<string>();
    /// <summary>
    /// 正则待替换分隔符
    /// </summary>
    private static readonly string _RegexDefinedSeparator =
        @"[\s\$\(\)\*\+\.\?\\\^/\{\}\|\[\],，。？·~`!@#%&\-=—_'<>！@、￥…（）【】、‘’“”；'';:：""]";
    /// <summary>
    /// 控制在游戏运行时只运行一次，后续继续调用不进行操作
    /// </summary>
    private static bool _init = false;


    /// <summary>
    /// 加载匹配词汇库
    /// 建议分割符使用不会出现的特殊符号，且请避免正则表达式中已经定义的分割符，分割符会被替换成*（如果替换字符这里是*），所以尽量不要使用数字等字符作为分割符
    /// </summary>
    public static void LoadMatchWord(params string[] separate)
    {
        // With no argument, "、" is appended after each asset.
        if (separate.Length == 0)
        {
            separate = new string[] { "、" };
        }

        MatchWord = "";
        var arrWordFilter = Resources.LoadAll<TextAsset>("WordFilter");
        foreach (var item in arrWordFilter)
        {
            // A separator follows every asset, including the last one, which is why one trailing
            // character is cut off below.
            MatchWord += item.text;
            MatchWord += separate[0];
        }

        MatchWord = MatchWord.Replace("\r", "");
        MatchWord = MatchWord.Replace("\n", "|");
        // For example, assets "a\nb" and "c" become "a\nb、c、", then "a|b、c"; the last character
        // removed is the trailing separator.
        MatchWord = MatchWord.Substring(0, MatchWord.Length - 1);
    }

    /// <summary>
    /// 使用换行分割符加载所有匹配词汇表-List
    /// </summary>
    public static void LoadMatchWordList(params string[] separate)
    {
        if (separate.Length == 0)
        {
            // The default newline keeps the last line of one asset from merging with the first
            // line of the next.
            separate = new string[] { "\n" };
        }

        ListMatchWord = new List<string>();
        var arrWordFilter = Resources.LoadAll<TextAsset>("WordFilter");
        var matchWord = "";
        foreach (var item in arrWordFilter)
        {
            matchWord += item.text;
            matchWord += separate[0];
        }

        matchWord = matchWord.Replace("\r", "");
        // Carriage returns were removed first, so files with CRLF line endings split cleanly on
        // "\n".
        ListMatchWord.AddRange(matchWord.Split(new string[] { "\n" }, System.StringSplitOptions.None));
        // 移除不符合规定格式的元素（空或者换行什么的）
        ListMatchWord.RemoveAll(i => string.IsNullOrWhiteSpace(i));
        // Longest first, so ReplaceStr masks a longer word before any shorter word contained in
        // it.
        ListMatchWord.Sort((i, j) => { return j.Length - i.Length; });
    }


    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="forceInit">是否强制重新加载初始化数据</param>
    public static void Init(bool forceInit = false)
    {
        // After the first load this returns immediately unless forceInit asks for a reload.
        if (_init && !forceInit)
        {
            return;
        }

        LoadMatchWordList();
        _init = true;
    }

    /// <summary>
    /// 预处理字符串
    /// </summary>
    public static string preprocessString(string str)
    {
        // 1.删除已经定义好的分割符
        str = Regex.Replace(str, _RegexDefinedSeparator, "");

        // 2.将文本中英文大写转换成小写
        str = str.ToLower();

        // For example, "B.a d" becomes "bad", matching the list entry "bad".
        return str;
    }

    /// <summary>
    /// 替换关键字,防止简单的规则被规避：  割小麦6666(正则表达式:生|割小麦6666|麦),正则表达式巧妙的方式：利用两个字之间部分内容
    /// </summary>
    /// <param name="str">需要替换的整体字符</param>
    /// <param name="keyWord">需要检索的字段</param>
    /// <param name="replace">需要替换的字符怎么替换（替换成xxx）</param>
    public static string ReplaceWordWithSeparator(string str, string keyWord, string replace = "")
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }

        if (string.IsNullOrEmpty(keyWord))
        {
            return str;
        }

        // Each letter after the first is preceded by the separator class and '*', meaning zero or
        // more separators. For example, "abc" also matches "a b-c" or "a，，b c".
        string regexStr = keyWord[0].ToString();
        for (int i = 1; i < keyWord.Length; i++)
        {
            regexStr += _RegexDefinedSeparator;
            regexStr += '*';
            regexStr += keyWord[i];
        }

        str = Regex.Replace(str, regexStr, new MatchEvaluator((Match match) =>
        {
            // Each match becomes replace[0] repeated for the match's full length, so separators
            // inside it are masked too and the length is kept; an empty replace deletes the match.
            return string.IsNullOrEmpty(replace) ? "" : new string(replace[0], match.Value.Length);
        }), RegexOptions.IgnoreCase);
        return str;
    }

    /// <summary>
    /// 验证内容,true为含有敏感词，false不含有敏感词
    /// </summary>
    /// <param name="str">验证内容</param>
    public static bool CheckStr(string str, bool forceInit = false)
    {
        // Logs the Milliseconds component of the elapsed time on both return paths.
        System.DateTime dateTime = System.DateTime.Now;
        str = preprocessString(str);
        Init(forceInit);
        foreach (var filterWord in ListMatchWord)
        {
            // This is a plain substring test on the preprocessed text, and the first hit returns
            // true.
            if (str.Contains(filterWord))
            {
                Debug.Log((System.DateTime.Now - dateTime).Milliseconds);
                return true;
            }
        }

        Debug.Log((System.DateTime.Now - dateTime).Milliseconds);
        return false;
    }

    /// <summary>
    /// 替换内容
    /// </summary>
    /// <param name="str">需要检测的字符</param>
    public static string ReplaceStr(string str, string replaceStr = "*")
    {
        Init();

        // Hits are found on a preprocessed copy, but replacement works on the original string with
        // the separator-tolerant pattern, so unmatched text keeps its spacing and case.
        List<string> ListWord = new List<string>();
        string tempStr = preprocessString(str);
        foreach (var filterWord in ListMatchWord)
        {
            if (tempStr.Contains(filterWord))
            {
                ListWord.Add(filterWord);
            }
        }

        foreach (var matchWord in ListWord)
        {
            // Only the first character of replaceStr is used as the mask character.
            str = ReplaceWordWithSeparator(str, matchWord, replaceStr);
        }

        return str;
    }
}
