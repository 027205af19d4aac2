/*
 * Keeps one set of settings and loaded asset handles alive across scene loads. The first instance
 * to wake becomes the static Current and is kept when scenes change. Each later instance passes
 * its values into Current through MergeVariable and then destroys its own GameObject. The incoming
 * instance's ForceOverride decides whether Current's map data, object lists and level/BGM fields
 * are replaced or only filled where empty. ReleaseAllRegisteredReferences frees the Addressable
 * handles that are not flagged to be kept.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Mivador
{
    public class CrossSceneEnvironmentVariables : MonoBehaviour
    {
        /// <summary>
        /// Set by the first instance to run Awake; later instances never replace it and only merge
        /// into it.
        /// </summary>
        public static CrossSceneEnvironmentVariables Current;
        
        /// <summary>
        /// Read from the incoming instance during a merge: true makes its values replace Current's
        /// instead of only filling empty ones. It is cleared on the instance that survives.
        /// </summary>
        public bool ForceOverride;
        
        public TestMapSaveData MapEditSaveData;
        [HideInInspector]public string StrMapSaveData;
        public PreDefinedTroopList SandboxDefinedTroopList;
        [Space(10), Header("Editor用参数")]
        public bool ForcePlaceTroop;
        public List<int> ListTroopGroup;
        public bool UseUnitCount;

        /// <summary>
        /// Addressable references paired with a keep flag. Entries flagged false are released and
        /// dropped by ReleaseAllRegisteredReferences; entries flagged true stay unless clearAll is
        /// passed.
        /// </summary>
        [HideInInspector] public List<KeyValuePair<AssetReference, bool>> ListLoadedReferences;
        [HideInInspector] public List<GameObject> ListAdditionalObjects;
        [HideInInspector] public List<GameObject> ListAdditionalMeshBakeObjects;
        [HideInInspector] public List<GameObject> ListAdditioalPrefabNotDuplicate;
        [HideInInspector] public List<int> ListMainMenuPanelStat;
        
        [HideInInspector] public string StrLevelID;
        public Playlist BgmPlaylist { get; set; }
        [HideInInspector] public string BgmCueName;
        [HideInInspector] public string PreviousSceneName;
        [HideInInspector] public int ExpGain;
        [HideInInspector] public bool ExpShare;
        [HideInInspector] public bool StatisticEnable;

        private void Awake()
        {
            // DontDestroyOnLoad only acts on root objects, so the object is detached first.
            transform.SetParent(null);
            if (Current == null)
            {
                Current = this;
            }
            else
            {
                // Destroy is deferred to the end of the frame, so the merge still reads this
                // duplicate's fields intact. The return skips marking the duplicate as persistent.
                Current.MergeVariable(this);
                Destroy(gameObject);
                return;
            }

            ForceOverride = false;
            DontDestroyOnLoad(gameObject);
        }

        public void ReleaseAllRegisteredReferences(bool clearAll = false)
        {
            if (ListLoadedReferences == null) return;
            foreach (var i in ListLoadedReferences)
            {
                if (clearAll || !i.Value)
                {
                    i.Key.ReleaseAsset();
                }
            }

            // Entries are removed after the loop because removing inside the foreach would break
            // the enumerator, and the predicate matches exactly the entries released above.
            // Example: [(a, true), (b, false)] with clearAll false releases b and leaves [(a,
            // true)].
            ListLoadedReferences.RemoveAll(i => !i.Value || clearAll);
        }
        //将v的不为空变量覆写到this后不销毁，多用于CrossScene
        public void MergeVariable(CrossSceneEnvironmentVariables v)
        {
            if (v == null)
            {
                return;
            }
            //不重复创建
            if (MapEditSaveData == null || v.ForceOverride)
            {
                // Without ForceOverride, save data that is already set is kept, so the earlier
                // value wins.
                MapEditSaveData = v.MapEditSaveData;
            }
            if (SandboxDefinedTroopList == null || v.ForceOverride)
            {
                SandboxDefinedTroopList = v.SandboxDefinedTroopList;
            }
            
            // The list is swapped for a fresh empty one only when forcing. Either way v's items
            // are appended, so without forcing the objects from each merged instance accumulate.
            if (ListAdditionalObjects == null || v.ForceOverride)
            {
                ListAdditionalObjects = new List<GameObject>();
            }
            ListAdditionalObjects.AddRange(v.ListAdditionalObjects);
            
            if (ListAdditionalMeshBakeObjects == null || v.ForceOverride)
            {
                ListAdditionalMeshBakeObjects = new List<GameObject>();
            }
            ListAdditionalMeshBakeObjects.AddRange(v.ListAdditionalMeshBakeObjects);
            
            if (ListAdditioalPrefabNotDuplicate == null || v.ForceOverride)
            {
                ListAdditioalPrefabNotDuplicate = new List<GameObject>();
            }
            ListAdditioalPrefabNotDuplicate.AddRange(v.ListAdditioalPrefabNotDuplicate);
            
            // Loaded references are never reset here, only appended. Handles registered by a
            // destroyed duplicate therefore end up in Current and can still be released through
            // it.
            if (ListLoadedReferences == null)
            {
                ListLoadedReferences = new List<KeyValuePair<AssetReference, bool>>();
            }

            if (v.ListLoadedReferences != null)
            {
                ListLoadedReferences.AddRange(v.ListLoadedReferences);
            }

            // Level ID, BGM, map save string, previous scene name and statistics flag change only
            // when forcing; otherwise Current keeps its own values.
            if (v.ForceOverride)
            {
                BgmCueName = v.BgmCueName;
                BgmPlaylist = v.BgmPlaylist;
                StrLevelID = v.StrLevelID;
                StrMapSaveData = v.StrMapSaveData;
                PreviousSceneName = v.PreviousSceneName;
                StatisticEnable = v.StatisticEnable;
            }

            // Troop placement settings are taken from v on every merge, forced or not. The group
            // list is copied, so Current does not share the list instance with v.
            ForcePlaceTroop = v.ForcePlaceTroop;
            UseUnitCount = v.UseUnitCount;
            ListTroopGroup = new List<int>(v.ListTroopGroup);
        }
    }
}
