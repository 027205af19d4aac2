/*
 * Fills one event's current dialogue page into UI fields (text, title, illustration) and hands the
 * event and button spacing to the child selection loader, which rebuilds the choice buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_CampaignMapEventLoader : MonoBehaviour
{
    public Game_CampaignMapEventBase DataEvent;

    private string dialogue, title;
    private Game_CampaignMapEventSelectionLoader selectionLoader;
    public Image illustrationContainer;
    public Text DialogueContainer;
    public Text TitleContainer;
    public int ButtonHeight;
    public int ButtonOffset;
    void Start()
    {

    }
    public void SetEvent(Game_CampaignMapEventBase e)
    {
        DataEvent = e;
        UpdateDialogue();
    }

    void OnEnable()
    {
        // UpdateDialogue relies on selectionLoader, so OnEnable must have run before SetEvent; the
        // link back lets button clicks redraw this loader.
        selectionLoader = GetComponentInChildren<Game_CampaignMapEventSelectionLoader>();
        selectionLoader.eventLoader = this;
        if (DataEvent != null)
        {
            UpdateDialogue();
        }


    }

    public void UpdateDialogue()
    {
        dialogue = DataEvent.DialogueText;
        title = DataEvent.Title;
        selectionLoader.SetDataEvent(DataEvent);
        selectionLoader.ButtonHeight = ButtonHeight;
        selectionLoader.ButtonOffset = ButtonOffset;
        illustrationContainer.sprite = DataEvent.Illustration;
        TitleContainer.text = title;
        // Buttons are rebuilt only after the loader has the current event and spacing.
        selectionLoader.updateSelection();
        ShowDialogue();
    }
    /// <summary>
    /// Only length -1 is handled, writing the whole text at once; other values leave the text
    /// unchanged.
    /// </summary>
    void ShowDialogue(int length = -1)
    {
        if (length == -1)
        {
            DialogueContainer.text = dialogue;
        }
    }
    
}
