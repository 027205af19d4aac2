/*
 * Attaches PrefabFlameEffect once, the first time a trigger collider enters whose object or
 * children carry an ItemInfo with the "Ignite" property.
 */
using Mivador.Unit;
using UnityEngine;

namespace Mivador.Env
{
    /// <summary>
    /// 可引燃环境部件
    /// </summary>
    public class EnvFlammable : MonoBehaviour
    {
        public GameObject PrefabFlameEffect;
        bool _flagFlame = false;

        void OnTriggerEnter(Collider other)
        {
            if (_flagFlame)
                return;

            ItemInfo itemInfo = other.gameObject.GetComponentInChildren<ItemInfo>();
            if (null == itemInfo)
                return;

            //具备引燃标签时才进行逻辑运算
            if (!itemInfo.ContainProperty("Ignite"))
                return;

            // The flag is set before the effect is attached, so any later Ignite contact returns
            // early and no second effect is attached.
            _flagFlame = true;

            GameUtility.AttachParticleEffect(gameObject, PrefabFlameEffect);
        }
    }
}
