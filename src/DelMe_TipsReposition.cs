using Mivador;
using UnityEngine;

public class DelMe_TipsReposition : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // With no world canvas, the object becomes a scene root. The scale is reset after
        // reparenting.
        transform.SetParent(CurrentBaseT<WorldCanvasCurrent>.current?.transform);
        transform.localScale = Vector3.one;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
