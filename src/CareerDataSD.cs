/// <summary>
/// Tracks career progress: a task ID, a level that starts at 1 rather than 0, and a two-slot flag
/// array.
/// </summary>
public class CareerDataSD
{
    /// <summary>
    /// 任务ID
    /// </summary>
    private int m_TaskID;
    /// <summary>
    /// 等级
    /// </summary>
    private int _Level = 1;
    /// <summary>
    /// 成就标题奖励
    /// </summary>
    private bool[] _IsRewardSecond = new bool[2];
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
    /// <summary>
    /// The getter hands out the array itself, so writing an element updates this object; an array
    /// passed to the setter need not have length 2.
    /// </summary>
    public bool[] IsRewardSecond
    {
        get
        {
            return _IsRewardSecond;
        }
        set
        {
            _IsRewardSecond = value;
        }
    }
    public int TaskID
    {
        get
        {
            return m_TaskID;
        }

        set
        {
            m_TaskID = value;
        }
    }

}
