// Stand-in for CRI ADX2 (CriWare Atom): the sound-source component. Nothing is heard; cue, volume and play state are kept.
using System.Collections.Generic;
using UnityEngine;

public class CriAtomSource : MonoBehaviour
{
    public enum Status
    {
        Stop,
        Playing,
    }

    public string cueName = "";
    public string cueSheet = "";
    public float volume = 1f;
    public bool loop;
    public bool use3dPositioning;

    readonly Dictionary<string, float> aisacControls = new Dictionary<string, float>();
    CriAtomExPlayer exPlayer;

    public CriAtomExPlayer player
    {
        get { return exPlayer ??= new CriAtomExPlayer(); }
    }

    public Status status { get; private set; }

    public CriAtomExPlayback Play()
    {
        return Play(cueName);
    }

    public CriAtomExPlayback Play(string cueName)
    {
        // The cueName argument is ignored in this stub; CRI's Play(string) starts the named cue.
        status = Status.Playing;
        return new CriAtomExPlayback();
    }

    public void Stop()
    {
        status = Status.Stop;
    }

    public void SetAisacControl(string controlName, float value)
    {
        aisacControls[controlName] = value;
    }
}
