/*
 * Holds two small achievement records. AchGradeDataSD pairs a grade level with a reward flag, and
 * AchDataSD pairs an achievement ID with an array of three time strings.
 */
using UnityEngine;

public class AchGradeDataSD
{
    private int _Level;
    private bool _IsReward;
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }

    public bool IsReward
    {
        get { return _IsReward; }
        set { _IsReward = value; }
    }
}


public class AchDataSD
{
    private int _ID;
    private string[] _StrTime = new string[3];

    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public string[] StrTime
    {
        get { return _StrTime; }
        set { _StrTime = value; }
    }
}
