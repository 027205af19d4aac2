/*
 * Each LateUpdate, copies the parent signal's troop color into this renderer's _Color. The color's
 * alpha is replaced by the public Alpha field, so Alpha alone sets the transparency.
 */
namespace Mivador
{
    using UnityEngine;
    using Mivador.Unit;

    public class NetworkMiniMapSignalAnimationHelper : MonoBehaviour
    {
        public Renderer m_render;

        public float Alpha = 1;
        private MaterialPropertyBlock m_mpb;

        private NetworkMiniMapSignal m_parent;

        private void Awake()
        {
            m_mpb = new MaterialPropertyBlock();
            m_parent = GetComponentInParent<NetworkMiniMapSignal>();
        }

        /// <summary>
        /// Runs after Update, so this write comes after the parent's own Update tint in the same
        /// frame.
        /// </summary>
        private void LateUpdate()
        {
            m_render.GetPropertyBlock(m_mpb);
            if (TroopColorMgr.current.ContainTroopColor(m_parent.GroupID))
            {
                var color = TroopColorMgr.current.TroopColor(m_parent.GroupID);
                color.a = Alpha;
                m_mpb.SetColor("_Color", color);
            }
            m_render.SetPropertyBlock(m_mpb);
        }
    }
}
