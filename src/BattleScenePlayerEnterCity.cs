/*
 * Trigger volume that fires once when an alive unit of the local player's troop enters. With the
 * default Msg it sends WM.WALL.BREAK with this transform; otherwise it sends WM.ENEMY.ENTER
 * carrying Msg. It then destroys itself.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class BattleScenePlayerEnterCity : MonoBehaviour
{
    public string Msg = "WM.WALL.BREAK";
    bool _trigger;
    private void OnTriggerEnter(Collider other)
    {
        if (_trigger) return;

        TroopUnit u = other.GetComponentInParent<TroopUnit>();
        if (u == null || !u.IsUnitAlive) return;

        if ( u != null && u.ParentTroop != null && TroopMgr.shared.IsLocalTroop(u.ParentTroop) )
        {
            // 玩家突破进城的逻辑 . 注意，是相对于该物件是玩家
            // 城墙突破逻辑将重定义为进入城内的逻辑
            if( Msg == "WM.WALL.BREAK")
            {
                MessageCenter.shared.SendMessage(Msg, transform);
            }
            else
            {
                MessageCenter.shared.SendMessage("WM.ENEMY.ENTER" , null , Msg);
            }
            // Destroy only takes effect at the end of the frame, so the flag stops other colliders
            // entering in the same frame from firing again.
            _trigger = true;
            Destroy(gameObject);
        }
    }
}
