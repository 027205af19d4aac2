/*
 * Spawns a troop when this unit dies and previews that spawn on a marker. The spawn is built from
 * OverrideTroopSpawnData when it is assigned; otherwise it comes from the prefab, count and
 * portrait fields. Start draws the preview through UpdateMarker. OnUnitDeath spawns, after
 * MultiplayerCheckSpawn picks the single client that should create the troop. Both spawn paths
 * place the troop at the marker, or at this object when no marker is set. They then initialise its
 * formation, move it to a spot that avoids overlapping troops and attach the optional AI prefab.
 */
using UnityEngine;
using LORVIRA;
using System.Linq;
using Photon.Pun;
using Photon.Realtime;
using TMPro;
using Rewired;
using static UnityEngine.Networking.UnityWebRequest;
using Mivador.UI;

namespace Mivador.Unit
{
    public class TroopUnitSpawnFromMarkAfterDeath : TroopUnitAfterDeathBase
    {
        /// <summary>
        /// Supplies the spawn position and shows the preview. The spawn methods fall back to this
        /// object's position when it is null.
        /// </summary>
        public MapEditTroopSpawnMarkController TroopMarker;

        [Space(10)]
        public int UnitCount;
        public int GroupID;
        public bool HasHero = false;
        public string TroopGroupName;
        public string TroopName;
        public GameObject PrefabAI;
        public bool TroopAIEnabled;
        public TroopSpawnData OverrideTroopSpawnData;
        [Space(10)]
        public PortraitData CustomizedPortrait;
        /// <summary>
        /// Area the preview units must fit in, used to shrink the gap between units.
        /// </summary>
        public Vector2 MarkerSize = new Vector2(1.2f,1.2f);

        public GameObject PrefabUnit;
        public GameObject PrefabHero;

        protected override void Start()
        {
            // The base setup runs before the preview is drawn.
            base.Start();
            UpdateMarker();
        }

        public override void OnUnitDeath(Vector3 velocity)
        {
            // Assigned spawn data takes precedence over the prefab fields.
            if (OverrideTroopSpawnData != null)
            {
                SpawnTroopFromTroopSpawnData();
            }
            else
            {
                SpawnTroopFromMarker();
            }
        }

        public void UpdateMarker()
        {
            if (OverrideTroopSpawnData != null)
            {
                UpdateMarkerFromTroopSpawnData();
                return;
            }

            if (null == TroopMarker)
            {
                return;
            }

            if (null == PrefabUnit)
            {
                return;
            }

            TroopUnit tu = PrefabUnit.GetComponent<TroopUnit>();
            // Stays empty when the unit prefab has no TroopUnit component.
            string unitKey = "";
            if (null != tu)
                unitKey = tu.TroopUnitKey;

            if (null != CustomizedPortrait)
            {
                // The portrait takes the group's UI colour. A Body part keyed by the unit is added
                // only when missing, so repeated calls do not duplicate it.
                CustomizedPortrait.ColorBody = TroopColorMgr.current.TroopColorUI(GroupID);
                if (null == CustomizedPortrait.ListParts.Find(i => i.Key == "Body"))
                {
                    CustomizedPortrait.ListParts.Add(new PortraitData.PortraitDataPartItem("Body", unitKey));
                }
                CustomizedPortrait.GeneratePortrait();
            }

            Vector3 position = TroopMarker.transform.position;
            Vector3 org = GameUtility.NormalizePositionV3(position, true);
            Vector3Int gridPosition = GameUtility.Position2GridIndexV3(position);
            WFCTroopSpawnConfig recipe = new WFCTroopSpawnConfig(gridPosition, org.y);
            recipe.PrefabTroopUnit = PrefabUnit;
            recipe.PrefabHeroUnit = PrefabHero;
            recipe.TroopCount = UnitCount;
            recipe.GroupID = GroupID;
            // adjust marker unit gap to avoid unit spawned out of border
            float defaultUnitGap = 0.4f;
            // The gap is the marker's shorter side divided by the unit grid width, capped at 0.4.
            // With a 1.2 side, 9 units give ceil(sqrt 9) = 3 and a gap of 0.4, while 16 units give
            // 0.3. With 0 units the division gives infinity, so the gap stays 0.4.
            defaultUnitGap = Mathf.Min(defaultUnitGap, Mathf.Min(MarkerSize.x, MarkerSize.y)/ Mathf.CeilToInt(Mathf.Sqrt(UnitCount)));
            TroopMarker.UnitGap = new Vector2(defaultUnitGap, defaultUnitGap);
            TroopMarker.CustomUnitGap = true;

            TroopMarker.StartCoroutine(TroopMarker.CoSetSpawnMark(recipe, position, PrefabUnit, PrefabHero, false));
        }

