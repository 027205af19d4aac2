/*
 * Lets the player pick a ground point for a troop to force-attack. OnTrigger builds one range
 * indicator the first time, hooks its click callback once and shows it around the troop's captain.
 * A click lands in OnClick, which sends the troop toward the point, drops a semi-transparent
 * marker there, arms the first unit's force-attack target and deselects the troop. The indicator
 * lives as long as this ability and is destroyed with it.
 */
using Mivador.Unit;
using UnityEngine;

public class Ability_ForceAttackRange : TroopAbilityBase
{
    [Header("选择位置时，用于给玩家提示强制攻击位置的半透明模型")]
    public GameObject PrefabSemiTransparentBuilding;
    protected bool _EntertConstructMode;
    protected bool _touchBegin;
     protected Troop _lastTroop;
    protected GameObject _LasetSemiTransparent;

    public GameObject PrefabRangeIndicator;
    protected GameObject _instanceRangeIndicator;
    public TrajectoryIndicatorLine _trajectoryIndicator;
    public int MinGrids = 2;
    public int MaxGrids = 5;

    public override TroopAbilityBase.TroopAbilityTypeEnum AbilityType
    {
        get
        {
            return TroopAbilityTypeEnum.AdvancedCommand;
        }

        set
        {
        }
    }

    public override void OnTrigger(Troop t)
    {


        base.OnTrigger(t);
        _lastTroop = t;
        // Subscribing only when the indicator is created keeps OnClick from being added again on
        // later triggers.
        if (_instanceRangeIndicator == null)
        {
            _instanceRangeIndicator = GameObject.Instantiate(PrefabRangeIndicator);
            _instanceRangeIndicator.GetComponent<AttackRangeIndicator>().OnClick += OnClick;
        }
        if (_instanceRangeIndicator != null && _trajectoryIndicator != null && _lastTroop != null)
        {
            _instanceRangeIndicator.GetComponent<AttackRangeIndicator>()._lastTroop = _lastTroop;
        }

        if (t.Captain != null)
        {
            _instanceRangeIndicator.transform.position = t.Captain.transform.position;
            _instanceRangeIndicator.SetActive(true);
            // The argument order here is max grid count, then min grid count.
            _instanceRangeIndicator.GetComponent<AttackRangeIndicator>().Show(t.Captain.transform, MaxGrids, MinGrids, false);
        }


    }

    void OnClick(bool valid, Vector3 pos)
    {

        try
        {
            // Only the first unit's component is armed. An empty Units list throws, the catch
            // ignores it, and the troop is still deselected below.
            var item = _lastTroop.Units[0].GetComponentInChildren<IUnitForceAttackTarget>();
            if (item != null)
            {
                _lastTroop.SetDestination(pos, false, true);
                var building = GameObject.Instantiate(PrefabSemiTransparentBuilding, pos, Quaternion.identity);
                item.TargetPosIndicator = building;
                item.TargetPos = pos;
                item.ForceAttack = true;
            }
        }
        catch { }


        DeSelTroop(_lastTroop);



    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (_instanceRangeIndicator != null)
        {
            GameObject.Destroy(_instanceRangeIndicator);
            _instanceRangeIndicator = null;
        }
    }




}
