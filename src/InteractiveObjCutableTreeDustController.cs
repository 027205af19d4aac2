/*
 * Spawns dust at the first contact point when this object hits layer 10 or layer 0 while its
 * UnitHealthDefault HP is zero or less, that is, after felling. Without that component nothing
 * spawns. treeRootPrefab is read by the V2 cutter.
 */
using Mivador.Unit;
using UnityEngine;

public class InteractiveObjCutableTreeDustController : MonoBehaviour
{
    public GameObject dustPrefab;
    public GameObject treeRootPrefab;
    
    UnitHealthDefault health;
    private void Start()
    {
        health = GetComponent<UnitHealthDefault>();
    }
    private void Update()
    {

    }
    private void OnCollisionEnter(Collision collision)
    {
        if (health != null)
        {
            if (collision.gameObject.layer == 10 || collision.gameObject.layer == 0)
            {
                if (health.UnitHP <= 0)
                {
                    Instantiate(dustPrefab, collision.contacts[0].point, Quaternion.identity);
                }
            }
        }
    }
    
}
