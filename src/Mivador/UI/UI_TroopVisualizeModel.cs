/*
 * Drives the troop preview panel. The panel shows name, troop type, level, experience and portrait
 * from a HeroSaveData, plus a 3D preview that compares a target against the original. The original
 * comes from a hero (by selection index or redirect) or from a WFCTroopSpawnConfig (spawn-data
 * redirect), and VisualizeType records which one the model refresh should use. Redraws are
 * triggered by messages. Each preview rebuild runs as a coroutine with a real-time delay, stored
 * in current_visualize_process, and a new request stops the pending one so only the latest is
 * drawn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Mivador.UI
{
    public class UI_TroopVisualizeModel : MonoBehaviour, IMVCCallback
    {
        /// <summary>
        /// Selects which of org_hero or org_spawnConfig feeds
        /// WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH.
        /// </summary>
        public enum EnumVisualizeType
        {
            HERO_SAVE_DATA = 0,
            TROOP_SPAWN_CONFIG = 1,
        }

        [MVCMember]
		UI_TroopVisualizeView _view;

        public bool Init { get{ return init; } }
        private bool init = false;
        int last_selected_hero_index = 0;

        HeroSaveData org_hero;
        WFCTroopSpawnConfig org_spawnConfig;
        EnumVisualizeType VisualizeType;
        /// <summary>
        /// Appearance and model rebuilds share this one handle. Starting either kind stops a
        /// pending rebuild of the other kind as well.
        /// </summary>
        protected IEnumerator current_visualize_process;

        void IMVCCallback.OnMVCReady()
        {
            init = true;
        }
        [OnMessage ("WM_UI_HERO_SELECTION_CHANGE")]
        protected void OnHeroSelectChange(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Invalid Hero Index for TroopVisualizeModel when receiving Hero Selection Change Message");
                return;
            }

            last_selected_hero_index = (int)w;

            org_hero = GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[last_selected_hero_index];

            if (gameObject.activeInHierarchy)
            {
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH");
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH");
            }
        }

        [OnMessage ("WM_UI_EQUIPMENT_HERO_REDIRECT")]
        protected void OnHeroRedirect(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Invalid HeroSaveData for TroopVisualizeModel redirect!");
                return;
            }

            HeroSaveData hero = w as HeroSaveData;
            if (hero == null)
            {
                Debug.LogError("Invalid HeroSaveData for TroopVisualizeModel redirect!");
                return;
            }

            org_hero = hero;
            // Switches the model refresh back to hero data after any earlier spawn-config
            // redirect.
            VisualizeType = EnumVisualizeType.HERO_SAVE_DATA;

            if (gameObject.activeInHierarchy)
            {
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH");
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH");
            }
        }

        [OnMessage ("WM_UI_EQUIPMENT_SPAWN_DATA_REDIRECT")]
        protected void OnSpawnDataRedirect(object w = null, object l = null)
        {
            if (w == null)
            {
                Debug.LogError("Invalid HeroSaveData for TroopVisualizeModel redirect!");
                return;
            }
            WFCTroopSpawnConfig spawnData = w as WFCTroopSpawnConfig;
            if (spawnData == null)
            {
                Debug.LogError("Invalid HeroSaveData for TroopVisualizeModel redirect!");
                return;
            }

            org_spawnConfig = spawnData;
            // From here on, model refreshes compare against org_spawnConfig instead of org_hero.
            VisualizeType = EnumVisualizeType.TROOP_SPAWN_CONFIG;

            if (gameObject.activeInHierarchy)
            {
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH");
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH");
            }
        }

        /// <summary>
        /// After the delay, clears the spawn marks and destroys any earlier appearance objects.
        /// Only when the first entry of Type is a siege weapon does it spawn a preview: the raw
        /// SiegeUnit prefab if it has no TroopUnit, otherwise the unit's mesh converted by
        /// UnitObjectToSpawnMark. Other equipment only clears the preview.
        /// </summary>
        protected IEnumerator CoAppearanceRefresh(LORVIRA.Equipment.IEquipmentBase equipment,float refresh_delay = 0f)
        {
            if (refresh_delay > 0f)
            {
                // WaitForSecondsRealtime ignores Time.timeScale, so the delay still elapses while
                // the game is paused.
                yield return new WaitForSecondsRealtime(refresh_delay);
            }
            _view.PreviewSpawner.ClearSpawnMark();

            if (appearance_list == null)
            {
                appearance_list = new List<GameObject>();
            }
            else
            {
                // Destroying before Clear keeps the list from holding references to destroyed
                // objects.
                foreach (GameObject go in appearance_list)
                    Destroy(go);

                appearance_list.Clear();
            }

            if (equipment.Type [ 0 ] == LORVIRA.Equipment.EquipmentBase.EquipmentType.SiegeWeapon)
            {
                LORVIRA.Equipment.IEquipmentSiegeWeapon weapon = equipment as LORVIRA.Equipment.IEquipmentSiegeWeapon;

                if (weapon.SiegeUnit == null)
                {
                    Debug.LogError("Siege Equipment parameter SiegeUnit is null. Equipment Appearance Visualized Failed.");
                    yield break;
                }

                Mivador.Unit.TroopUnit unit = weapon.SiegeUnit.GetComponent<Mivador.Unit.TroopUnit> ();

                GameObject unitObject;
                if (unit == null)
                {
                    unitObject = Instantiate (weapon.SiegeUnit);
                }
                else
                {
                    unitObject = Instantiate (unit.UnitMesh);

                    unitObject = _view.PreviewSpawner.UnitObjectToSpawnMark(unitObject);
                }

                // Setting parent keeps the world position, so localPosition is reset to put the
                // unit exactly on the mark.
                unitObject.transform.parent = _view.PreviewSpawner.GOMark;
                unitObject.transform.localPosition = Vector3.zero;

                // Tracked so the next rebuild of any kind destroys it.
                appearance_list.Add (unitObject);
            }
           
        }

        [OnMessage ("WM_UI_EQUIPMENT_VISUALIZE_APPEARANCE_REFRESH")]
        protected void OnAppearanceRefresh(object w = null, object l = null)
        {
            // Unity cannot start a coroutine on an inactive object, so requests made while hidden
            // are dropped.
            if (!gameObject.activeInHierarchy)
                return;
                
            LORVIRA.Equipment.IEquipmentBase equipment = w as LORVIRA.Equipment.IEquipmentBase;
            if (equipment == null)
            {
                Debug.LogError("Invalid EquipmentData. Equipment Appearance Visualize Failed.");
                return;
            }

            if (current_visualize_process!=null)
            	StopCoroutine (current_visualize_process);

            current_visualize_process = CoAppearanceRefresh (equipment,_view.RefreshDelay);
            StartCoroutine (current_visualize_process);
        }

        protected IEnumerator CoModelRefresh(HeroSaveData target_hero,float refresh_delay = 0f)
        {
            if (refresh_delay > 0)
            {
                yield return new WaitForSecondsRealtime(refresh_delay);
            }
            if (appearance_list == null)
            {
                appearance_list = new List<GameObject>();
            }
            else
            {
                foreach (GameObject go in appearance_list)
                    Destroy(go);

                appearance_list.Clear();
            }
            
            // Compares target_hero against org_hero. When no override hero is sent, both sides are
            // the same hero.
            _view.PreviewSpawner.SetSpawnMarkWithCompare(new WFCTroopSpawnConfig(target_hero,null),new WFCTroopSpawnConfig(org_hero,null));
        }

        protected IEnumerator CoSpawnConfigModelRefresh(WFCTroopSpawnConfig target_config,float refresh_delay = 0f)
        {
            if (refresh_delay > 0)
            {
                yield return new WaitForSecondsRealtime(refresh_delay);
            }
            if (appearance_list == null)
            {
                appearance_list = new List<GameObject>();
            }
            else
            {
                foreach (GameObject go in appearance_list)
                    Destroy(go);

                appearance_list.Clear();
            }

            _view.PreviewSpawner.SetSpawnMarkWithCompare(target_config, org_spawnConfig);
        }

        [OnMessage ("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH")]
        protected void OnMsgModelRefresh(object w = null, object l = null)
        {
            // Any other value has no case and is ignored.
            switch (VisualizeType)
            {
                case EnumVisualizeType.HERO_SAVE_DATA:
                    OnModelRefresh(w, l);
                    break;
                case EnumVisualizeType.TROOP_SPAWN_CONFIG:
                    OnSpawnDataModelRefresh(w, l);
                    break;
            }
        }

        protected void OnModelRefresh(object w = null, object l = null)
        {
            if (!gameObject.activeInHierarchy)
                return;

            // The payload is an optional override. A null or non-hero payload falls back to
            // org_hero, so sending the message with no payload redraws the original.
            HeroSaveData hero = w as HeroSaveData;
            if (hero == null)
                hero = org_hero;

            if (hero == null)
            {
                Debug.LogError("Troop Visualize Failed! Invalid Hero Save Data!");
                return;
            }

            if (current_visualize_process!=null)
                StopCoroutine (current_visualize_process);

            current_visualize_process = CoModelRefresh (hero,_view.RefreshDelay);
            StartCoroutine (current_visualize_process);
        }

        protected void OnSpawnDataModelRefresh(object w = null, object l = null)
        {
            if (!gameObject.activeInHierarchy)
                return;

            // Same fallback as for heroes: without a WFCTroopSpawnConfig payload, the stored
            // org_spawnConfig is drawn.
            WFCTroopSpawnConfig spawnData = w as WFCTroopSpawnConfig;
            if (spawnData == null)
                spawnData = org_spawnConfig;

            if (spawnData == null)
            {
                Debug.LogError("Troop Visualize Failed! Invalid Hero Save Data!");
                return;
            }

            if (current_visualize_process!=null)
                StopCoroutine (current_visualize_process);

            current_visualize_process = CoSpawnConfigModelRefresh (spawnData, _view.RefreshDelay);
            StartCoroutine (current_visualize_process);
        }

        private string localize_table = "UI_Element";
        /// <summary>
        /// Objects spawned by appearance refreshes, destroyed at the start of the next rebuild.
        /// </summary>
        private List<GameObject> appearance_list = new List<GameObject>();

        [OnMessage ("WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH")]
        protected void OnPortraitRefresh(object w = null, object l = null)
        {
            if (!gameObject.activeInHierarchy)
                return;

            HeroSaveData hero = w as HeroSaveData;
            if (hero == null)
                hero = org_hero;

            if (hero == null)
            {
                Debug.LogError("Troop Visualize Failed! Invalid Hero Save Data!");
                return;
            }

            _view.TextName.text = hero.CustomizedPortrait.CharacterName;
            // For example, a UnitType that prints as Archer gives the key "Troop_Archer" in the
            // UI_Element table.
            string troopTypeKey = "Troop_" + hero.UnitType;
            _view.TextTroopType.text = LocalizeUtil.GetLocalized(localize_table, LocalizeUtil.Suffix, "KeyText", troopTypeKey);
            // Level is stored zero-based, so Level_StartsFrom0 = 0 is shown as "1".
            _view.TextLevel.text = (hero.Level_StartsFrom0 + 1).ToString();

            int xp = hero.Experience;
            int xp_need = GameReadOnlyDataMgr.shared.DataHeroExperience.Level2XP (hero.Level_StartsFrom0);

            _view.TextExp.text = string.Format ("{0}/{1}", xp, xp_need);
            // Multiplying by 1f forces float division. With xp = 30 and xp_need = 120 the fill is
            // 0.25, where integer division would give 0.
            _view.ImageBarExp.fillAmount = (xp*1f) / xp_need;

            MivadorTextureUtility.UpdateImage(_view.ImagePortrait,hero.CustomizedPortrait.TPortrait,true);

            // Copies per-troop-type offsets so each portrait is framed for its unit. If no helper
            // matches, the previous offsets stay.
            RectTransform helper = _view.PortraitHelper.FindRectTransformByHeroKey(hero.UnitType);
            if (helper != null)
            {
                _view.ImagePortrait.rectTransform.offsetMax = helper.offsetMax;
                _view.ImagePortrait.rectTransform.offsetMin = helper.offsetMin;
            }
        }

        void Awake()
        {
            MessageCenter.shared.Register (this,true);
        }

        void OnEnable()
        {
            if (!init)
                return;

            // Same fallback as the skill model: a hero with an ID is redrawn, otherwise the first
            // hero of the save slot is used if present.
            if (org_hero != null && org_hero.HeroID != string.Empty)
            {
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH");
                MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH");
            }
            else
            {
                if (GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes.Count > 0
                        && GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[0] != null)
                {
                    last_selected_hero_index = 0;

                    org_hero = GameSaveMgr.shared.CurrentGameSaveSlot.ListHeroes[0];

                    MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_MODEL_REFRESH");
                    MessageCenter.shared.SendMessage("WM_UI_EQUIPMENT_VISUALIZE_PORTRAIT_REFRESH");
                }
            }
        }

        void OnDestroy()
        {
            MessageCenter.shared.UnRegister (this);
        }
    }
}
