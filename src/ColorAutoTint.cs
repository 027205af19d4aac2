/*
 * Animates float material properties on a renderer with a triangle wave and zeroes them on
 * disable. It writes through a MaterialPropertyBlock, so the shared material asset is not changed.
 */
using UnityEngine;

public class ColorAutoTint : MonoBehaviour
{
    [SerializeField]
    private Renderer _renderer;
    [SerializeField]
    private string[] PropName = new string[] { "_MouseCursorHover", "_ColorLerp" };
    [SerializeField]
    private Vector2[] PropRange = new Vector2[] { new Vector2(0, 0.5f), new Vector2(0, 0.5f) };
    /// <summary>
    /// TintSpeed is the half-period in seconds. At zero or below, the wave stays at each range's x
    /// value.
    /// </summary>
    [SerializeField]
    private float TintSpeed = 1;

    private MaterialPropertyBlock _mqb;
    private float _tint;

    private void Awake()
    {
        _mqb = new MaterialPropertyBlock();
        if (_renderer == null) {
            _renderer = GetComponent<Renderer>();
        }
    }

    private void Update()
    {
        float lerp = 0;
        if (TintSpeed > 0) {
            _tint += Time.deltaTime;
            _tint %= TintSpeed * 2;
            // The wave runs from 1 to 0 and back. With TintSpeed 1, a _tint of 0.25 gives 0.75, 1
            // gives 0 and 1.5 gives 0.5.
            lerp = Mathf.Abs(_tint - TintSpeed) / TintSpeed;
        }

        if (_renderer != null) {
            // The block is read first so that values already set on the renderer are kept.
            _renderer.GetPropertyBlock(_mqb);
            // Names and ranges pair by index, and any extra entries in the longer array are
            // ignored.
            int count = Mathf.Min(PropName.Length, PropRange.Length);
            for (int i = 0; i < count; i++) {
                _mqb.SetFloat(PropName[i], Mathf.Lerp(PropRange[i].x, PropRange[i].y, lerp));
            }
            _renderer.SetPropertyBlock(_mqb);
        }
    }

    private void OnDisable()
    {
        if (_renderer != null) {
            _renderer.GetPropertyBlock(_mqb);
            int count = Mathf.Min(PropName.Length, PropRange.Length);
            for (int i = 0; i < count; i++) {
                _mqb.SetFloat(PropName[i], 0);
            }
            _renderer.SetPropertyBlock(_mqb);
        }
    }
}
