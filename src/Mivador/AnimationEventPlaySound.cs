/*
 * Plays named sound effects requested by animation events, either by forwarding them to a
 * UnitPlaySound or, when none is set, by loading clips from Resources under "SoundEffect/" into a
 * local AudioSource. Awake creates a 3D AudioSource if none is assigned and looks for a
 * UnitPlaySound among the children. LoadDefaultSoundPlayerForUnit can attach one later by
 * instantiating a prefab under a unit and wiring it into both this component and the unit. The
 * profile overload chooses between the single-clip path and the random-clip path.
 */
using UnityEngine;

namespace Mivador
{
    public class AnimationEventPlaySound : MonoBehaviour
    {
        [SerializeField] AudioSource AS;

        public UnitPlaySound UPS;

        /// <summary>
        /// Animation事件呼叫這個函數，用來播放一個指定名稱的音效
        /// </summary>
        public void PlaySound(string SE)
        {
            if (UPS != null)
            {
                UPS.PlaySound(SE);
                return;
            }

            // The local AudioSource plays only when no UPS is set, so one event sounds once.
            if (null == AS)
            {
                return;
            }
            else
            {
                AudioClip clip = Resources.Load<AudioClip>("SoundEffect/" + SE);
                AS.clip = clip;
                AS.Play();
            }
        }

        /// <summary>
        /// A null profile is ignored. UPS receives the whole profile, so the random-or-fixed choice
        /// is made here only for the local AudioSource.
        /// </summary>
        public void PlaySound(Unit.TroopUnitSoundProfile profile)
        {
            if (profile == null)
                return;
                
            if (UPS != null)
            {
                UPS.PlaySound(profile);
            }
            else
            {
                if (profile.IsRandomSound)
                    PlayRandomSound(profile.SoundName);
                else
                    PlaySound(profile.SoundName);
            }
        }

        public void PlayRandomSound(string SE)
        {
            if (UPS != null)
            {
                UPS.PlayRandomSound(SE);
                return;
            }

            // Every clip under that Resources path is loaded and one is chosen. The int overload
            // of Random.Range excludes its upper bound, so with three clips index is 0, 1 or 2.
            AudioClip[] clip = Resources.LoadAll<AudioClip>("SoundEffect/" + SE);
            int index = UnityEngine.Random.Range(0, clip.Length);
            AS.clip = clip[index];
            AS.Play();
        }

        void Awake()
        {
            if (null == AS)
            {
                // These settings apply only to an AudioSource created here; an AudioSource
                // assigned in the inspector keeps its own values.
                AS = this.gameObject.AddComponent<AudioSource>();
                AS.maxDistance = 80f;
                AS.playOnAwake = false;
                AS.spatialBlend = 1f; // 3D
            }
            if (null == UPS)
            {
                UPS = this.GetComponentInChildren<UnitPlaySound>();
            }
        }

        // 對於特定類型的 model，可以直接這裡加
        public static void LoadDefaultSoundPlayerForUnit(Unit.TroopUnit unit)
        {
            if (unit == null)
                return;

            // A unit that already has a UnitSound is left unchanged, so repeated calls don't stack
            // prefab copies under it.
            if (unit.UnitSound != null)
                return;
            
            GameObject go_UnitPlayer = Instantiate(Resources.Load<GameObject>("SoundEffect/UnitSoundPlayer"));
            go_UnitPlayer.transform.SetParent(unit.transform);
            go_UnitPlayer.transform.localPosition = Vector3.zero;
            UnitPlaySound ups = go_UnitPlayer.GetComponent<UnitPlaySound>();
            // The lookup is on the unit's own GameObject, not its children, so the new UPS is
            // wired only into a component found there.
            AnimationEventPlaySound aeps = unit.GetComponent<AnimationEventPlaySound>();
            if (aeps != null)
            {
                aeps.UPS = ups;
            }
            unit.UnitSound = ups;
        }

    }



}
