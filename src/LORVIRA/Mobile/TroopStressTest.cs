/*
 * Shows how many NavMeshAgent objects are in the scene in a child Text. The count refreshes every
 * 2 seconds, and again half a second after any child button is clicked; the clicked button stays
 * disabled during that wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace LORVIRA.Mobile {
public class TroopStressTest : MonoBehaviour
{
    private Text info;

    private IEnumerator Start() {
        var buttons = GetComponentsInChildren<Button>();
        foreach (var button in buttons)
            button.onClick.AddListener(() => StartCoroutine(CoUpdateTroopCount(button)));
        info = GetComponentInChildren<Text>();
        // Without a child Text, the periodic refresh loop never starts.
        if (!info) yield break;
        while (true) {
            RefreshUnits();
            yield return new WaitForSeconds(2f);
        }
    }

    private IEnumerator CoUpdateTroopCount(Button button) {
        button.interactable = false;
        yield return new WaitForSeconds(0.5f); // Wait for instantiation.
        RefreshUnits();
        button.interactable = true;
    }

    private void RefreshUnits() {
        var units = FindObjectsOfType<NavMeshAgent>();
        info.text = $"士兵数量: {units.Length}";
    }
}
}
