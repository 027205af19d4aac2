using UnityEngine;

namespace Mivador.UI
{
    /// <summary>
    /// Random hero names from the Data_Name table, whose rows "Hero_RandomName_0",
    /// "Hero_RandomName_1", … hold one name each. A language column without the name falls back as
    /// LocalizeUtil.GetLocalized does; with no such rows the key itself is returned.
    /// </summary>
    public static class UI_Hero_RandomName
    {
        private const string KeyPrefix = "Hero_RandomName_";

        private static int _nameCount = -1;

        /// <summary>
        /// Counted once, by reading the keys in turn until one has no English name.
        /// </summary>
        private static int NameCount
        {
            get
            {
                if (_nameCount < 0)
                {
                    string table = LocalizeDB.GetTableName(LocalizeDB.Table.Data_Name);
                    int count = 0;
                    while (LocalizeUtil.GetLocalizedWithStatus(table, LocalizeUtil.LanguageCode.langEN, "KeyText", KeyPrefix + count).Item1)
                    {
                        count++;
                    }
                    _nameCount = count;
                }
                return _nameCount;
            }
        }

        public static string GetLocalizeName()
        {
            return GetRandomName(LocalizeUtil.Suffix);
        }

        public static string GetEnglishName()
        {
            return GetRandomName(LocalizeUtil.LanguageCode.langEN);
        }

        public static string GetChinessSimplifiedName()
        {
            return GetRandomName(LocalizeUtil.LanguageCode.langCHS);
        }

        private static string GetRandomName(string column)
        {
            string key = KeyPrefix + Random.Range(0, Mathf.Max(1, NameCount));
            return LocalizeUtil.GetLocalized(LocalizeDB.GetTableName(LocalizeDB.Table.Data_Name), column, "KeyText", key);
        }
    }
}
