// Stand-in for CRI ADX2 (CriWare Atom): the low-level player, playback handle and ACF queries. Nothing is heard; parameters set are kept.
using System.Collections.Generic;

public static class CriAtomEx
{
    public enum Parameter
    {
        BandpassFilterCofHigh,
    }

    public struct AisacControlInfo
    {
        public string name;
    }
}

public struct CriAtomExPlayback
{
}

public class CriAtomExPlayer
{
    readonly Dictionary<string, string> selectorLabels = new Dictionary<string, string>();
    float bandpassCofHigh = 1f;
    bool faderAttached;
    int fadeInTimeMs;
    int fadeOutTimeMs;

    public void AttachFader()
    {
        faderAttached = true;
    }

    // Nothing plays, so no fade is ever under way.
    public bool IsFading()
    {
        return false;
    }

    public void SetFadeInTime(int ms)
    {
        fadeInTimeMs = ms;
    }

    public void SetFadeOutTime(int ms)
    {
        fadeOutTimeMs = ms;
    }

    public void SetBandpassFilterParameters(float cofLow, float cofHigh)
    {
        bandpassCofHigh = cofHigh;
    }

    public float GetParameterFloat32(CriAtomEx.Parameter id)
    {
        return bandpassCofHigh;
    }

    public void SetSelectorLabel(string selector, string label)
    {
        selectorLabels[selector] = label;
    }

    public void Update(CriAtomExPlayback playback)
    {
    }
}

// No ACF is registered, so it holds no AISAC controls.
public static class CriAtomExAcf
{
    public static int GetNumAisacControls()
    {
        return 0;
    }

    public static bool GetAisacControlInfo(ushort index, ref CriAtomEx.AisacControlInfo info)
    {
        return false;
    }
}
