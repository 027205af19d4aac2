// The sound manager a scene with music keeps (AudioMgr, current while the scene lives: the main menu, the
// battles, the sandbox): its music, UI and ambient sources, which the volume settings reach, and the
// ambient sound a map's terrain plays (one, which every terrain falls back to). The first one keeps its
// music and UI sources for the whole game. Nothing is heard (CRI stand-ins).
using System.Collections.Generic;
using Mivador;
using Mivador.Unit;

namespace Host
{
    public static partial class Scenes
    {
        static AudioMgr Audio()
        {
            var audio = Build.Object<AudioMgr>("AudioMgr");
            // Units' sounds: the sixteen nearest the listener play.
            audio.MaxAudioSource = 16;
            audio.BgmSource = Build.Object<CriAtomSource>("Bgm", audio.transform);
            audio.CriUISound = Build.Object<CriAtomSource>("UISound", audio.transform);
            audio.CriUIEnvSound = Build.Object<CriAtomSource>("EnvSound", audio.transform);
            audio.SETroopOnSelect = new List<AudioMgr.ItemSETroopOnSelect>();
            audio.SEEnvironment = new List<AudioMgr.ItemSETroopOnSelect>
            {
                new AudioMgr.ItemSETroopOnSelect { Key = "Plain", Profile = new TroopUnitSoundProfile { CriCueSheet = "Env", CriCueName = "Env_Plain" } },
            };
            return audio;
        }
    }
}
