/*
 * Declares everything a troop ability exposes: identity and UI text, icons and a hotkey, level
 * limits, charge count and cooldown, and ownership by a hero and by a troop. Its lifecycle hooks
 * cover learning, troop creation and readiness, special status entry, triggering, activation with
 * custom data, interruption and finish. GetSaveData returns the state to persist.
 */
using UnityEngine;

namespace Mivador.Unit {
    public interface ITroopAbility {
        GameObject GO { get; }
        int AbilityLevel { get; set; }
        int AttackStars { get; }
        string Description { get; set; }
        string AbilityID { get; set; }
        string GroupID { get; set; }
        string AbilityName { get; set; }  // This string must be placed as IT2.SkillID

        /// <summary>
        /// Separate integer ID, kept alongside the string AbilityID.
        /// </summary>
        int NetworkID { get; set; }

        string Title { get; set; }  // This string must be placed as IT2.SkillTitle

        Sprite UIIcon { get; set; }
        Sprite UIIconPressed { get; set; }
        Sprite UIIconDisabled { get; set; }

        KeyCode HotKey { get; set; }

        bool IsUpgradable { get; }

        bool Shared { get; }

        int MaxCount { get; set; }

        int Count { get; set; }

        float CD { get; set; }
        float Percent { get; }
        bool Available { get; }
        bool CanRestore { get; set; }
        bool AvailableInPossessMode { get; set; }

        /// <summary>
        /// CurrentMaxLevel and MaxLevel are separate read-only ceilings.
        /// </summary>
        int CurrentMaxLevel { get; }
        int MaxLevel { get; }

        bool NeedUnlock { get; }

        HeroSaveData HeroOwner { get; set; }

        Troop TroopOwner { get; set; }

        /// <summary>
        /// Enum type nested in TroopAbilityBase.
        /// </summary>
        TroopAbilityBase.TroopAbilityTypeEnum AbilityType { get; }
        GameObject AssocatedPrefab { get; set; }

        // Propert can be changed
        float Duration { get; set; }

        void Init();
        void InitKeepCount();

        void StartCD(int AvailableCountDecrement);
        void ResetCD();

        void Restore();

        bool Interrupt();

        bool OnTroopSpecialStatusEnter(Troop t, string statusName);

        bool OnShown(Troop t);  // For queued ability manager handling
        /// <summary>
        /// Takes a one-based level.
        /// </summary>
        void OnLearn(HeroSaveData hero, int levelStartFrom1);
        void OnTroopCreate(Troop t);
        void OnTroopUnitsReady(Troop t);
        void OverwriteGameObjectData(GameObject go, int level);

        /// <summary>
        /// curLevel and preLevel both default to -1 when omitted.
        /// </summary>
        void EffectOnUnit(TroopUnit tu, int curLevel = -1, int preLevel = -1);

        void OnTrigger(Troop t);

        void OnActive(Troop t, object customData);
        void OnInterruption(Troop t);

        void OnFinish(Troop t);

        /// <summary>
        /// Also takes a one-based level.
        /// </summary>
        int DogTagsByLevelStartFrom1(int level);

        AbilitySaveData GetSaveData();
    }
}
