/*
 * Holds one achievement grade: its level, the MinExp to MaxExp experience range and a list of
 * ObjectData rewards. The reward list starts empty rather than null, so callers can add to it at
 * once.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class AchGradeDataCD
{
    private int _Level;
    private int _MinExp;
    private int _MaxExp;
    private List<ObjectData> _Reward = new List<ObjectData>();

    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }

    public int MinExp
    {
        get { return _MinExp; }
        set { _MinExp = value; }
    }

    public int MaxExp
    {
        get { return _MaxExp; }
        set { _MaxExp = value; }
    }

    public List<ObjectData> Reward
    {
        get { return _Reward; }
        set { _Reward = value; }
    }
}
