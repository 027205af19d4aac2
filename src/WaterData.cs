/*
 * An asset of water settings: surface height, viscosity, density, splash and wave prefabs, and a
 * flag labelled as whether the water puts out fire.
 */
using UnityEngine;
using UnityEngine.Rendering;

[CreateAssetMenu(menuName = "ZenriNex/WaterDataObject ")]
public class WaterData : ScriptableObject
{
    [Header("水体高度")]
    public float SURFACEHIGHT;
    [Header("水体粘度")]
    public float VISCOSITY = 1;
    [Header("水体密度")]
    public float DENSITY = 1;
    [Header("大水花")]
    public GameObject BIGSPRAY;
    [Header("是否会灭火")]
    public bool OUTFIRE = true;
    [Header("游动波浪")]
    public GameObject MOVINGWAVE;
    [Header("待机波浪")]
    public GameObject STANDINGWAVE;
    
}
