using System;
using Mivador.Unit;
using LORVIRA;
using BitStrap;
using UnityEngine.AI;
using Font = UnityEngine.Font;
using SqlCommand = Mono.Data.Sqlite.SqliteCommand;
using SqlConnection = Mono.Data.Sqlite.SqliteConnection;

namespace Mivador.Unit
{
    /// <summary>
    /// Trebuchet unit that replays the battle component's shots on other clients.
    /// </summary>
    public class TroopUnitTrebuchet : TroopUnitBuilding
    {
        [NonSerialized] public TroopUnitBattle_Trebuchet Battle_Trebuchet;

        protected override void OnAwake()
        {
            // Set before base.OnAwake so the base does not assign its automatic building unit
            // type.
            _autoSetTroopUnitType2Building_Unit = false;
            base.OnAwake();
        }

        public void PunTrebuchet_Attack_OthersJustPlayAnimation(UnityEngine.Vector3 firePos, UnityEngine.Vector3 velocity)
        {
            if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
                return;

            // Sent to Others only, since the owner already spawned the real projectile.
            m_view.RPC("Internal_PunTrebuchet_Attack_OthersJustPlayAnimation", Photon.Pun.RpcTarget.Others, firePos, velocity);
        }
        [Photon.Pun.PunRPC]public void Internal_PunTrebuchet_Attack_OthersJustPlayAnimation(UnityEngine.Vector3 firePos, UnityEngine.Vector3 velocity)
        {
            UnityEngine.GameObject go = UnityEngine.Object.Instantiate(Battle_Trebuchet.PrefabArrow);
            go.transform.position = firePos;
            var weapon = go.GetComponent<Mivador.Weapon.WeaponTrebuchet>();
            // Visual-only copy with zero damage; it uses the owner's velocity and the same drag so
            // it flies the same path.
            weapon.Damage = 0;
            weapon.TU = this;
            UnityEngine.Rigidbody r3d = go.GetComponent<UnityEngine.Rigidbody>();

            r3d.velocity = velocity;
            r3d.isKinematic = false;
            r3d.useGravity = true;
            go.transform.rotation = UnityEngine.Quaternion.LookRotation(r3d.velocity, UnityEngine.Vector3.up);

            WindageSim ws = go.GetComponent<WindageSim>();
            if (ws != null)
            {
                ws.Windage = Battle_Trebuchet.Windage;
            }
        }
    }
}
