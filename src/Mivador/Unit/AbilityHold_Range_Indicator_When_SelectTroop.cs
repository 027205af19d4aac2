/*
 * Draws a ground ring for an ability's hold range around a selected troop. Awake gives the listed
 * renderers private copies of their materials. Show picks a switch state and scrolls the texture
 * offset on those copies to match a radius. Update hides the object once Owner is gone or has no
 * units, and OnDestroy frees the copies.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Mivador.Unit
{
    public class AbilityHold_Range_Indicator_When_SelectTroop : MonoBehaviour
    {
        [System.NonSerialized] public Troop Owner;
        [SerializeField] private List<Renderer> ListRenders = null;
        /// <summary>
        /// Maps each original shared material to its clone, so renderers that shared one material
        /// go on sharing one clone.
        /// </summary>
        private Dictionary<Material, Material> m_dict = new Dictionary<Material, Material>();
        private GameObjectActiveSwitch m_switch = null;

        protected void Awake()
        {
            m_switch = GetComponent<GameObjectActiveSwitch>();
            foreach (var item in ListRenders)
            {
                if (!m_dict.TryGetValue(item.sharedMaterial, out var material))
                {
                    material = Instantiate(item.sharedMaterial);
                    m_dict[item.sharedMaterial] = material;
                }
                item.sharedMaterial = material;
            }
        }

        protected void OnDestroy()
        {
            foreach (var tuple in m_dict)
            {
                if (null != tuple.Value) Destroy(tuple.Value);
            }
        }

        protected void Update()
        {
            if (null == Owner || Owner.Units.Count == 0)
            {
                gameObject.SetActive(false);
                return;
            }
        }

        public void Show(float radius)
        {
            radius = Mathf.Clamp(radius, 1.25f, 7.5f);
            gameObject.SetActive(true);
            // After clamping, any radius at or below 1.25 ends here with switch state 1.
            if (Mathf.Approximately(radius, 1.25f))
            {
                m_switch.Show(1);
                return;
            }
            m_switch.Show(0);
            foreach (var tuple in m_dict)
            {
                // The offset falls linearly from 0.75 at radius 1.25 to 0 at 7.5. For example,
                // radius 4.375 gives t = 0.5 and y = 0.375.
                float y = Mathf.Lerp(0.75f, 0f, (radius - 1.25f) / 6.25f);
                tuple.Value.mainTextureOffset = new Vector2(0f, y);
            }
        }
    }
}
