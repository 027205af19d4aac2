/*
 * Counter-rotates this minimap image against the main camera every frame, tilted 90 degrees about
 * X. The RawImage stays hidden until MiniMapReady arrives.
 */
using UnityEngine;

public class MiniMapRotation : MonoBehaviour
{
    private UnityEngine.Camera _cam;

    private UnityEngine.UI.RawImage _img;

    private void Awake()
    {
        _cam = Camera.main;
        _img = GetComponent<UnityEngine.UI.RawImage>();

        if (_img != null)
        {
            _img.enabled = false;
        }

        if (_cam == null)
        {
            // Without a main camera the component removes itself, so Update never touches a null
            // _cam.
            Destroy(this);
        }
    }

    private void OnEnable()
    {
        Mivador.Share<Mivador.MessageCenter>.shared.Register(this, true);
    }
    private void OnDisable()
    {
        Mivador.Share<Mivador.MessageCenter>.shared.UnRegister(this, false);
    }
    [Mivador.OnMessage("MiniMapGenerator.MiniMapReady")]
    void OnMsg(object w, object l)
    {
        if (_img != null)
        {
            _img.enabled = true;
        }
    }
    void Update()
    {
        this.transform.localRotation = Quaternion.Inverse(_cam.transform.rotation) * Quaternion.Euler(90, 0, 0);
    }
}
