/*
 * Copies the nearest parent CanvasGroup's alpha into this Image's material "_Percent" every frame,
 * using a private material copy made in Awake and destroyed in OnDestroy.
 */
using UnityEngine;


using UnityEngine.EventSystems;

using Mivador;
using UnityEngine.UI;

public class UpdateMaterialPercent : MonoBehaviour
{
    CanvasGroup _cg;
    Image _img;

    void Awake()
    {
        _cg = GetComponentInParent<CanvasGroup>();
        _img = GetComponent<Image>();

        _img.material = Instantiate(_img.material);
        UpdatePercent();
    }

    void UpdatePercent()
    {
        _img.material.SetFloat("_Percent",_cg.alpha);
    }

    private void OnDestroy()
    {
        var t_mat = _img.material;
        _img.material = null;
        Destroy(t_mat);
    }

    void Update()
    {
        UpdatePercent();
    }
}
