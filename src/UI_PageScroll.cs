/*
 * Lays out a scrolling row of pages inside a container and moves between them through
 * SelectionGroup objects. Instances with the same non-empty GroupKey share a cyclic item group and
 * a clamp-mode page group from static dictionaries. Instances without a key share one static
 * default pair. Awake counts instances, registers with MessageCenter and creates the defaults;
 * OnDestroy clears everything once the count reaches zero. InitPageIndicator resets the page
 * group, subscribes to its changes, sizes the container and selects page 0. Each valid page change
 * scrolls the container to that page, updates the arrows and moves the indicator.
 */
using System;
using System.Collections.Generic;
using Mivador;
using Mivador.UI;
using LORVIRA.UI;
using UnityEngine;
using UnityEngine.UI;

public class UI_PageScroll : MonoBehaviour
{
    public GameObject GORoot;
    public string GroupKey;
    
    #region Selection Group
    /// <summary>
    /// Keyed by GroupKey; entries are created on first access by the getters below and last until
    /// the last instance is destroyed.
    /// </summary>
    private static readonly Dictionary<string, SelectionGroup> dictSelGroup = new Dictionary<string, SelectionGroup>();
    private static readonly Dictionary<string, SelectionGroup> dictPageSelGroup = new Dictionary<string, SelectionGroup>();

    /// <summary>
    /// With a GroupKey, every instance using that key gets the same cyclic group. Without one, the
    /// shared default created in Awake is returned, which is null before any Awake and after the
    /// last OnDestroy.
    /// </summary>
    protected SelectionGroup selGroup
    {
        get
        {
            if (!String.IsNullOrEmpty(GroupKey))
            {
                if (!dictSelGroup.TryGetValue(GroupKey, out var group))
                {
                    group = new SelectionGroup(SelectionGroup.SelectionMode.Cyclic);
                    dictSelGroup.Add(GroupKey, group);
                }
                return group;
            }
            else
            {
                return _selGroup;
            }
        }
    }
    
    /// <summary>
    /// Same pattern as selGroup, but new groups use Clamp mode instead of Cyclic.
    /// </summary>
    protected SelectionGroup pageSelGroup
    {
        get
        {
            if (!String.IsNullOrEmpty(GroupKey))
            {
                if (!dictPageSelGroup.TryGetValue(GroupKey, out var group))
                {
                    group = new SelectionGroup(SelectionGroup.SelectionMode.Clamp);
                    dictPageSelGroup.Add(GroupKey, group);
                }
                return group;
            }
            else
            {
                return _pageSelGroup;
            }
        }
    }
    #endregion
    
    [SerializeField] protected RectTransform container;
    public GameObject PrefabBtn;

    [SerializeField] protected Button leftArrow;
    [SerializeField] protected Button rightArrow;
    
    [SerializeField] protected RectTransform pagePrefab;
    [SerializeField] protected int countRow = 1;
    /// <summary>
    /// CreatePage divides this by countRow with integer division to get the column count.
    /// </summary>
    [SerializeField] protected int countPerPage;
    [SerializeField] protected bool allowEmptyItemsInPage;
    /// <summary>
    /// Set by InitPageIndicator; it bounds which page changes are handled and sets the arrow
    /// states.
    /// </summary>
    protected int pageCount;

    public List<Toggle> ListTog;
    protected List<GameObject> ListPages;
    protected Coroutine scrollRoutine;

    // curr scroll group (default)
    private static SelectionGroup _selGroup;
    // curr page index group (default)
    private static SelectionGroup _pageSelGroup;
    // number of live instances sharing the static groups
    private static int instanceCount;
    
    private UI_PageIndicator pageIndicator;

    protected void Awake()
    {
        if (GORoot == null)
        {
            GORoot = gameObject;
        }
        
        // Unregistered in OnDestroy, so the two calls stay paired per instance.
        MessageCenter.shared.Register(this);
        // The count lets OnDestroy tell when the last instance sharing the static groups is gone.
        instanceCount++;
        
        if (_selGroup == null)
        {
            _selGroup = new SelectionGroup(SelectionGroup.SelectionMode.Cyclic);
        }

        if (_pageSelGroup == null)
        {
            _pageSelGroup = new SelectionGroup(SelectionGroup.SelectionMode.Clamp);
        }
    }

