/*
 * Waits for the linked OnFire to report burning, then spawns a grass-root prefab at each child and
 * animates dissolve values on every child renderer. After destroyTime it destroys destroyObjRoot.
 * The dissolve runs over twice destroyTime, so the root is removed halfway through it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GrassFireEffectController : MonoBehaviour
{
    private List<Renderer> _renderers;
    private Material _material;
    private Shader _shader;
    public OnFire _onFire;
    private MaterialPropertyBlock _propBlock;
    public GameObject grassRootPrefab;
    void Awake()
    {
        _renderers = GetComponentsInChildren<Renderer>().ToList();
        _propBlock = new MaterialPropertyBlock();
    }

    private Coroutine effectCoroutine;
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update()
    {
        // effectCoroutine is set only here, so the effect starts once even though isOnfire stays
        // true over many frames.
        if (_onFire.isOnfire&&effectCoroutine==null)
        {
            StartFireEffect(destroyTime*2);
            effectCoroutine=StartCoroutine(DesroyTreeAfterNs(destroyTime));
        }
    }
    public float destroyTime = 5f;
    
    /// <summary>
    /// 开启物体逐渐烧没的特效
    /// </summary>
    /// <param name="destroyTime">特效消散的时间</param>
    
    public Coroutine StartFireEffect(float destroyTime)
    {
        return StartCoroutine(PropertyBurnEffect(destroyTime));
    }
    IEnumerator PropertyBurnEffect(float destroyTime)
    {
        float timeTemp = Time.time;
        float fTime = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            var GrassRoot =Instantiate(grassRootPrefab, transform.GetChild(i).transform.position, transform.GetChild(i).transform.rotation);
            GrassRoot.transform.localScale =Vector3.one*grassRootScale;
        }
        while (true)
        {
            // fTime is clamped to destroyTime, so both dissolve values rise from 0 to 1 and then
            // hold. The loop has no exit of its own.
            fTime = Time.time - timeTemp > destroyTime ? destroyTime : Time.time - timeTemp;
            _propBlock.SetFloat("_dissolve_obj", fTime / destroyTime);
            _propBlock.SetFloat("_dissolve_fire", fTime / destroyTime);
            // The intensity is min(4t/T, 2) minus any excess above 2, so it peaks at 2 at half of
            // T and falls back to 0 at T. With T = 10, t = 2.5 gives 1, t = 5 gives 2, and t = 10
            // gives 0.
            _propBlock.SetFloat("_fire_intensity",(fTime*4/destroyTime>2?2:fTime*4/destroyTime) - (fTime*4/destroyTime>2?fTime*4/destroyTime-2:0));
            foreach (var c in _renderers)
            {
                c.SetPropertyBlock(_propBlock);
            }
            yield return new WaitForEndOfFrame();
        }
    }
    public float grassRootScale = 1f;

    public GameObject destroyObjRoot;
    IEnumerator DesroyTreeAfterNs(float N)
    {
        yield return new WaitForSeconds(N);
        Destroy(destroyObjRoot);
        yield return null;
    }
}
