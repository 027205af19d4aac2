using Mivador.UI;
using UnityEngine;
using LORVIRA;
using LORVIRA.UI;
using NavMeshComponents.SampleScenes;
using System.Collections.Generic;
using System.Linq;
using Mivador.Unit;
using Pathfinding;

namespace Mivador.Unit
{
    public class TroopUnitBattleArtillery : TroopUnitBattleRange
    {
        protected TroopUnitArtillery unit;
        private readonly List<MeshRenderer> bodyParts = new();

        protected override void OnAwake()
        {
            LoadFlashPrefab();
            LoadWorldUIPrefab();
            if (TroopUnitReference is TroopUnitArtillery artillery)
                unit = artillery;
            else
                Debug.LogError("TroopUnit should be an Artillery!", TroopUnitReference);
            TroopUnitReference.GetComponentsInChildren(bodyParts);
        }

        protected override void OnDestruction()
        {
            DestroyWorldUI();
        }
        #region AmmoUI
        private static ArtilleryWorldUI worldUIPrefab;
        private const string worldUIPath =
            "Assets/Games/Module/Troop/TroopAbility/Ability_ArtilleryArrow/Prefabs/ArtilleryWorldUI.prefab";
        private ArtilleryWorldUI worldUI;
        public ArtilleryWorldUI AmmoUI {
            get {
                // The display is built lazily on first access and stays null until both the prefab
                // has loaded and a world canvas exists, so callers must handle a null result.
                if (!worldUI && worldUIPrefab && CurrentBaseT<WorldCanvasCurrent>.current)
                {
                    worldUI = Instantiate(worldUIPrefab, CurrentBaseT<WorldCanvasCurrent>.current.transform);
                    worldUI.Initialize(transform, Artillery.Ammos);
                    // The display starts hidden; showing it is left to the caller.
                    worldUI.gameObject.SetActive(false);
                }
                return worldUI;
            }
        }

        private async void LoadWorldUIPrefab()
        {
            // The prefab is static and shared by every artillery unit, so only the first instance
            // loads it.
            if (worldUIPrefab)
                return;
            var obj = await Utility.LoadAssetAsync<GameObject>(worldUIPath);
            if (obj)
                worldUIPrefab = obj.GetComponent<ArtilleryWorldUI>();
        }

        private void DestroyWorldUI()
        {
            if (worldUI)
                Destroy(worldUI.gameObject);
        }
        #endregion

        protected virtual void Update()
        {
            // Fading runs only once a property block holding "_Tint" exists; nothing in this class
            // creates or fills mpb, so Update stays idle until that happens.
            if (mpb is not { } || !mpb.HasFloat(tint))
                return;
            FadeTint();
        }
        #region Tint effect
        private const string tint = "_Tint";
        private MaterialPropertyBlock mpb;

        private void FadeTint()
        {
            float tintValue = mpb.GetFloat(tint);
            // Once the tint reaches 0, the renderers are no longer rewritten every frame.
            if (Mathf.Approximately(tintValue, 0))
                return;
            // The tint drops 5 units per second, so a tint of 1 fades out in 0.2 seconds; Max
            // keeps it from going below 0.
            tintValue -= Time.deltaTime * 5f;
            mpb.SetFloat(tint, Mathf.Max(tintValue, 0));
            foreach (MeshRenderer bodyPart in bodyParts)
                bodyPart.SetPropertyBlock(mpb);
        }

        public void FlashColor()
        {
            if (flashSfx)
                Destroy(Instantiate(flashSfx, transform.position, Quaternion.identity).gameObject, 2f);
        }
        #endregion
        #region Flash effect
        private static ParticleSystem flashSfx;
        private const string flashPath = "Assets/Games/effect/skill/Reload/Reload.prefab";

        private async void LoadFlashPrefab()
        {
            if (flashSfx)
                return;
            var prefab = await Utility.LoadAssetAsync<GameObject>(flashPath);
            if (prefab)
                flashSfx = prefab.GetComponent<ParticleSystem>();
        }
        #endregion
        #region Photon Network
        public void SyncAmmo()
            => unit.PunSyncAmmo(Artillery.Ammos.Select(m => m.Count).ToArray());
        #endregion
        protected void SendTutorialMessage()
        {
            // Completes the manual-confirm step only while the tutorial has not yet gone past it.
            if (TroopAbilityBase.TutorialEnabled && TutorialManager.CurrentTutorial <= TutorialManager.TutorialType.MOUSE_ARTILLERY_MANUAL_CONFIRM)
                Share<MessageCenter>.shared.SendMessage("WM_TUTORIAL_COMPLETE", TutorialManager.TutorialType.MOUSE_ARTILLERY_MANUAL_CONFIRM, null);
        }
        [System.Serializable]
        protected class AmmoConfig
        {
            public GameObject Prefab, Fake;
            public int Count, Damage;
            public float DamageRadius = 2f;
        }
    }
}
