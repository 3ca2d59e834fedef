/*
 * Holds one level's career entry as three parallel groups: the first keyed by Level, the next two
 * by DayTimes1 and DayTimes2, each with its own title, reward list and goto string. Every member
 * is a bare get/set pair over a private field with no checks, so any value, including null or a
 * negative count, is stored as given.
 */
using System.Collections.Generic;

public class CareerDataCD
{
    /// <summary>
    /// 等级
    /// </summary>
    private int _Level;
    /// <summary>
    /// 成就标题
    /// </summary>
    private string _Title;
    /// <summary>
    /// 奖励
    /// </summary>
    private List<ObjectData> _Reward = new List<ObjectData>();
    /// <summary>
    /// 跳转
    /// </summary>
    private string _Goto;

    /// <summary>
    /// 挑战关卡次数
    /// </summary>
    private int _DayTimes1;
    /// <summary>
    /// 副标题
    /// </summary>
    private string _Title1;
    /// <summary>
    /// 奖励
    /// </summary>
    private List<ObjectData> _Reward1 = new List<ObjectData>();
    /// <summary>
    /// 跳转
    /// </summary>
    private string _Goto1;

    /// <summary>
    /// 购买金币
    /// </summary>
    private int _DayTimes2;
    /// <summary>
    /// 副标题
    /// </summary>
    private string _Title2;
    /// <summary>
    /// 奖励
    /// </summary>
    private List<ObjectData> _Reward2 = new List<ObjectData>();
    /// <summary>
    /// 跳转
    /// </summary>
    private string _Goto2;

    public int Level
    {
        get
        {
            return _Level;
        }
        set
        {
            _Level = value;
        }
    }
    public string Title
    {
        get
        {
            return _Title;
        }
        set
        {
            _Title = value;
        }
    }
    /// <summary>
    /// Returns the stored list itself, not a copy, so adding to it changes this entry; the list
    /// starts empty, and the setter may replace it with anything, null included.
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

    public string Goto
    {
        get
        {
            return _Goto;
        }
        set
        {
            _Goto = value;
        }
    }


    /// <summary>
    /// No range check: the field starts at 0 and holds whatever is set.
    /// </summary>
    public int DayTimes1
    {
        get
        {
            return _DayTimes1;
        }
        set
        {
            _DayTimes1 = value;
        }
    }
    public string Title1
    {
        get
        {
            return _Title1;
        }
        set
        {
            _Title1 = value;
        }
    }
    /// <summary>
    /// A separate list from Reward and Reward2; each of the three starts as its own empty list, so
    /// filling one leaves the others empty.
    /// </summary>
    public List<ObjectData> Reward1
    {
        get
        {
            return _Reward1;
        }
        set
        {
            _Reward1 = value;
        }
    }

    public string Goto1
    {
        get
        {
            return _Goto1;
        }
        set
        {
            _Goto1 = value;
        }
    }


    public int DayTimes2
    {
        get
        {
            return _DayTimes2;
        }
        set
        {
            _DayTimes2 = value;
        }
    }
    public string Title2
    {
        get
        {
            return _Title2;
        }
        set
        {
            _Title2 = value;
        }
    }
    public List<ObjectData> Reward2
    {
        get
        {
            return _Reward2;
        }
        set
        {
            _Reward2 = value;
        }
    }

    /// <summary>
    /// The goto strings start as null, unlike the reward lists, until a value is set.
    /// </summary>
    public string Goto2
    {
        get
        {
            return _Goto2;
        }
        set
        {
            _Goto2 = value;
        }
    }
}
