/*
 * Holds fire tuning values as an asset that OnFire reads for fuel, damage per tick, tick interval,
 * and ignition buildup and its decay. The enum values are powers of two, but every use compares
 * them for equality only.
 */
using Mivador;
using UnityEngine;

[CreateAssetMenu(menuName ="ZenriNex/FireModelObject ")]

public class FireModel:ScriptableObject
{

    public enum UnitHealthType
    {
       IUNITHEATH =1,
       TROOPUNIT =2,
       NOHPMODEL=4
    }
    [Header("火焰预制体")] public GameObject FIREPREFAB; 
    [Header("火星预制体")] public GameObject SMOKEPREFAB;
    public enum FireSetType 
    {
       ONFIREEASILY = 1,
       TROOPUNIT =2,
       FIREBULLET = 4
    }
    [Header("是否可以持续判定点燃")]public bool KEEPSETTING;
    [Header("单位燃烧异常耐性")] public int DEBUFFTHRESHOLD=10;
    [Header("判定间隔时间")] public float TIMECD=1f;
    [Header("每次判定伤害量")] public int FIRESPEED=10;
    [Header("初始燃料(伤害)总量")] public int STARTINGFULE=100;
    /// <summary>
    /// OnFire divides both incoming buildup and per-tick damage by this value, so a value of 2
    /// halves each.
    /// </summary>
    [Header("被点燃抗性")] public float FIREDEBUFFNERFRATE=1f;
    [Header("对其他物体点燃积蓄值")] public int FIREDEBUFFATK=8;
    [Header("每次判定积蓄值降低")] public int DEBUFFDECREASE=1;
    [Header("单次最大燃烧量")]public int MAXFULEPERSET=50;
}
