using UnityEngine;
using UnityEngine.UI;
using Mivador;
using Mivador.UI;

/// <summary>
/// View half of the tavern MVC pair; Awake connects it to its model.
/// </summary>
public class UI_MercenaryTavernView : PanelBaseView
{
    [Header("参数配置")]
    /// <summary>
    /// the candidate prefab
    /// </summary>
    public GameObject PrefabCandidateMercenary;

    /// <summary>
    /// the mercenary count
    /// </summary>
    public int MaxHeroInTavern;

    public bool ShowDifficulty;

    [Header("UI组件")]
    /// <summary>
    /// generate mercenary place
    /// </summary>
    public Transform t_CandidateSpawn;

    public ScrollRect TavernScrollRect;

    public Text RemainHeroSelectionText;

    public ToggleGroup TavernToggleGroup;

    private void Awake()
    {
        MVCConnector.InstantiateMVC(this, null);
    }
}
