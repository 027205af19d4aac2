/*
 * Edits a ROUTE-type parameter in the map editor. Init parses the stored parameter string into a
 * CustomWaypointParamData, drops IDs that no longer resolve to a route or waypoint in the editor,
 * and redraws. UpdateWaypointUI derives the labels, icons, node count and which of the random,
 * single or empty layouts is visible from that data. OnToggleSelector opens or closes the waypoint
 * selector. Each edit the selector sends back replaces the data, is serialized into the parameter
 * by OnChangeInitValue and is announced through ActionOnValueChanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{

public class UI_MapEditParamWaypointItem : UI_MapEditParamItemBase
{
    public Text TxtRouteName;
    public Text TxtRouteName_Single;
    public Text TxtNodeCount;

    public GameObject GORandomItem;
    public GameObject GOSingleItem;
    public GameObject GOEmptyItem;

    public GameObject GOIsRandom;
    public GameObject GOIsRandomInverse;

    public GameObject IconWaypoint_Single;
    public Image ColWaypoint_Single;
    public GameObject IconWaypoint;
    public GameObject IconWaypointInverse;

    public GameObject IconRoute_Single;
    public Image ColRoute_Single;
    public GameObject IconRoute;
    public GameObject IconRouteInverse;

    public UI_MapEditAIManagement_WaypointSelector Selector;
    public Toggle TogSelectWaypoint;
    public Toggle TogSelectWaypoint_Single;
    public Toggle TogSelectWaypoint_Empty;

    private CustomWaypointParamData _waypointData;

    /// <summary>
    /// A missing editor, map data or save data returns before _Data is replaced.
    /// </summary>
    public override void Init(ParamUnitSaveData data, MapEditAIUnit unit = null)
    {
        if(MapEditor == null)
            return;

        if(MapEditor.CurrentMapData == null)
            return;

        if(data == null)
            return;

        _Data = data;


        bool isSuccess;

        _waypointData = LogicUnitUtilities.ValueFromStr(_Data.ParamValue, EnumParamType.ROUTE, out isSuccess) as CustomWaypointParamData;

        // A failed parse starts from an empty CustomWaypointParamData, so the code below has a
        // non-null object to read.
        if(!isSuccess || _waypointData == null)
        {
            _waypointData = new CustomWaypointParamData();
        }

        // IsRoute picks the lookup used for each ID. RemoveAt(i--) steps back so the element that
        // slides into slot i is checked next: for [3, 7, 9] with 7 missing, it removes at i = 1
        // and then checks 9 at i = 1. ParamValue is not rewritten here.
        for (int i = 0; i < _waypointData.ListID.Count; i++)
        {
            if(_waypointData.IsRoute)
            {
                if(MapEditor.GetRouteFromID(_waypointData.ListID[i]) == null)
                {
                    _waypointData.ListID.RemoveAt(i--);
                }
            }
            else
            {
                if(MapEditor.GetWaypointFromID(_waypointData.ListID[i]) == null)
                {
                    _waypointData.ListID.RemoveAt(i--);
                }
            }
        }


        if (ParamName != null)
        {
            ParamName.text = data.ParamName;
        }

        if (TxtParamType != null)
        {
            TxtParamType.text = data.ParamType.ToString();
        }

        UpdateWaypointUI();


        // Starts with the selector closed, which unchecks its toggles and, when a selector is
        // assigned, fires the cancel callback.
        OnToggleSelector(false);
    }


    public override void OnCancelValueChange()
    {
        base.OnCancelValueChange();
        if(TogSelectWaypoint != null)
            TogSelectWaypoint.isOn = false;
        if(TogSelectWaypoint_Single != null)
            TogSelectWaypoint_Single.isOn = false;
        if(TogSelectWaypoint_Empty != null)
            TogSelectWaypoint_Empty.isOn = false;
    }

    public void UpdateWaypointUI()
    {
        if (TxtRouteName != null && MapEditor != null)
        {
            // Only the first ID supplies the name and colour, even when several IDs are stored.
            if (_waypointData.ListID.Count > 0)
            {
                CustomWaypointRouteData routeData = null;

                if(_waypointData.IsRoute)
                {
                    routeData = MapEditor.GetRouteFromID(_waypointData.ListID[0]);
                }
                else
                {
                    routeData = MapEditor.GetWaypointFromID(_waypointData.ListID[0]);
                }

                // An unresolved first ID shows MISSING. The title comes from the found entry's own
                // IsRoute, not from the parameter's flag.
                if (routeData != null)
                {
                    if (routeData.IsRoute)
                    {
                        TxtRouteName.text = "目标路径";
                    }
                    else
                    {
                        TxtRouteName.text = "目标点";
                    }
                    if (TxtRouteName_Single != null)
                    {
                        TxtRouteName_Single.text = routeData.Name;
                    }
                    if (ColWaypoint_Single != null)
                    {
                        ColWaypoint_Single.color = routeData.PreviewColor;
                    }
                    if (ColRoute_Single != null)
                    {
                        ColRoute_Single.color = routeData.PreviewColor;
                    }
                }
                else
                {
                    TxtRouteName.text = "MISSING";
                }
            }
            else
            {
                TxtRouteName.text = "-";
            }
        }


        if (_waypointData == null)
            return;

        // The random markers need two or more IDs: a list of 2 shows them and a list of 1 hides
        // them.
        if (GOIsRandom != null)
        {
            GOIsRandom.gameObject.SetActive(_waypointData.ListID.Count > 1);
        }
        if (GOIsRandomInverse != null)
        {
            GOIsRandomInverse.gameObject.SetActive(_waypointData.ListID.Count > 1);
        }

        // When all three are assigned, exactly one layout is active: random if RandomSelect is
        // set, otherwise single for a non-empty list and empty for an empty one.
        if (GORandomItem != null)
        {
            GORandomItem.SetActive(_waypointData.RandomSelect);
        }

        if (GOSingleItem != null)
        {
            GOSingleItem.SetActive(!_waypointData.RandomSelect && _waypointData.ListID.Count > 0);
        }
        if (GOEmptyItem != null)
        {
            GOEmptyItem.SetActive(!_waypointData.RandomSelect && _waypointData.ListID.Count == 0);
        }

        if (IconRoute != null)
        {
            IconRoute.gameObject.SetActive(_waypointData.IsRoute);
        }
        if (IconRoute_Single != null)
        {
            IconRoute_Single.gameObject.SetActive(_waypointData.IsRoute);
        }
        if (IconRouteInverse != null)
        {
            IconRouteInverse.gameObject.SetActive(_waypointData.IsRoute);
        }

        if (IconWaypoint != null)
        {
            IconWaypoint.gameObject.SetActive(!_waypointData.IsRoute);
        }
        if (IconWaypoint_Single != null)
        {
            IconWaypoint_Single.gameObject.SetActive(!_waypointData.IsRoute);
        }
        if (IconWaypointInverse != null)
        {
            IconWaypointInverse.gameObject.SetActive(!_waypointData.IsRoute);
        }

        if (TxtNodeCount != null)
        {
            TxtNodeCount.text = _waypointData.ListID.Count.ToString();
        }
    }


    /// <summary>
    /// The int argument is not read. The method serializes _waypointData into _Data.ParamValue and
    /// redraws, which is how selector edits reach the saved parameter.
    /// </summary>
    public void OnChangeInitValue(int val)
    {
        bool isSucces;

        _Data.ParamValue = LogicUnitUtilities.ValueToStr(_waypointData, EnumParamType.ROUTE, out isSucces);

        UpdateWaypointUI();
    }

    /// <summary>
    /// Set while the toggles are updated, so any call back into this method in the meantime, such
    /// as from a toggle's change event, returns at once.
    /// </summary>
    private bool isToggleSelector = false;
    public void OnToggleSelector(bool isOn)
    {
        if(isToggleSelector)
            return;

        isToggleSelector = true;

        if(TogSelectWaypoint != null)
            TogSelectWaypoint.isOn = isOn;
        if(TogSelectWaypoint_Single != null)
            TogSelectWaypoint_Single.isOn = isOn;
        if(TogSelectWaypoint_Empty != null)
            TogSelectWaypoint_Empty.isOn = isOn;

        if(Selector != null)
        {
            if(isOn)
            {
                // The selector is shared, so its editor reference and callbacks are reassigned to
                // this item each time it opens.
                Selector.MapEditor = MapEditor;

                ActionOnValueChangeBegin?.Invoke();

                Selector.ActionOnTabClose = () => 
                {
                    if (TogSelectWaypoint != null)
                        TogSelectWaypoint.isOn = false;
                    if (TogSelectWaypoint_Single != null)
                        TogSelectWaypoint_Single.isOn = false;
                    if (TogSelectWaypoint_Empty != null)
                        TogSelectWaypoint_Empty.isOn = false;
                };

                Selector.Init(_waypointData);

                // Each update replaces the working copy and writes it to ParamValue, and only then
                // notifies listeners.
                Selector.ActionOnParamUpdate = (CustomWaypointParamData wp) => 
                {
                    _waypointData = wp;
                    OnChangeInitValue(0);
                    ActionOnValueChanged?.Invoke();
                };
            }
            else
            {
                Selector.Init(null);
                ActionOnValueChangeCancel?.Invoke();
            }

            isToggleSelector = false;
        }
    }

    /// <summary>
    /// Clearing Selector first makes this last close only uncheck the toggles, without
    /// reinitialising the selector or firing the cancel callback.
    /// </summary>
    private void OnDestroy()
    {
        Selector = null;
        OnToggleSelector(false);
    }
}
}
