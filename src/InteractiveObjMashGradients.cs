/*
 * On Awake, starts a coroutine that runs for COSTTIME seconds. Once per frame, it sets the colour
 * of every material on the MeshRenderers of this object and its children to white, with alpha set
 * to alpha.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// 可干涉物-如小树
/// </summary>
public class InteractiveObjMashGradients : MonoBehaviour
{
    public float COSTTIME = 2;
    public float alpha = 1;

    IEnumerator GradientIEnu()
    {
        float StartTime = Time.time;
        var meshlist = gameObject.GetComponents<MeshRenderer>().ToList();
        meshlist.AddRange(gameObject.GetComponentsInChildren<MeshRenderer>().ToList());

        Color color = Color.white;

        var materials = new List<Material>();
        foreach (var item in meshlist)
        {
            // Renderer.materials returns per-renderer material instances, so the colour change
            // affects only these renderers and not the shared materials.
            materials.AddRange(item.materials);
        }

        while (Time.time - StartTime < COSTTIME)
        {
            float pre = (Time.time - StartTime) / COSTTIME;
            color.a = alpha;
            foreach (var item in materials)
            {
                item.color = color;
            }
            yield return new WaitForEndOfFrame();
        }

    }

    private void Awake()
    {
        StartCoroutine(GradientIEnu());
    }

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }


}
