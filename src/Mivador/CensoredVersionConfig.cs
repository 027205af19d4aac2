/*
 * Picks the censored region once, before the first scene loads, by reading a JSON text asset from
 * Resources. It then applies the CensoredSetting asset named after that region. CensoredVersion
 * stays NONE when the asset is missing, when the region does not parse, or when reading throws.
 * CensoredVersion_Hide compares against it in Awake.
 */
using UnityEngine;
using System;

namespace Mivador
{
public class CensoredVersionConfig
{
    public static CensoredVersionEnum CensoredVersion = CensoredVersionEnum.NONE;

    [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
    static void Init()
    {
        try
        {
            TextAsset configAsset = Resources.Load<TextAsset>("Censor/CensoredVersionJson");
            if (null != configAsset)
            {
                CensoredVersionJson config = JsonUtility.FromJson<CensoredVersionJson>(configAsset.text);
                // Parsing ignores case, so "china" gives CHINA. Numeric strings such as "86" also
                // parse.
                if (config != null && Enum.TryParse(config.CensoredRegion, true, out CensoredVersionEnum value))
                {
                    CensoredVersion = value;
                }
            }
        }
        catch
        {
            CensoredVersion = CensoredVersionEnum.NONE;
        }

        Debug.LogErrorFormat("Current censored version code is {0}", CensoredVersion);
        if (CensoredVersion != CensoredVersionEnum.NONE)
        {
            // The asset path is built from the enum name, for example Censor/CHINA for CHINA.
            var _setting = Resources.Load<CensoredSetting>("Censor/" + CensoredVersionConfig.CensoredVersion.ToString());
            if (null != _setting)
            {
                _setting.Apply();
            }
        }
    }

    /// <summary>
    /// JsonUtility needs this class to be serializable and the public field name to match the JSON
    /// key.
    /// </summary>
    [Serializable]
    public class CensoredVersionJson
    {
        public string CensoredRegion;
    }

    public enum CensoredVersionEnum
    {
        NONE = 0,
        ESRB_USA = 1,
        PEGI_UK = 44,
        OLFC_AUSTRALIA = 61,
        CERO_JAPAN = 81,
        GRAC_KOREA = 82,
        CHINA = 86,
    }
}
}
