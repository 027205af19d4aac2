/*
 * Builds the hint checklist for a unit type when the player possesses a soldier. The possess-start
 * message triggers OnPossessUnit, which maps the possessed troop's name to a HeroType and starts
 * GenerateCheckList. That coroutine waits out any pause and removes the current list entry by
 * entry. It then calls LoadPossessCheckList, which appends the matching asset's tips one at a
 * time. The static TypeList records types already shown, so a type's list appears once until Start
 * clears it, unless DebugMode is on. After loading, the delayed auto-removal coroutine is
 * rescheduled from the new entry count.
 */
using Mivador;
using Mivador.Unit;
using static Mivador.Unit.HeroKeys;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckListPossessController : CheckListController
{
    [Header("各兵种附身操作清单")]
    public List<CheckListAssets_Possess> CheckListPossessDatas = new List<CheckListAssets_Possess>();

    TroopUnit possess_unit = null;//待附身的士兵单位
    static List<HeroType> TypeList = new List<HeroType>();//运行时序列，防止重复生成  
    HeroType current_herotype = HeroType.Undefine;//用于保存当前兵种类别  

    /// <summary>
    /// Returns true when a list may be generated: always in DebugMode or while no type is recorded,
    /// otherwise only for a type not yet in TypeList.
    /// </summary>
    public bool CheckTypeListStatus(HeroType hero_type)
    {
        if (DebugMode)
            return true;
        if (TypeList == null || TypeList.Count == 0)
            return true;
        //check for multi-generate
        return !TypeList.Contains(hero_type);
    }

    public bool CheckTypeListStatus(string troop_key)
    {
        return CheckTypeListStatus(GetTypeByKey(troop_key));
    }

    //加载附身清单提示
    public IEnumerator LoadPossessCheckList(string troop_key)
    {
        var hero_type = GetTypeByKey(troop_key);//获取兵种标识类型  
        // This guard also holds in DebugMode, so the type already current never reloads, even when
        // CheckTypeListStatus allows it.
        if (hero_type == HeroType.Undefine || hero_type == current_herotype)//不属于现有类型或与当前类型相同，不生成新的清单提示  
            yield break;
        current_herotype = hero_type;//更新当前兵种类别  
        // Recorded before the asset lookup, so the type counts as shown from here on.
        if (!TypeList.Contains(hero_type))
            TypeList.Add(hero_type);//如果为新类型，添加到列表中
        if (CheckListPossessDatas == null)//Should Never Happen！
            yield break;
        CheckListAssets_Possess check_list_weapon_data = null;
        for (int i = 0; i < CheckListPossessDatas.Count; i++)
        {
            if (CheckListPossessDatas[i].PossessHeroType == hero_type)
            {
                check_list_weapon_data = CheckListPossessDatas[i];
                break;
            }
        }
        possess_unit = CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit;
        for (int i = 0; i < check_list_weapon_data.Tips.Count; i++)
        {
            string CheckMsg = CheckListData_Possess.GetLocalizedTipText(check_list_weapon_data.Tips[i]);
            // Passes the current count as the new entry's index. The wait after each tip spaces
            // them out, e.g. three tips at IntervalDelay 0.5 take 1.5 s.
            AddCheckListUnit(CheckMsg, CheckListUnits.Count, false);
            yield return new WaitForSeconds(IntervalDelay);
        }
        yield return new WaitForSeconds(AutoCompleteDelay);
        if (AutoComplete)
            StartCoroutine(AutoCompleteCheckList());
    }
    IEnumerator GenerateCheckList(HeroType hero_type)
    {
        while (Time.timeScale == 0)//游戏暂停时等待
        {
            yield return null;
        }
        //协程期间会因为其他情况而销毁该清单
        if (possess_unit != null)
        {
            // If another possess changed the unit while this run waited, its troop name no longer
            // matches, and this run stops without touching the list.
            if (possess_unit.ParentTroop.Data.TroopName != GetKeyByType(hero_type))//等到协程结束，发现附身对象与清单生成的附身对象不一致
                yield break;
        }
        // Taken before removal starts, while Count still holds the old entries: 4 entries at
        // IntervalDelay 0.5 give 2 s.
        float cal_total_remove_time = CheckListUnits.Count * IntervalDelay;//计算自动移除总时间
        yield return null;//等待一帧以使清零不影响新生成的清单
        yield return StartCoroutine(AutoRemoveCheckList());//延迟一帧移除清单，开启逐个移除的协程
        yield return new WaitForSeconds(cal_total_remove_time);//等待整个清单移除的时间
        if (CheckTypeListStatus(hero_type))
            yield return StartCoroutine(LoadPossessCheckList(GetKeyByType(hero_type)));//等待一帧之后去加载，以免产生覆盖现象  
        //计算延迟移除清单所需的时间
        if (current_delay_autoremove != null)
            StopCoroutine(current_delay_autoremove);
        float total_delay_auto_remove_time = 0;//重新计算总延迟时间
        // Locked entries add nothing, e.g. 3 unlocked and 1 locked at DelayAutoRemoveTime 2 give 6
        // s.
        for (int i = 0; i < CheckListUnits.Count; i++)
            if (!CheckListUnits[i].IsLock)//由于锁定类型的延迟时间是0，因此只需要处理附加类型
                total_delay_auto_remove_time += DelayAutoRemoveTime;
        current_delay_autoremove = AutoRemoveCheckListWithDelay(total_delay_auto_remove_time);//重新获得总延迟移除的协程 
        StartCoroutine(current_delay_autoremove);//开启协程
    }

    [OnMessage("WM_BATTLE_POSSESS_START")]
    public void OnPossessUnit(object w = null, object l = null)
    {
        possess_unit = CurrentBaseT<LORVIRA.PossessController>.current.PossessUnit;
        if (possess_unit == null)
        {
            Debug.LogError("Generate CheckList Failed, No Possess Unit");
            return;
        }
        string target_troop_key = possess_unit.ParentTroop.Data.TroopName;//获取当前附身的士兵的兵种类别
        HeroType target_hero_type = GetTypeByKey(target_troop_key);//通过兵种的名称的字符串，得到枚举类型（HeroType）  
        if (target_troop_key == string.Empty || target_hero_type == HeroType.Undefine)//类型获取错误
        {
            Debug.LogError("Generate CheckList Failed, Weapon Category Error");
            return;
        }
        StartCoroutine(GenerateCheckList(target_hero_type));//开启协程用于加载清单  
    }

    protected override void OnEnable()
    {
        Share<MessageCenter>.shared.Register(this, true);
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        Share<MessageCenter>.shared.UnRegister(this);
        base.OnDisable();
    }

    IEnumerator Start()
    {
        TypeList.Clear();
        yield break;
    }
}