        /// <summary>
        /// Returns true in single player. Otherwise, if any player's Player_GroupID property equals
        /// GroupID, only that group's local client spawns. For an NPC group, the client in charge
        /// of this unit's view spawns, or the master client when there is no unit.
        /// </summary>
        bool MultiplayerCheckSpawn()
        {
            bool ret = true;
            // Return true if it's single player or this group is controlled by a player
            // otherwise, only host should spawn Npc Troop
            if (!Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
            {
                ret = false;

                // check if player controls this group;
                bool npcGroup = true;
                foreach (Photon.Realtime.Player pps in Singleton<SWSNetworkManager>.shared.AllPlayers)
                {
                    if (pps.CustomProperties.TryGetValue("Player_GroupID", out object gId))
                    {
                        if ((int)gId == GroupID)
                        {
                            npcGroup = false;
                            break;
                        }
                    }
                }

                if (!npcGroup)
                {
                    ret = GroupID == Singleton<SWSNetworkManager>.shared.LocalPlayerGroupID;

                    if (!ret)
                    {
                        Debug.Log("Playcer spawn from cage cancelled : Not Local Group.");
                    }
                }
                else if (null != _tu)
                {
                    ret = _tu.InChargeOfThisView;

                    if (!ret)
                    {
                        Debug.Log("Npc spawn from cage cancelled : Not host.");
                    }
                }
                else
                {
                    ret = Singleton<SWSNetworkManager>.shared.IsMaster;

                    if (!ret)
                    {
                        Debug.Log("Npc spawn from cage cancelled : Not master.");
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Unlike UpdateMarker, this preview runs only on the client that passes
        /// MultiplayerCheckSpawn. A count of 0 or less is raised to 1.
        /// </summary>
        public void UpdateMarkerFromTroopSpawnData()
        {
            if (null == TroopMarker)
            {
                return;
            }

            TroopSpawnDataItem tsd_i = null;
            TroopSpawnData tsd = OverrideTroopSpawnData;
            if (null != tsd)
            {
                tsd_i = tsd.Item;
            }

            if (null == tsd_i)
                return;

            if (!MultiplayerCheckSpawn())
            {
                return;
            }

            Vector3 position = TroopMarker.transform.position;
            int tUnitCount = UnitCount;
            if (tUnitCount <= 0)
                tUnitCount = 1;

            Vector3 org = GameUtility.NormalizePositionV3(position, true);
            Vector3Int gridPosition = GameUtility.Position2GridIndexV3(position);
            WFCTroopSpawnConfig recipe = new WFCTroopSpawnConfig(tsd_i.GenerateHeroSaveData(), null);
            recipe.TroopCount = tUnitCount;
            // The count is written into the hero save data as well as the recipe, so both agree.
            recipe.OverrideHeroSaveData.UnitCount.Org = tUnitCount;
            
            recipe.GroupID = GroupID;
            recipe.GridPosition = gridPosition;
            recipe.SpawnHeight = org.y;
            recipe.HasHeroUnit = HasHero;

            TroopMarker.StartCoroutine(TroopMarker.CoSetSpawnMark(recipe, position, null, null, true));
        }

        /// <summary>
        /// Builds a TroopData at runtime from the prefab fields. A count of 0 or less spawns
        /// nothing, unlike the spawn-data path, which raises it to 1.
        /// </summary>
        public void SpawnTroopFromMarker()
        {
            if (UnitCount <= 0)
                return;

            if (!MultiplayerCheckSpawn())
            {
                return;
            }

            int groudId = GroupID;
            Vector3 location = transform.position;
            if (null != TroopMarker)
            {
                location = TroopMarker.transform.position;
            }

            GameObject prefabAI = PrefabAI;
            int _UnitCount = UnitCount;
            TroopData tData = ScriptableObject.CreateInstance<TroopData>();
            tData.PrefabTroopUnit = PrefabUnit;
            tData.PrefabHero = PrefabHero;
            tData.InitUnitCount = _UnitCount;
            tData.PrefabTroop = Resources.Load(@"Game/Troop/Assist/Troop-Bolt-Template") as GameObject;

            string unitKey = string.Empty;
            // CustomizedPortrait is optional; without it the troop keeps TroopData's default portrait.
            if (null != CustomizedPortrait)
                tData.CustomizedPortrait = CustomizedPortrait.Clone();
            // The lookup key comes from the hero prefab when there is one, otherwise from the unit
            // prefab.
            if (null != PrefabHero)
            {
                TroopUnit tu = PrefabHero.GetComponent<TroopUnit>();
                if (null != tu)
                    unitKey = tu.TroopUnitKey;
            }
            else if (null != PrefabUnit)
            {
                TroopUnit tu = PrefabUnit.GetComponent<TroopUnit>();
                if (null != tu)
                    unitKey = tu.TroopUnitKey;
            }

            // Known troop data supplies the unit type and troop prefab. Without it the template
            // troop prefab is used.
            TroopData troopData = TroopDataMgr.current?.TroopDataByName(unitKey);
            if (troopData != null)
            {
                tData.TroopUnitType = troopData.TroopUnitType;
            }
            GameObject theTroopPrefab = troopData?.PrefabTroop;
            if (theTroopPrefab == null)
            {
                tData.PrefabTroop = Resources.Load(@"Game/Troop/Assist/Troop-Bolt-Template") as GameObject;
            }
            else
            {
                tData.PrefabTroop = theTroopPrefab;
            }

            // This path uses a fixed 0.4 gap between units.
            Troop troop = TroopSpawn.Spawn4PlayMaker(tData.PrefabTroop, groudId, tData, location, Vector2Int.zero, new Vector2(0.4f, 0.4f), false);
            troop.TroopReadableName = TroopName;
            troop.TroopReadableGroupName = TroopGroupName;
            troop.Init();
            troop.UpdateTroopFormation();
            troop.SetDestination(location, false, true);
            // The overlap check can shift the location, and the move command uses the shifted
            // spot.
            location = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(troop, location, false, true);
            troop.ExecuteCommand(TroopCommandEnum.MOVE, location);

            // The AI prefab is optional, and TroopAIEnabled decides whether it starts enabled.
            if (null != prefabAI)
            {
                troop.AIMgr.RegisterAIPrefab(prefabAI, TroopAIEnabled);
            }
        }

        /// <summary>
        /// Builds the troop from the assigned spawn data.
        /// </summary>
        public void SpawnTroopFromTroopSpawnData()
        {
            TroopSpawnDataItem tsd_i = null;
            TroopSpawnData tsd = OverrideTroopSpawnData;
            if (null != tsd)
            {
                tsd_i = tsd.Item;
            }

            if (null == tsd_i)
                return;

            if (!MultiplayerCheckSpawn())
            {
                return;
            }

            int groudId = GroupID;
            // Spawns at TroopMarker when set, otherwise at this object's position.
            Vector3 location = transform.position;
            if (null != TroopMarker)
            {
                location = TroopMarker.transform.position;
            }

            GameObject prefabAI = PrefabAI;
            int _UnitCount = UnitCount;
            if (_UnitCount <= 0)
                _UnitCount = 1;
            // The generated data provides the troop prefab, and that prefab's Troop component
            // supplies the scaled gap used at spawn.
            TroopData tData = tsd_i.GenerateTroopData();
            Troop destTroop = tData.PrefabTroop.GetComponent<Troop>();
            tData.InitUnitCount = _UnitCount;
            tData.TheHeroSaveData.UnitCount.Org = _UnitCount;

            // With HasHero off the hero prefab is cleared, so the troop spawns without a hero.
            if (!HasHero)
            {
                tData.PrefabHero = null;
            }

            Troop troop = TroopSpawn.Spawn4PlayMaker(tData.PrefabTroop, groudId, tData, location, Vector2Int.zero, destTroop.UnitsGapScaled, false);
            troop.TroopReadableName = TroopName;
            troop.TroopReadableGroupName = TroopGroupName;
            troop.Init();
            troop.UpdateTroopFormation();
            troop.SetDestination(location, false, true);
            location = Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(troop, location, false, true);
            troop.ExecuteCommand(TroopCommandEnum.MOVE, location);

            {
                bool bEnableAI = TroopAIEnabled;
                if (null != prefabAI)
                {
                    troop.AIMgr.RegisterAIPrefab(prefabAI, bEnableAI);
                }
            }
        }
    }
}
