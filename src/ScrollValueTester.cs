/*
 * Holds a list of Vector2 pairs and a scroll value input reference, both set in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;
using Mivador.UI;

public class ScrollValueTester : MonoBehaviour
{
    public List<Vector2> ListMapping;
    public UI_ScrollValueInput ScrollInput;

    public void UpdateMapping()
    {
    }
}
