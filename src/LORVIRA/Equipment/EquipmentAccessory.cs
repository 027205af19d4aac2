/*
 * Unity component that only declares the accessory kinds, Follower and Consumable.
 */
using UnityEngine;

namespace LORVIRA.Equipment
{
    public class EquipmentAccessory : MonoBehaviour
    {
        public enum AccessoryType { Follower, Consumable }
    }
}
