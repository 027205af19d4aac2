/*
 * Shares the position and size of every enabled waterfall with shaders through the globals
 * _WaterFallPos and _WaterFallCount. Each instance adds itself to a static dictionary on enable
 * and removes itself on disable. Every change copies all dictionary values into a fixed 1023-slot
 * buffer and resends the whole buffer. Positions are captured only at registration or when
 * RefreshArray is ticked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
/// <summary>
/// 水面瀑布交互
/// </summary>
public class StylizedWater_WaterFall : MonoBehaviour
{
    private static Vector4[] _dataBuffer = new Vector4[1023];

    private static Dictionary<StylizedWater_WaterFall, Vector4> AllWaterfalls;   // 用字典来存储position

    public float WaterFallSize;

    public bool RefreshArray;               // 为了编辑器方便调试，添加一个公共开关刷新瀑布位置

    private void OnEnable()
    {
        Register();
    }

    private void OnDisable()
    {
        UnRegister();
    }

    private void Register()
    {
        // The w component carries WaterFallSize next to the xyz position.
        var _p = new Vector4(this.transform.position.x, this.transform.position.y, this.transform.position.z, WaterFallSize);
        if(null == AllWaterfalls)
        {
            AllWaterfalls = new Dictionary<StylizedWater_WaterFall, Vector4>();
        }
        // Add throws on a duplicate key. Pairing OnEnable with OnDisable keeps each instance in
        // the dictionary at most once.
        AllWaterfalls.Add(this, _p);

        UpdateShaderVar();
    }

    private void UpdateVal()
    {
        if (null == AllWaterfalls)
        {
            AllWaterfalls = new Dictionary<StylizedWater_WaterFall, Vector4>();
        }
        if (!AllWaterfalls.ContainsKey(this))
        {
            this.Register();
            return;
        }

        var _p = new Vector4(this.transform.position.x, this.transform.position.y, this.transform.position.z, WaterFallSize);
        AllWaterfalls[this] = _p;

        UpdateShaderVar();
    }

    private void UnRegister()
    {
        AllWaterfalls.Remove(this);
        UpdateShaderVar();
    }

    private void UpdateShaderVar()
    {
        if(null == _dataBuffer)
        {
            _dataBuffer = new Vector4[1023];
        }
        var _validWaterfalls = AllWaterfalls.Values;
        // Slots past the count keep values from earlier copies, and _WaterFallCount marks how many
        // are current. CopyTo needs the count to stay within the 1023 slots.
        _validWaterfalls.CopyTo(_dataBuffer,0);

        Shader.SetGlobalVectorArray("_WaterFallPos", _dataBuffer);
        Shader.SetGlobalInt("_WaterFallCount", _validWaterfalls.Count);
    }

    private void Update()
    {
        if(RefreshArray)
        {
            RefreshArray = false;
            this.UpdateVal();
        }
    }
}
}
