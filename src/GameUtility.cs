/*
 * Shared static helpers for the game: grid snapping between world positions and cell indices
 * (default cell 2.5 units), pointer and cursor handling, scene loading with manager cleanup,
 * ladder placement queries, group-name and color formatting, and attaching particle effects to
 * renderers. The grid functions build on one another: NormalizePositionExceptY and
 * NormalizePositionV3 snap x and z to GridSize, and V3 takes y from MapGridMgr's map data unless
 * UseNormalizePositionExceptY is set. GridSize and UseNormalizePositionExceptY are mutable
 * statics, so changing either affects every later conversion. Pointer-over-UI results are cached
 * per frame in two static fields.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;
using Mivador;
using Mivador.Unit;
using Mivador.Building;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.AI;
using Photon.Pun;
using UnityEngine.Rendering;

[Unity.VisualScripting.IncludeInSettings(true)]
public static class GameUtility
{
    public const float TurningSpeedWhenTriggerAbility = 1440f;
    /// <summary>
    /// Cell size per axis used by every snapping and index conversion here; it is a public static
    /// field, so assigning it changes all later results.
    /// </summary>
    public static Vector3 GridSize = new Vector3(2.5f, 2.5f, 2.5f);
    /// <summary>
    /// When true, NormalizePositionV3 keeps the input y instead of looking up map heights.
    /// </summary>
    public static bool UseNormalizePositionExceptY = false;

    public static readonly bool EnableExpShare = true;
    public static readonly float ExpSharePercentage = 0.5f;
    public static readonly float ExpShareRange = 15f;
    public static readonly float[] ExpBoostRate = { 1.0f };
    public static bool ExpShareExcludeComputer = true;

    /// <summary>
    /// Index of the "UI" layer, looked up once in the static constructor and compared against
    /// raycast hits in IsPointerOverUIObject.
    /// </summary>
    private static int UIlayer;

    static GameUtility()
    {
        UIlayer = LayerMask.NameToLayer("UI");
    }

    /// <summary>
    /// Ctrl, Alt, Shift
    /// </summary>
    /// <returns></returns>
    public static bool AnyModifierKeyPressed()
    {
        bool isCtrlPressed = Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl);
        bool isAltPressed = Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt);
        bool isShiftPressed = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
        return isCtrlPressed || isAltPressed || isShiftPressed;
    }

    public static float KillCoinCalculate(int baseCoin, float coinIncrease, int unitLevel)
    {
        float sumCoin = baseCoin;
        return sumCoin;
    }

    public static float KillExpCalculate(int baseExp, float expIncrease, int unitLevel)
    {
        // Experience grows linearly by 40% of the base per level: baseExp 10 at level 3 gives 10 *
        // (1 + 1.2) = 22.
        return baseExp * (1 + 0.4f * unitLevel);
    }

    /// <summary>
    /// Per-frame cache: the first call in a frame computes the result and later calls in the same
    /// frame return it, so the UI raycast runs at most once per frame.
    /// </summary>
    private static bool m_lastIsPointerOverUIObject = false;
    private static int m_lastFrameCount = -1;
    public static bool IsPointerOverUIObject()
    {
        if (m_lastFrameCount == Time.frameCount)
        {
            return m_lastIsPointerOverUIObject;
        }
        m_lastFrameCount = Time.frameCount;
        // Uses the first touch when any touch is active, otherwise the mouse position.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current) { position = Input.touchCount > 0 ? Input.touches[0].position : (Vector2)Input.mousePosition };
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        // True only if some raycast hit lies on the UI layer; hits on any other layer do not
        // count.
        m_lastIsPointerOverUIObject = false;
        for (int i = 0; i < results.Count; ++i)
        {
            if(results[i].gameObject.layer == UIlayer)
            {
                m_lastIsPointerOverUIObject = true;
                break;
            }
        }
        return m_lastIsPointerOverUIObject;
    }

    public static bool ClickOutsideUI(params RectTransform[] rects)
    {
        // Reacts only on the frame a left or right button goes down; with no rects passed, Any is
        // false, so every such click counts as outside.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
        {
            return !rects.Any(rt => IsPointerOverUI(rt));
        }
        return false;
    }

    /// <summary>
    /// Converts the mouse position into rt's local space and tests it against rt's rect; camera
    /// should be null for screen-space overlay canvases.
    /// </summary>
    public static bool IsPointerOverUI(RectTransform rt, Camera camera = null)
    {
        Vector3 pos = Input.mousePosition;
        Vector2 mousePos;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, pos, camera, out mousePos);
        return rt.rect.Contains(mousePos);
    }

    public static void HighlighUnit(TroopUnit unit, bool highlight)
    {
        if(unit.TroopUnitColor != null)
        {
            unit.TroopUnitColor.UnitHighlight = highlight;
        }

        if(unit is TroopUnitBuilding building)
        {
            // Buildings also get a tint: white divided by 5 (all channels 0.2, alpha included)
            // when highlighted, black when not.
            building.SetTintColor(highlight ? Color.white / 5 : Color.black);
        }
    }

    public static void ResetToDefaultCursor()
    {
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    public static void SetCursor(Texture2D cursor, Vector2 hotspot)
    {
        // A null texture restores the system cursor.
        if (null == cursor)
        {
            ResetToDefaultCursor();
            return;
        }

        Cursor.SetCursor(cursor, hotspot, CursorMode.Auto);
    }

    public static void LoadScene(string sceneName)
    {
        // Scene-lifetime coroutines are stopped and managers cleared before the load, and
        // timeScale is reset to 1 so the new scene does not inherit a pause or slow motion.
        Singleton<CoroutineUtil>.shared.StopAllCotoutines(EnumLifeTime.LIFETIME_SCENE);
        Clear();
        Time.timeScale = 1;
        SceneManager.LoadScene(sceneName);
    }

    public static void Clear()
    {
        // Empties the singleton and shared managers plus NavMeshSourceTag's static state;
        // LoadScene calls this, and it can also be called on its own.
        Singleton<TroopMgr>.shared.Clear();
        Singleton<TroopUnitMgr>.shared.Clear();
        Singleton<MapGridMgr>.shared.Clear();
        Singleton<EffectMgr>.shared.Clear();
        Singleton<BuildingAttacherMgr>.shared.Clear();
        Singleton<BuildingCanFallDownMgr>.shared.Clear();
        NavMeshSourceTag.Clear();
        Share<TroopUnitCarrierPlatformMgr>.shared.Clear();
        Share<BuildConstructingMgr>.shared.Clear();
    }

    /// <summary>
    /// Returns (true, snapped position) for the nearest free BuildingAttacher whose bottom attach
    /// point the troop's agent type can reach by a complete NavMesh path; (false, Vector3.zero) for
    /// a null troop or building or a dead building, and (false, troop position) when no attacher
    /// qualifies.
    /// </summary>
    public static (bool, Vector3) CanTroopPlaceLadder(Troop t, TroopUnitBuilding building)
    {
        bool result = false;
        if (null == t || null == building || !building.IsUnitAlive)
        {
            return (result, Vector3.zero);
        }
        BuildingAttacher[] attachers = building.GetComponentsInChildren<BuildingAttacher>();
        if (null == attachers)
        {
            return (result, Vector3.zero);
        }

        float nearestDis = float.MaxValue;
        Vector3 posResult = t.transform.position;

        foreach (var attacher in attachers)
        {
            // Attachers already holding an attachment or reserved for a ladder are skipped.
            if (null != attacher.Attachment || null != attacher.ReservedForLadder)
            {
                continue;
            }
            NavMeshQueryFilter filter = new NavMeshQueryFilter();
            NavMeshPath path = new NavMeshPath();
            filter.agentTypeID = t.Agent.agentTypeID;
            filter.areaMask = NavMesh.AllAreas;
            // Partial paths are rejected, so an attacher the troop can only get near is not
            // chosen.
            if (NavMesh.CalculatePath(t.transform.position, attacher.BottomAttachTransform.position, filter, path) && path.status == NavMeshPathStatus.PathComplete)
            {
                // Distance is measured to the grid-snapped point, which is also the position
                // returned.
                Vector3 newPos = NormalizePositionExceptY(attacher.BottomAttachTransform.position);
                float dis = (t.transform.position - newPos).sqrMagnitude;
                if (dis < nearestDis)
                {
                    nearestDis = dis;
                    posResult = newPos;
                    result = true;
                }
            }
        }

        return (result, posResult);

    }
    /// <returns>
    /// 回傳Y軸的絕對差
    /// </returns>
    public static float VerticalOffsetAbs(Vector3 pos1, Vector3 pos2)
    {
        return Mathf.Abs((pos1 - pos2).y);
    }
    // 回傳pos1與pos2，Y軸的差
    public static float VerticalOffset(Vector3 pos1, Vector3 pos2)
    {
        // Sign follows pos1 minus pos2: pos1.y 5 and pos2.y 2 give 3, swapped they give -3.
        return (pos1 - pos2).y;
    }

    /// <summary>
    /// Extension method, so pos1.HorizonOffset(pos2) also works; only the x and z difference
    /// remains.
    /// </summary>
    public static Vector3 HorizonOffset(this Vector3 pos1, Vector3 pos2)
    {
        Vector3 offset = pos1 - pos2;
        offset.y = 0f;
        return offset;
    }

    public static bool WithinRect(Vector3 pos1, Vector3 pos2, float horizontalDistance, float verticalDistance)
    {
        // Vertical-cylinder test: horizontal distance is inclusive, vertical is strict and uses
        // the absolute verticalDistance. With horizontal 3 and vertical 2, an offset of (3, 1.9,
        // 0) passes and (3, 2, 0) fails.
        return HorizonOffset(pos1, pos2).sqrMagnitude <= horizontalDistance * horizontalDistance && VerticalOffsetAbs(pos1, pos2) < Mathf.Abs(verticalDistance);
    }

    public static Vector3 NormalizePositionExceptY(this Vector3 pos)
    {
        // Still runs NormalizePositionV3 with its height lookup, then overwrites y with the input
        // value.
        Vector3 newPosition = NormalizePositionV3(pos);
        newPosition.y = pos.y;
        return newPosition;
    }

    public static Vector2 NormalizePositionV2(Vector3 pos)
    {
        Vector2 newPos = Vector2.zero;
        // Returns snapped x in .x and snapped world z in .y, both multiples of GridSize.
        newPos.x = Mathf.RoundToInt(pos.x / GridSize.x) * GridSize.x;
        newPos.y = Mathf.RoundToInt(pos.z / GridSize.z) * GridSize.z;
        return newPos;
    }

    /// <summary>
    /// Snaps x and z to the nearest multiple of GridSize; y comes from one of the branches below.
    /// </summary>
    public static Vector3 NormalizePositionV3(this Vector3 pos, bool autoUpdateHeight = true)
    {
        Vector3 newPosition = Vector3.zero;
        // Cell index used only for the map height lookup.
        Vector2Int gridIndex = Position2GridIndex(pos);
        // Mathf.RoundToInt rounds halves to even: with GridSize 2.5, x 3.8 gives 1.52 → 2 → 5.0,
        // while x 1.25 gives 0.5 → 0 → 0.
        newPosition.x = Mathf.RoundToInt(pos.x / GridSize.x) * GridSize.x;
        newPosition.z = Mathf.RoundToInt(pos.z / GridSize.z) * GridSize.z;
        if (UseNormalizePositionExceptY)
        {
            newPosition.y = pos.y;
        }
        else
        {
            if (autoUpdateHeight)
            {
                // When the returned info has no GridInfosWithinSameGrid, its Height is used
                // directly.
                IMapGridInfo info = Singleton<MapGridMgr>.shared.GridInfo(gridIndex, pos);
                if (info.GridInfosWithinSameGrid == null)
                {
                    newPosition.y = info.Height;
                }
                else
                {
                    // With several entries in the cell, the one whose Height is closest to y
                    // snapped to the grid wins; y 4 snaps to 5.0, so between heights 0 and 6 it
                    // picks 6. Ties keep the earlier entry because the comparison is strict.
                    float standardHeight = Mathf.RoundToInt(pos.y / GridSize.y) * GridSize.y;
                    float nearestDis = float.PositiveInfinity;
                    foreach (var element in info.GridInfosWithinSameGrid)
                    {
                        if (Mathf.Abs(element.Height - standardHeight) < nearestDis)
                        {
                            newPosition.y = element.Height;
                            nearestDis = Mathf.Abs(element.Height - standardHeight);
                        }
                    }
                }
            }
            else
            {
                // Without a height lookup, y is snapped the same way as x and z.
                newPosition.y = Mathf.RoundToInt(pos.y / GridSize.y) * GridSize.y;
            }
        }

        return newPosition;
    }

    public static Vector3 GridIndex2PositionV2(Vector2Int gridIndex)
    {
        Vector3 position = Vector3.zero;
        // Index .y maps to world z; world y stays 0.
        position.x = gridIndex.x * GridSize.x;
        position.z = gridIndex.y * GridSize.z;
        return position;
    }
    public static Vector3 GridIndex2PositionV3(Vector3Int gridIndex)
    {
        Vector3 position = Vector3.zero;
        position.x = gridIndex.x * GridSize.x;
        position.y = gridIndex.y * GridSize.y;
        position.z = gridIndex.z * GridSize.z;
        return position;
    }

    public static Vector2Int Position2GridIndex(Vector3 pos)
    {
        Vector2Int gridIndex = Vector2Int.zero;
        // Drops the height index and packs x and z into a 2D index.
        Vector3Int gridIndex3 = Position2GridIndexV3(pos);
        gridIndex.x = gridIndex3.x;
        gridIndex.y = gridIndex3.z;
        return gridIndex;
    }

    /// <summary>
    /// Same rounding as Position2GridIndexV3 but with a caller-supplied cell size; GridSize is
    /// ignored.
    /// </summary>
    public static Vector3Int Position2GridIndexV3CustomGridSize(Vector3 pos, Vector3 gridSize)
    {
        Vector3Int gridIndex = Vector3Int.zero;
        gridIndex.y = Mathf.RoundToInt(pos.y / gridSize.y);
        gridIndex.x = Mathf.RoundToInt(pos.x / gridSize.x);
        gridIndex.z = Mathf.RoundToInt(pos.z / gridSize.z);
        return gridIndex;
    }

    /// <summary>
    /// With SetHeight2Zero the Y index is left at zero, so positions at different heights share a 2D cell.
    /// </summary>
    public static Vector3Int Position2GridIndexV3(Vector3 pos, bool SetHeight2Zero = false)
    {
        Vector3Int gridIndex = Vector3Int.zero;
        if (!SetHeight2Zero)
            gridIndex.y = Mathf.RoundToInt(pos.y / GridSize.y);
        gridIndex.x = Mathf.RoundToInt(pos.x / GridSize.x);
        gridIndex.z = Mathf.RoundToInt(pos.z / GridSize.z);
        return gridIndex;
    }

    /// <summary>
    /// The raw name comes from TroopTeamMgr's list when a TroopTeamMgr is current (empty if the ID
    /// is not listed), otherwise from the fixed fallbacks below; either way it then serves as a key
    /// into the Data_Name localization table.
    /// </summary>
    public static string TroopGroupId2Name(int GroupID, bool addColor = false)
    {
        List<TroopTeamMgr.ItemTroopGroupName> ltgn = CurrentBaseT<TroopTeamMgr>.current?.ListTroopGroupName;
        string str = "";
        if (ltgn != null)
        {
            TroopTeamMgr.ItemTroopGroupName itgn = ltgn.Find(r => r.GroupID == GroupID);
            if (itgn != null)
                str = itgn.GroupName;
        }
        else
        {
            switch (GroupID)
            {
                case 0:
                    str = "Player";
                    break;
                case 1:
                    str = "CPU1";
                    break;
                case 2:
                    str = "CPU2";
                    break;
                case 3:
                    str = "CPU3";
                    break;
                case 4:
                    str = "CPU4";
                    break;
                default:
                    str = GroupID.ToString();
                    break;
            }
        }
        
        str = LocalizeUtil.GetLocalized(LocalizeDB.GetTableName(LocalizeDB.Table.Data_Name), LocalizeUtil.Suffix, "KeyText", str);

        if (addColor && CurrentBaseT<TroopColorMgr>.current != null)
        {
            CurrentBaseT<TroopColorMgr>.current.TroopColorUI(GroupID);
            string star = StringSetGroupColor("█", GroupID);
            // Pads the color block with tabs so short names line up: count = max(0, 2 - length/4)
            // in integer division, so a 3-character name gets 2 tabs, a 5-character name 1, and 8
            // or more none.
            int count = Mathf.Max(0, 2 - str.Length / 4);
            while (count-- > 0)
                star = "\t" + star;
            str += star;
        }

        return str;
    }

    /// <summary>
    /// Starts from the localized team name and replaces it with a player nickname: in single player
    /// only group 0 becomes the local nickname; online, the first Photon player whose
    /// custom-property group ID matches supplies it. Unmatched groups keep the team name.
    /// </summary>
    public static string TroopGroupId2PlayerName(int groupID, bool addColor = false)
    {
        // Called without color so the tag is added once, at the end, around whichever name wins.
        string str = TroopGroupId2Name(groupID);
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
        {
            if (groupID == 0)
            {
                str = Singleton<SWSNetworkManager>.shared.PlayerNickName;
            }
        }
        else
        {
            foreach (var player in PhotonNetwork.PlayerList)
            {
                if (Singleton<SWSNetworkManager>.shared.GetPlayerGroupIDFromCustomProperties(player) == groupID)
                {
                    str = player.NickName;
                    break;
                }
            }
        }

        if (addColor)
        {
            str = StringSetGroupColor(str, groupID);
        }

        return str;
    }

    public static string StringSetGroupColor(string target, int groupID)
    {
        // Wraps target in a rich-text color tag built from the group's UI color as RRGGBB hex;
        // returns target unchanged when it is null or no TroopColorMgr is current.
        if(target != null && CurrentBaseT<TroopColorMgr>.current != null)
        {
            Color troopColor = CurrentBaseT<TroopColorMgr>.current.TroopColorUI(groupID);
            target = string.Format("<color=#{0}>{1}</color>", 
                ColorUtility.ToHtmlStringRGB(troopColor), 
                target);
        }

        return target;
    }

    /// <summary>
    /// Instantiates the prefab under the renderer and makes each ParticleSystem in it emit from
    /// that skinned mesh; prefabs without any ParticleSystem are ignored.
    /// </summary>
    public static void AttachParticleEffect(SkinnedMeshRenderer smr, GameObject PrefabParticle)
    {
        if(smr == null || PrefabParticle == null)
        {
            return;
        }

        if(PrefabParticle.GetComponentInChildren<ParticleSystem>() == null)
        {
            return;
        }

        GameObject go = GameObject.Instantiate(PrefabParticle);
        ParticleSystem[] ParticleSystems = go.GetComponentsInChildren<ParticleSystem>();
        // SetParent keeps the world transform, so local position and scale are reset afterwards to
        // sit on the renderer at the prefab's own scale.
        go.transform.SetParent(smr.transform);

        foreach(var particle in ParticleSystems)
        {
            var shape = particle.shape;
            shape.shapeType = ParticleSystemShapeType.SkinnedMeshRenderer;
            shape.skinnedMeshRenderer = smr;
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = PrefabParticle.transform.localScale;
    }

    /// <summary>
    /// Same as the skinned overload, but the emission shape uses a plain MeshRenderer.
    /// </summary>
    public static void AttachParticleEffect(MeshRenderer mr, GameObject PrefabParticle)
    {
        if (mr == null || PrefabParticle == null)
        {
            return;
        }

        if (PrefabParticle.GetComponentInChildren<ParticleSystem>() == null)
        {
            return;
        }

        GameObject go = GameObject.Instantiate(PrefabParticle);
        ParticleSystem[] ParticleSystems = go.GetComponentsInChildren<ParticleSystem>();
        go.transform.SetParent(mr.transform);

        foreach (var particle in ParticleSystems)
        {
            var shape = particle.shape;
            shape.shapeType = ParticleSystemShapeType.MeshRenderer;
            shape.meshRenderer = mr;
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = PrefabParticle.transform.localScale;
    }

    /// <summary>
    /// Creates one effect instance per renderer under Target, skinned and plain alike; renderers on
    /// inactive children are left out because GetComponentsInChildren is called without
    /// includeInactive.
    /// </summary>
    public static void AttachParticleEffect(GameObject Target, GameObject PrefabParticle)
    {
        var smrs = Target.GetComponentsInChildren<SkinnedMeshRenderer>();
        if(smrs != null && smrs.Length > 0)
        {
            foreach(var smr in smrs)
            {
                AttachParticleEffect(smr, PrefabParticle);
            }
        }
        var mrs = Target.GetComponentsInChildren<MeshRenderer>();
        if (mrs != null && mrs.Length > 0)
        {
            foreach (var mr in mrs)
            {
                AttachParticleEffect(mr, PrefabParticle);
            }
        }
    }
}
