/*
 * Lays out, animates and removes a vertical stack of checklist entries spawned from a prefab under
 * this transform. AddCheckListUnit places an entry by its index argument, starts its intro
 * coroutine and appends it to CheckListUnits, so list position matches the index only when entries
 * are added in order. Completion and removal run as coroutines on the entries, and locked entries
 * are skipped by both completion paths. The component registers with the message center while
 * enabled.
 */
using Mivador;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckListController : MonoBehaviour
{
    [Header("排版相关参数")]
    public Vector2 StartRectPos = new Vector2(558, -340);

    public Vector3 VerticalDistance = new Vector3(0, 78);

    [Header("清单条目组件")]
    [SerializeField] private GameObject CheckListUnitPrefab;

    [Header("条目动画参数")]

    public float IntervalDelay = 0.15f;

    public float AutoCompleteDelay = 0.50f;

    public float AutoCompleteIntervalDelay = 0.25f;

    public bool AutoComplete = false;

    [SerializeField] protected bool DebugMode;

    [Header("单位自动移除时间")]
    public float DelayAutoRemoveTime;

    public virtual void AddCheckListUnit(string unit_text, int target_index, bool lock_tag)
    {
        GameObject newButton = Instantiate(CheckListUnitPrefab, transform);

        var target_unit = newButton.GetComponent<CheckListUnit>();

        // The product is component-wise, so Vector2.down times (0, 78) is (0, -78) per step; with
        // the defaults, index 2 lands at (558, -340) + (0, -156) = (558, -496).
        newButton.GetComponent<RectTransform>().anchoredPosition = StartRectPos + Vector2.down * VerticalDistance * target_index;

        target_unit.IsLock = lock_tag;

        // A locked entry ends on the lock color and is never completed by this controller.
        if(target_unit.IsLock)
        {
            target_unit.EndTextColor = target_unit.LockTextColor;
        }

        StartCoroutine(target_unit.UnitStart(unit_text));

        CheckListUnits.Add(target_unit);
    }

    public virtual void CompleteCheckListUnit(int target_index)
    {
        // An index outside CheckListUnits throws; a missing or locked entry is skipped silently.
        if (CheckListUnits[target_index] == null ||
            CheckListUnits[target_index].IsLock == true)
            return;
        StartCoroutine(CheckListUnits[target_index].UnitComplete());
    }

    public virtual void RemoveCheckListUnit(int target_index)
    {
    }

    public virtual void RemoveAllCheckListUnit()
    {
        StartCoroutine(AutoRemoveCheckList());
    }

    protected IEnumerator AutoCompleteCheckList()
    {
        if (CheckListUnits.Count == 0 || CheckListUnits == null)
            yield break;

        for (int i = 0; i < CheckListUnits.Count; i++)
        {
            // The interval wait follows only entries actually completed, so locked entries add no
            // delay.
            if (CheckListUnits[i].IsLock == false)
            {
                StartCoroutine(CheckListUnits[i].UnitComplete());
                yield return new WaitForSeconds(AutoCompleteIntervalDelay);
            }
        }
    }

    public List<CheckListUnit> CheckListUnits = new List<CheckListUnit>();
    protected IEnumerator current_delay_autoremove;
    protected IEnumerator AutoRemoveCheckList()
    {
        if (CheckListUnits.Count == 0 || CheckListUnits == null)
            yield break;

        StopCoroutine(AutoCompleteCheckList());

        // Holds the exit animations until time is running again.
        while (Time.timeScale == 0)
        {
            yield return null;
        }

        // Runs back to front, so the last-added entry leaves first, with IntervalDelay between
        // each.
        for (int i = CheckListUnits.Count - 1; i >= 0; i--)
        {
            if (CheckListUnits != null && CheckListUnits.Count > 0 && i < CheckListUnits.Count)
            {
                if (CheckListUnits[i] != null)
                    StartCoroutine(CheckListUnits[i].UnitOver());
            }
            yield return new WaitForSeconds(IntervalDelay);
        }

        // Objects are destroyed two seconds later so the exit coroutines started above can run,
        // while the list is cleared at once so later entries start from an empty list.
        for(int i = 0; i < CheckListUnits.Count; i++)
        {
            Destroy(CheckListUnits[i].gameObject, 2);
        }
        CheckListUnits.Clear();
    }

    protected IEnumerator AutoRemoveCheckListWithDelay(float delay_seconds)
    {
        yield return new WaitForSeconds(delay_seconds);
        StartCoroutine(AutoRemoveCheckList());
    }

    protected virtual void OnEnable()
    {
        Share<MessageCenter>.shared.Register(this, true);
    }

    IEnumerator Start()
    {
        yield break;
    }

    protected virtual void OnDisable()
    {
        Share<MessageCenter>.shared.UnRegister(this, false);
    }
}
