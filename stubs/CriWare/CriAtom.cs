// Stand-in for CRI ADX2 (CriWare Atom): the cue-sheet registry component. Nothing is loaded or heard; the sheets registered are kept by name.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomCueSheet
{
    public string name;
    public string acbFile;
    public string awbFile;
}

public class CriAtom : MonoBehaviour
{
    static readonly Dictionary<string, CriAtomCueSheet> cueSheets = new Dictionary<string, CriAtomCueSheet>();

    public static CriAtomCueSheet AddCueSheet(string name, string acbFile, string awbFile, Object dummy = null)
    {
        var cueSheet = new CriAtomCueSheet { name = name, acbFile = acbFile, awbFile = awbFile };
        cueSheets[name] = cueSheet;
        return cueSheet;
    }

    public static CriAtomCueSheet GetCueSheet(string name)
    {
        cueSheets.TryGetValue(name, out var cueSheet);
        return cueSheet;
    }

    public static void RemoveCueSheet(string name)
    {
        cueSheets.Remove(name);
    }
}
