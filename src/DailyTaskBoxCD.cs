/*
 * DailyTaskBoxCD is a config row that gives a reward list for a box Index, found by
 * ConfigData.GetDailyTaskBoxWithIndex. DailyTaskBoxSD pairs the same kind of Index with an
 * IsReward flag.
 */
using System;
using System.Collections.Generic;

public class DailyTaskBoxCD
{
    private int _Index;
    private List<ObjectData> _Reward;

    public int Index
    {
        get { return _Index; }
        set { _Index = value; }
    }
    public List<ObjectData> Reward
    {
        get { return _Reward; }
        set { _Reward = value; }
    }
}

public class DailyTaskBoxSD
{
    private int _Index;
    private bool _IsReward;

    public int Index
    {
        get { return _Index; }
        set { _Index = value; }
    }
    public bool IsReward
    {
        get { return _IsReward; }
        set { _IsReward = value; }
    }
}
