/*
 * Shows or hides its own game object as a panel and exposes that object as ConfigPanel after
 * Awake.
 */
using Mivador;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.UI;

public class UI_HeroConfig : MonoBehaviour
{
    [HideInInspector] public GameObject ConfigPanel;
    void Awake()
    {
        ConfigPanel = this.gameObject;
    }

    public void HidePanel()
    {
        gameObject.SetActive(false);
    }

    public void ShowPanel()
    {
        gameObject.SetActive(true);
    }
}
