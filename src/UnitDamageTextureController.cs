using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows a unit's wear: as its health drops past a stage's threshold, the renderers take that
/// stage's texture. Above every threshold they show the troop's custom skin, or the default
/// texture when there is none.
/// </summary>
public class UnitDamageTextureController : MonoBehaviour
{
    [Serializable]
    public class DamageTexture
    {
        [Range(0, 1)]
        public float HealthPercent;
        public Texture2D Texture;
    }

    [Header("换贴图的渲染器，为空时取子物体上的全部")]
    public Renderer[] Renderers;
    public Texture2D DefaultTexture;
    [Header("受损贴图，血量百分比不高于阈值时使用")]
    public List<DamageTexture> ListDamageTextures = new List<DamageTexture>();

    private Texture2D _customSkin;
    private float _healthPercent = 1f;

    public void TryChangeTexture(float healthPercent)
    {
        _healthPercent = healthPercent;
        ApplyTexture();
    }

    public void ChangeCustomSkin(Texture2D skin)
    {
        _customSkin = skin;
        ApplyTexture();
    }

    /// <summary>
    /// The stage with the lowest threshold still at or above the health wins: with stages at 0.6
    /// and 0.3, health 0.5 shows the 0.6 texture and 0.2 the 0.3 one.
    /// </summary>
    private void ApplyTexture()
    {
        Texture2D texture = null != _customSkin ? _customSkin : DefaultTexture;
        float threshold = float.MaxValue;
        foreach (var item in ListDamageTextures)
        {
            if (null != item.Texture && _healthPercent <= item.HealthPercent && item.HealthPercent < threshold)
            {
                threshold = item.HealthPercent;
                texture = item.Texture;
            }
        }
        if (null == texture)
            return;

        if (null == Renderers || Renderers.Length == 0)
            Renderers = GetComponentsInChildren<Renderer>(true);
        foreach (var render in Renderers)
        {
            if (null != render)
                render.material.mainTexture = texture;
        }
    }
}
