/*
 * When any collider enters its trigger, replaces itself with an instance of Prefab at the same
 * position and rotation.
 */
using UnityEngine;

namespace Mivador
{
public class Decoration : MonoBehaviour
{
    public GameObject Prefab;
    private void OnTriggerEnter(Collider other)
    {
        this.gameObject.SetActive(false);
        Instantiate(Prefab, this.transform.position, this.transform.rotation);
        Destroy(this.gameObject);
    }
}
}
