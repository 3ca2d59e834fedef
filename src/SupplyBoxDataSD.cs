/*
 * Holds the state of one box slot: slot ID, box grade, a status value, a time point and a maximum
 * time span, all as unchecked properties.
 */
using UnityEngine;

/// <summary>
/// 宝箱数据
/// </summary>
public class SupplyBoxDataSD
{
    /// <summary>
    /// 格子ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 宝箱等级
    /// </summary>
    private int _BoxGrade;
    /// <summary>
    /// 宝箱状态
    /// </summary>
    private int _Stutas;
    /// <summary>
    /// 宝箱开启时间点
    /// </summary>
    private long _TimeCount;
    /// <summary>
    /// 最大开启时间
    /// </summary>
    private long _MaxTimeStep;
    
    public int ID
    {
        get
        {
            return _ID;
        }
        set
        {
            _ID = value;
        }
    }
    /// <summary>
    /// A plain int with no check against any SupplyBoxDataCD.Grade.
    /// </summary>
    public int BoxGrade
    {
        get
        {
            return _BoxGrade;
        }
        set
        {
            _BoxGrade = value;
        }
    }
    public int Stutas
    {
        get
        {
            return _Stutas;
        }
        set
        {
            _Stutas = value;
        }
    }

    /// <summary>
    /// A long starting at 0 with no unit fixed here; no remaining time is computed here from it and
    /// MaxTimeStep.
    /// </summary>
    public long TimeCount
    {
        get
        {
            return _TimeCount;
        }
        set
        {
            _TimeCount = value;
        }
    }
    public long MaxTimeStep
    {
        get
        {
            return _MaxTimeStep;
        }
        set
        {
            _MaxTimeStep = value;
        }
    }

}
