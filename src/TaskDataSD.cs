/// <summary>
/// Pairs a task ID with a count, both plain ints starting at 0; nothing here bounds or increments
/// Times.
/// </summary>
public class TaskDataSD
{
    /// <summary>
    /// 任务ID
    /// </summary>
    private int _TaskID;
    /// <summary>
    /// 次数
    /// </summary>
    private int _Times;
    public int TaskID
    {
        get
        {
            return _TaskID;
        }
        set
        {
            _TaskID = value;
        }
    }
    public int Times
    {
        get
        {
            return _Times;
        }
        set
        {
            _Times = value;
        }
    }
}
