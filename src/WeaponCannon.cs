/*
 * Explodes a shell on its first collision outside the Attack layer. It detaches and shows
 * VisualEffect for 10 seconds, then damages every unit TroopUnitMgr returns within DamageDistance
 * and destroys itself. Each damaged unit also gets a push away horizontally and upward, divided by
 * its mass.
 */
using System;
using Mivador;
using Mivador.Unit;
using Mivador.Weapon;
using UnityEngine;

/// <summary>
/// 
/// WeaponCannon：附在炮弹对象身上，处理碰撞爆炸与范围伤害的组件
/// </summary>
public class WeaponCannon : MonoBehaviour
{
    public GameObject VisualEffect;     // 命中时播放的爆炸特效
    [HideInInspector]
    public int GroupID;                           // 用于判定敌我的阵营 ID

    [HideInInspector]
    public float DefaultDamage;                  // 炮弹自身加载的伤害值

    public float DamageDistance = 2f;


    private bool _flag;           // 保证碰撞后逻辑只执行一次

    void OnCollisionEnter(Collision collision)
    {
        if (_flag)
        {
            return;
        }


        if (collision.gameObject.layer == LayerMask.NameToLayer("Attack"))
        {
            return;
        }

        // VisualEffect must be assigned; it is detached so it outlives the shell, and its rotation
        // is reset to identity.
        VisualEffect.SetActive(true);
        VisualEffect.transform.SetParent(null);

        VisualEffect.transform.localRotation = Quaternion.identity;
        GameObject.Destroy(VisualEffect, 10f);


        var list  = Singleton<TroopUnitMgr>.shared.NearestUnits(base.transform.position,DamageDistance,Vector2.zero,false);
        for (int i = list.Count - 1; i >= 0; i--)
        {
            var troopUnit = list[i];
            var horizontalOffsetDir = GameUtility.HorizonOffset(list[i].transform.position, this.transform.position).normalized;
            
            // Example: a unit of mass 2 gets a horizontal push of 2 to 4 (Range 4..8 / 2) and an
            // upward push of 3 to 5 (Range 6..10 / 2).
            list[i].TakeDamage(DefaultDamage, base.transform, horizontalOffsetDir * UnityEngine.Random.Range(4f,8f) / troopUnit.Mass + Vector3.up * UnityEngine.Random.Range(6,10f) / troopUnit.Mass);
        }
        
        GameObject.Destroy(this.gameObject);
        _flag = true;
    }
}
