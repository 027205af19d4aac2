/*
 * Rebuilds the choice buttons for the current dialogue page and forwards clicks to the event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Game_CampaignMapEventSelectionLoader : MonoBehaviour
{
    Game_CampaignMapEventBase DataEvent;
    public Game_CampaignMapEventLoader eventLoader;

    public int ButtonHeight;
    public int ButtonOffset;
    public void SetDataEvent(Game_CampaignMapEventBase de)
    {
        DataEvent = de;
    }

    public void updateSelection()
    {
        List<int> Selections = DataEvent.Selections;
        int posYOffset = ButtonOffset;
        // Walks children from last to first; Destroy is deferred, so the old buttons disappear at
        // the end of the frame.
        for (int i = transform.childCount; i > 0; i--)
        {
            Destroy(transform.GetChild(i - 1).gameObject);
        }
        // Page entries are indices into ListSelections. A selection whose conditions fail gets no
        // button and leaves no gap, since the offset grows only for shown buttons. Its index is
        // passed as the button id for TriggeredTimes conditions.
        foreach (int i in Selections)
        {
            var item = DataEvent.ListSelections[i];
            if (!Game_CampaignMapEventBase.Condition.Checklist(item.ListConditions, i))
            {
                continue;
            }

            var go = Instantiate(item.ButtonObj, transform);
            go.GetComponentInChildren<Text>().text = item.Title;
            // Each iteration's foreach variable is captured separately, so every button reports
            // its own selection index.
            go.GetComponent<Button>().onClick.AddListener(() => { ButtonClick(i); });
            go.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, posYOffset);
            posYOffset += ButtonHeight;
        }
    }

    public void ButtonClick(int buttonID)
    {
        // True means the event stayed and only the page changed; otherwise another event was
        // loaded or the UI closed.
        if (DataEvent.OnSelected(buttonID))
        {
            eventLoader.UpdateDialogue();
        }
    }



}
