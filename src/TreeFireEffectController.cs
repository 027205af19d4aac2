/*
 * Plays a burn and dissolve on this object's renderer. StartFireEffect launches a coroutine that
 * can spawn a root prefab at the parent's pose under BuildConstructing.GOConstructRoot. On each
 * frame it then writes three shader floats through a reused MaterialPropertyBlock, computed from
 * the time elapsed. Awake must have run first, because it sets the renderer and the property
 * block.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;
using System.Collections;

public class TreeFireEffectController : MonoBehaviour
{
    Renderer _renderer;
    Material _material;
    Shader _shader;
    OnFire _onFire;

    MaterialPropertyBlock _propBlock;
    
    public GameObject treeRootPrefab;
   
    void Awake()
    {
        _renderer = GetComponent<Renderer>();
        _propBlock = new MaterialPropertyBlock();
    }

    void Start()
    {
       
    }

    void Update()
    {
       
    }

    public Coroutine StartFireEffect(float destroyTime)
    {
        return StartCoroutine(PropertyBurnEffect(destroyTime));
    }
    IEnumerator PropertyBurnEffect(float destroyTime)
    {
        float timeTemp = Time.time;
        float timeDiff = 0;
        if (treeRootPrefab != null)
        {
            // Needs a parent transform; the spawned root copies the parent's position, rotation
            // and local scale.
            GameObject g = Instantiate(treeRootPrefab, transform.parent.position, transform.parent.rotation, BuildConstructing.GOConstructRoot);
            g.transform.localScale = transform.parent.localScale;
        }
        // The loop has no exit, so the values hold at their final state until the coroutine is
        // stopped or the object is disabled or destroyed.
        while (true)
        {
            // Elapsed time is clamped to destroyTime, so both dissolve ratios stop at 1.
            // destroyTime is expected to be above zero, since it is used as a divisor.
            timeDiff = Time.time - timeTemp > destroyTime ? destroyTime : Time.time - timeTemp;
            _propBlock.SetFloat("_dissolve_obj", timeDiff / destroyTime);
            _renderer.SetPropertyBlock(_propBlock);
            _propBlock.SetFloat("_dissolve_fire", timeDiff / destroyTime);
            _renderer.SetPropertyBlock(_propBlock);
            // Intensity rises as 4t/d, peaks at 2 at the halfway point, then falls as 4 - 4t/d to
            // 0 at the end. With d=2: t=0.5 gives 1, t=1 gives 2, t=1.5 gives 1, t=2 gives 0.
            var fireIntensity = timeDiff * 4 / destroyTime > 2 ? 2 : timeDiff * 4 / destroyTime;
            fireIntensity -= timeDiff * 4 / destroyTime > 2 ? timeDiff * 4 / destroyTime - 2f : 0;
            _propBlock.SetFloat("_fire_intensity", fireIntensity);
            _renderer.SetPropertyBlock(_propBlock);
            yield return new WaitForEndOfFrame();
        }
    }

}