    /// <summary>
    /// The shared groups are cleared only when the last instance is destroyed. The default groups then
    /// stay null until another Awake runs.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (--instanceCount <= 0)
        {
            // Reset to zero so a count that dropped below zero does not carry into later
            // instances.
            instanceCount = 0;
            _selGroup = null;
            _pageSelGroup = null;
            dictSelGroup.Clear();
            dictPageSelGroup.Clear();
        }
        MessageCenter.shared.UnRegister(this);
    }

    public virtual void Init()
    {
    }

    public void InitPageIndicator(int pageCount)
    {
        this.pageCount = pageCount;
        pageSelGroup.Reset(this.pageCount);
        // Indices outside 0 to pageCount-1 are ignored. Example with 3 pages: page 0 disables the
        // left arrow, page 2 disables the right arrow, and page 1 enables both.
        pageSelGroup.OnChanged += (page) =>
        {
            if (page >= 0 && page < this.pageCount)
            {
                OnTogglePage(page);
                leftArrow.interactable = page > 0;
                rightArrow.interactable = page < this.pageCount - 1;
            }
        };
        
        UpdateContainerSize(this.pageCount);
        
        // The indicator is optional; when found, it is set up with the page count and starts at
        // index 0.
        pageIndicator = GetComponentInChildren<UI_PageIndicator>();
        if (pageIndicator)
        {
            pageIndicator.Init(this.pageCount);
            pageIndicator.SetIndex(0);
        }

        // Runs as a coroutine on this component, so it stops if this object is disabled or
        // destroyed.
        StartCoroutine(pageSelGroup.CoSelect(0));
    }

    protected virtual void UpdateContainerSize(int pageCount)
    {
        // When empty slots are allowed, the width is computed as if every page were full, rather
        // than from the actual children.
        if (allowEmptyItemsInPage)
        {
            var containerSizeDelta = container.sizeDelta;
            var itemCount = pageCount * countPerPage;
            var btnRt = PrefabBtn.GetComponent<RectTransform>();
            containerSizeDelta.x = btnRt.sizeDelta.x * itemCount;
            var extraSpace = 0f;
            var hvlg = container.GetComponent<HorizontalOrVerticalLayoutGroup>();
            if (hvlg)
            {
                // Example: 2 pages of 4 items with 100-wide buttons, spacing 10 and padding 20 on
                // each side gives 800 plus ceil(80 + 40), so a width of 920.
                extraSpace = (hvlg.spacing * pageCount * countPerPage) + hvlg.padding.left + hvlg.padding.right;
            }

            containerSizeDelta.x += Mathf.CeilToInt(extraSpace);
            container.sizeDelta = containerSizeDelta;
        }
        else
        {
            //use content size fitter
            var csf = container.GetComponent<ContentSizeFitter>();
            // Otherwise a ContentSizeFitter on the container, if there is one, sizes it from the
            // pages actually present.
            if (csf)
            {
                csf.enabled = true;
            }
        }
    }

    protected virtual void OnTogglePage(int page)
    {
        // The container needs at least page+1 children. The offset that brings that child into
        // view is added to the current anchored position to get the scroll target.
        Vector2 offset =
        AutoScrollFocus.Calculate(container.GetChild(page).GetComponent<RectTransform>(), false);
        Vector2 pos = container.anchoredPosition + offset;

        if (pageIndicator)
        {
            pageIndicator.SetIndex(page);
        }
        
        // Any running scroll is stopped first so two scrolls never compete for the container
        // position.
        if (scrollRoutine != null) {
            StopCoroutine(scrollRoutine);
            scrollRoutine = null;
        }
        scrollRoutine = StartCoroutine(AutoScrollFocus.CoScrollTo(container, pos, 0.1f));
    }

    protected void CreatePage(int index)
    {
        var go = Instantiate(pagePrefab);
        go.SetParent(container);
        go.name = string.Format("Page-{0}", index);
        var btnSize = PrefabBtn.GetComponent<RectTransform>().sizeDelta;
        // Width is button width times countPerPage / countRow, plus 50 for each gap between items;
        // height is button height times rows. Example: 6 per page in 2 rows with 100 by 40 buttons
        // gives 300 + 250 = 550 by 80.
        var pageSize = new Vector2()
        {
            x = btnSize.x * countPerPage / countRow,
            y = btnSize.y * countRow
        };
        pageSize.x += (countPerPage - 1) * 50;
        
        go.sizeDelta = pageSize;
        var gridLayoutGroup = go.GetComponent<GridLayoutGroup>();
        if (gridLayoutGroup != null)
        {
            // The column divisor here is integer division. For the 6-in-2-rows example, cells come
            // out about 183.3 by 40.
            gridLayoutGroup.cellSize = Vector2.Scale(pageSize,
                new Vector2(1f / (countPerPage / countRow), 1f / countRow));
        }
        // Scale is reset after parenting because SetParent keeps world scale by default.
        go.localScale = Vector3.one;
    }

    public void SelectNext(int delta)
    {
        // The page group decides how a move past either end is handled.
        pageSelGroup.Move(delta);
    }

    protected virtual void ToggleItem(int index)
    {
        // Out-of-range indices change nothing.
        if (index < 0 || index >= ListTog.Count)
            return;

        for (var i = 0; i < ListTog.Count; i++)
        {
            var tog = ListTog[i];
            if (tog)
            {
                // The chosen toggle is switched on and given EventSystem focus only if it was off;
                // every other non-null toggle is switched off.
                if (i == index)
                {
                    if (!tog.isOn)
                    {
                        tog.isOn = true;
                        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(tog.gameObject);
                    }
                }
                else
                {
                    tog.isOn = false;
                }
            }
        }
    }
}
