/*
 * Spawns copies of an effect prefab on a target according to a VisualEffectDescription, then later
 * stops them. Head, MassCenter and Foot spawn one copy at a single point. SkinnedMesh, or a null
 * description, spawns one copy per skinned mesh renderer, falling back to plain mesh renderers.
 * Every copy goes into one list, which StopVisualEffect destroys at once or lets fade out.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Mivador.Unit
{
    public class ParticleAttachHelper : IVisualEffectAttachHelper
    {
        /// <summary>
        /// May be null. In that case attaching always uses the skinned-mesh mode, and stopping
        /// always takes the fade-out path.
        /// </summary>
        private VisualEffectDescription m_desc;
        /// <summary>
        /// Holds every instance spawned by either attach method, so StopVisualEffect can reach them
        /// all.
        /// </summary>
        private List<GameObject> m_listVisualEffect = new List<GameObject>();

        public ParticleAttachHelper(VisualEffectDescription desc)
        {
            m_desc = desc;
        }

        public void AttachVisualEffect(GameObject target, GameObject prefabEffect)
        {
            if (null == m_desc)
            {
                AttachVisualEffect_SkinnedMesh(target, prefabEffect);
                return;
            }

            // Positions not listed here spawn nothing.
            switch (m_desc.VisualEffectPosition)
            {
                case VisualEffectDescription.VisualEffectPositionEnum.Head:
                case VisualEffectDescription.VisualEffectPositionEnum.MassCenter:
                case VisualEffectDescription.VisualEffectPositionEnum.Foot:
                    AttachVisualEffect_SomeBodyPart(target, prefabEffect);
                    break;
                case VisualEffectDescription.VisualEffectPositionEnum.SkinnedMesh:
                    AttachVisualEffect_SkinnedMesh(target, prefabEffect);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// With RemoveImmediatelyWhenStop, each instance is destroyed at once. Otherwise emission
        /// is stopped on every particle system under each instance, and the instance is destroyed 5
        /// seconds later so existing particles can finish. Destroyed entries compare equal to null
        /// and are skipped.
        /// </summary>
        public void StopVisualEffect()
        {
            if (null != m_desc)
            {
                if (m_desc.RemoveImmediatelyWhenStop)
                {
                    foreach (var obj in m_listVisualEffect)
                    {
                        GameObject.Destroy(obj);
                    }
                    return;
                }
            }

            // The try keeps the list clear below running even if stopping one instance throws.
            try
            {
                foreach (var obj in m_listVisualEffect)
                {
                    if (null == obj)
                        continue;

                    var ps = obj.GetComponentsInChildren<ParticleSystem>();
                    if (ps != null)
                    {
                        foreach (var p in ps)
                        {
                            p.Stop();
                        }
                    }

                    GameObject.Destroy(obj, 5);
                }

            }
            catch
            {
            }
                m_listVisualEffect.Clear();
        }

        /// <summary>
        /// Spawns a single unrotated copy at a point on the target. Without a TroopUnit child,
        /// every mode uses the target's own position.
        /// </summary>
        protected void AttachVisualEffect_SomeBodyPart(GameObject target, GameObject prefabEffect)
        {
            if (null == m_desc)
            {
                return;
            }

            GameObject obj = null;
            Vector3 pos = target.transform.position;

            var tu = target.GetComponentInChildren<TroopUnit>();
            if (null != tu)
            {
                switch (m_desc.VisualEffectPosition)
                {
                    // For example, a target at (3,0,4) with UnitHeight 2 spawns the Head effect at
                    // (3,2,4).
                    case VisualEffectDescription.VisualEffectPositionEnum.Head:
                        // Head adds UnitHeight above the target's position. Foot, or a target
                        // with no TroopUnit, uses the target's position.
                        pos = target.transform.position + Vector3.up * tu.UnitHeight;
                        break;
                    case VisualEffectDescription.VisualEffectPositionEnum.MassCenter:
                        pos = tu.MassCenter;
                        break;
                }
            }

            obj = GameObject.Instantiate(prefabEffect, pos, Quaternion.identity);
            // When parented, the effect follows the target, and SetParent keeps its current world
            // position. Otherwise it stays where it spawned.
            if (m_desc.AttachToTarget)
            {
                obj.transform.SetParent(target.transform);
            }

            if (null != obj)
            {
                m_listVisualEffect.Add(obj);
            }
        }

        /// <summary>
        /// Each copy is parented to its renderer. Every particle system in it emits from that
        /// renderer's mesh, except systems on objects named KeepShape, which keep their own shape.
        /// Any StopParticle component is removed from each copy.
        /// </summary>
        protected void AttachVisualEffect_SkinnedMesh(GameObject target, GameObject prefabEffect)
        {

            var skinneds = target.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (skinneds != null)
            {
                foreach (var s in skinneds)
                {
                    var obj = GameObject.Instantiate(prefabEffect);

                    var stopParticle = obj.GetComponent<StopParticle>();
                    if (null != stopParticle)
                        GameObject.Destroy(stopParticle);

                    var ps = obj.GetComponentsInChildren<ParticleSystem>();
                    obj.transform.SetParent(s.transform);
                    foreach (var p in ps)
                    {
                        if (p.gameObject.name != "KeepShape")
                        {
                            var shape = p.shape;
                            shape.shapeType = ParticleSystemShapeType.SkinnedMeshRenderer;
                            shape.skinnedMeshRenderer = s;
                        }
                    }
                    m_listVisualEffect.Add(obj);
                }
            }

            // The fallback checks the whole list. If earlier attach calls already added instances,
            // no mesh-renderer copies are made even when the target has no skinned meshes.
            if (m_listVisualEffect.Count == 0)
            {
                var meshRenders = target.GetComponentsInChildren<MeshRenderer>();
                if (meshRenders != null)
                {
                    foreach (var s in meshRenders)
                    {
                        var obj = GameObject.Instantiate(prefabEffect);

                        var stopParticle = obj.GetComponent<StopParticle>();
                        if (null != stopParticle)
                            GameObject.Destroy(stopParticle);

                        var ps = obj.GetComponentsInChildren<ParticleSystem>();
                        obj.transform.SetParent(s.transform);
                        foreach (var p in ps)
                        {
                            if (p.gameObject.name != "KeepShape")
                            {
                                var shape = p.shape;
                                shape.shapeType = ParticleSystemShapeType.MeshRenderer;
                                shape.meshRenderer = s;
                            }
                        }
                        m_listVisualEffect.Add(obj);
                    }
                }
            }
        }
    }
}
