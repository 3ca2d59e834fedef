/*
 * Describes one supply box grade: a base time, a prefab name, a price and a reward list. All
 * members are plain get/set pairs, and nothing here applies the time or the price.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 补给箱配置
/// </summary>
public class SupplyBoxDataCD
{
    /// <summary>
    /// 补给箱等级
    /// </summary>
    private int _Grade;
    /// <summary>
    /// 基础领取时间
    /// </summary>
    private int _BaseTime;
    /// <summary>
    /// 模型名字
    /// </summary>
    private string _PrefabName;
    /// <summary>
    /// 价格
    /// </summary>
    private int _Price;
    /// <summary>
    /// 奖励
    /// </summary>
    private List<ObjectData> _Reward = new List<ObjectData>();

    public int Grade
    {
        get
        {
            return _Grade;
        }
        set
        {
            _Grade = value;
        }
    }
    /// <summary>
    /// An int with no unit fixed here, while SupplyBoxDataSD keeps its times as long.
    /// </summary>
    public int BaseTime
    {
        get
        {
            return _BaseTime;
        }
        set
        {
            _BaseTime = value;
        }
    }
    public string PrefabName
    {
        get
        {
            return _PrefabName;
        }
        set
        {
            _PrefabName = value;
        }
    }
    public int Price
    {
        get
        {
            return _Price;
        }
        set
        {
            _Price = value;
        }
    }
    /// <summary>
    /// Starts as an empty list, and the getter returns it directly, so added rewards stay on this
    /// object.
    /// </summary>
    public List<ObjectData> Reward
    {
        get
        {
            return _Reward;
        }
        set
        {
            _Reward = value;
        }
    }
    
}
