using UnityEngine;

public class DelMe_RaycastTester : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            
            // Logs every object on the Selectable layer under a left click, at any distance.
            var hits = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition), Mathf.Infinity, LayerMask.GetMask("Selectable"));
            foreach (var hit in hits)
            {
                Debug.Log(hit.collider.gameObject);
            }
        }
    }
}
