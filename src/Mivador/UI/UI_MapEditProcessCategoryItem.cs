/*
 * Groups process rows under one trigger's header and keeps them between the header and a tail
 * marker object. The header is hidden once it holds no rows and destroyed, with its rows and tail,
 * by RemoveCategory.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Mivador.UI
{
public class UI_MapEditProcessCategoryItem : MonoBehaviour
{
    public Text TxtCategoryName;
    public Text TxtCategoryDescription;

    public GameObject GOCategoryTail;

    public List<UI_MapEditProcessItem> ListItem;

    public void Init(MapEditLogicTrigger targetTrigger)
    {
        if(TxtCategoryName != null)
        {
            TxtCategoryName.text = targetTrigger.TriggerTitle;
        }

        if(TxtCategoryDescription != null)
        {
            TxtCategoryDescription.text = targetTrigger.TriggerDescription;
        }

    }

    public void AddItem(UI_MapEditProcessItem item)
    {
        GameObject go = item.gameObject;
        // Taking the tail's index pushes the tail down by one, so each new row lands just above it
        // and after earlier rows: with the tail at 4, the row goes to 4 and the tail moves to 5.
        go.transform.SetSiblingIndex(GOCategoryTail.transform.GetSiblingIndex());
        go.SetActive(true);

        ListItem.Add(item);

        gameObject.SetActive(true);
    }

    public void RemoveItem(UI_MapEditProcessItem item)
    {
      ListItem.Remove(item);

      if(ListItem.Count == 0)
      {
          gameObject.SetActive(false);
      }

    }

    public void RemoveCategory()
    {
        foreach (var item in ListItem)
        {
            Destroy(item.gameObject);
        }


        Destroy(GOCategoryTail);
        Destroy(gameObject);
    }
}
}
