/*
 * Plays a hit sound for a shield: Awake instantiates the UnitSoundPlayer prefab from Resources as
 * a child, keeps its UnitPlaySound and removes any Rigidbody from the shield; OnHitShield then
 * picks a sound profile by shield material and damage type.
 */
using UnityEngine;
using Mivador;
using Mivador.Unit;

namespace Mivador
{
    public class WeaponVikingShield : MonoBehaviour
    {
        public int Count;
        public MaterialTypeEnum ShieldMaterial = MaterialTypeEnum.METAL;

        private UnitPlaySound UnitSound;

        public void OnHitShield(DamageTypeEnum damageType = DamageTypeEnum.NONE)
        {
            if (UnitSound != null)
            {
                // Nothing plays when no AudioMgr is current or no profile matches the material and
                // damage type.
                TroopUnitSoundProfile soundProfile = AudioMgr.current?.GetSEByType(ShieldMaterial, damageType);
                if (soundProfile != null)
                    UnitSound.PlaySound(soundProfile);
            }
        }

        private void Awake()
        {
            if (UnitSound != null)
                return;
            //创建UnitPlaySound
            GameObject gameObject = GameObject.Instantiate(UnityEngine.Resources.Load<GameObject>("SoundEffect/UnitSoundPlayer"));
            gameObject.transform.SetParent(transform);
            gameObject.transform.localPosition = Vector3.zero;
            UnitSound = gameObject.GetComponent<UnitPlaySound>();

            Rigidbody rigidbody = GetComponent<Rigidbody>();
            if (null != rigidbody)
                DestroyImmediate(rigidbody);
        }
    }
}
