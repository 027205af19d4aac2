/*
 * Collects terrain detail interactions and sends their positions, radii and optional trail points
 * to shaders as the global array _BendPos, with its used length in _BendCount. Add accepts up to
 * 128 interactions and skips duplicates. FixedUpdate empties the set, so only interactions added
 * since the latest fixed step are packed. LateUpdate writes each owner's position with its radius
 * in w, followed by its trail points, and pads the rest of the 1023 slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mivador
{
/// <summary>
/// 草地互动管理类
/// 用于批量传递草地互动点位信息
/// 超过128个互动点将不再传递
/// </summary>
public class TerrainDetailInteractionMgr : CurrentBaseT<TerrainDetailInteractionMgr>
{
    [Header("该场景是否有草地、水面等交互元素")]
    public bool HasTerrainDetailInteraction;
    private Vector4[] _dataBuffer = new Vector4[Dimension];
    private const int Dimension = 1023;
    [Header("是否开启割草显示草根功能")]
    public bool EnableGrassRootAfterCut = true;
    // 草地纹理和痕迹相关
    [Header("是否开启草地痕迹")]
    public bool EnableTrail = true;
    private Texture2D _texture;
    [Header("痕迹持续时间")]
    public float TrailEffectDuration = 2.0f;
    /// <summary>
    /// 交互物集合
    /// </summary>
    private HashSet<ITerrainDetailInteraction> _existing = new HashSet<ITerrainDetailInteraction>();
    public void Add(ITerrainDetailInteraction interaction)
    {
        if (null == interaction)
        {
            return;
        }

        // Null, repeated and over-cap entries are ignored, so the set never exceeds 128.
        if(_existing.Contains(interaction) 
            || _existing.Count >= 128) // 只计算128个互动物，超出此范围数据将被舍弃
        {
            return;
        }
        _existing.Add(interaction);
    }
    public void Remove(ITerrainDetailInteraction interaction)
    {
        if(null == interaction)
        {
            return;
        }
        _existing.Remove(interaction);
    }

    protected void Awake()
    {
        base.Awake();
        // Sending the full-size buffer first fixes the global array length, because Unity keeps
        // the size from the first set.
        Shader.SetGlobalVectorArray("_BendPos", _dataBuffer);
    }
    private void OnEnable() { }
    protected void HandleTrail()
    {
    }

    protected void LateUpdate()
    {
        // With nothing registered, the globals keep whatever was sent last.
        if (_existing.Count <= 0)
            return;

        int _size = 0;
        if (_existing.Count > 0)
        {
            int _totalCount = 0;
            foreach (var px in _existing)
            {
                if (null == px || null == px.Owner)
                    continue;

                _totalCount += px.Trail.Count;
            }
            int _avgCount = 0;
            // When the points would overflow the buffer, each interaction gets at most Dimension /
            // count - 1 trail points. For example, 10 interactions with 150 points each get 101
            // points, so each writes 1 + 101 = 102 slots, 1020 in all. The 128 cap keeps this
            // limit at 6 or more.
            if (_totalCount + _existing.Count > Dimension)
            {
                _avgCount = Dimension / _existing.Count - 1;
            }

            foreach (var c in _existing)
            {
                if (null == c || null == c.Owner)
                    continue;

                Vector4 _currentPos = c.Owner.position;
                _currentPos.w = c.Radius;
                _dataBuffer[_size++] = _currentPos;

                if (EnableTrail)
                {
                    var _jCount = _avgCount > 0 ? Mathf.Min(c.Trail.Count, _avgCount) : c.Trail.Count;    // 平均一项计算效果
                    for (int j = 0; j < _jCount; j++)
                    {
                        TerrainDetailInteractionTrail ctrail = c.Trail[j];
                        _dataBuffer[_size++] = ctrail.Value;
                    }
                }
            }
        }

        for (int i = _size; i < Dimension; i++)
        {
            _dataBuffer[i] = new Vector4(0,0,0,0.1f);
        }

        Shader.SetGlobalInt("_BendCount", _size);
        Shader.SetGlobalVectorArray("_BendPos", _dataBuffer);
    }
    protected void FixedUpdate()
    {
        // Frames with no fixed step keep the previous set.
        _existing.Clear();
    }
}
}
