/*
 * Sends the castle-destroyed message through the shared message center on every frame in which
 * this object's health component reports HP at or below zero.
 */
using UnityEngine;
using Mivador.UI;

namespace Mivador.Unit
{
    public class CastleHPMonitor : MonoBehaviour
    {
        IUnitHealth _health;

        void Start()
        {
            _health = GetComponent<IUnitHealth>();
            if (null == _health)
            {
                Destroy(this);
            }
        }

        void Update()
        {
            if (_health.HP <= 0)
            {
                Share<MessageCenter>.shared.SendMessage("WM.CASTLE.DESTROYED", null, null);
            }
        }
    }
}
