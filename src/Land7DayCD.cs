/// <summary>
/// Land7DayCD is a config row that gives an ObjectID and a Count for a Day number;
/// ConfigData.GetLand7DayWithDay returns the first row for a day, or null. Land7DaySD pairs a Day
/// with an IsReward flag.
/// </summary>
public class Land7DayCD
{
    private int _Day;
    private int _ObjectID;
    private int _Count;
    public int Day
    {
        get { return _Day; }
        set { _Day = value; }
    }
    public int ObjectID
    {
        get { return _ObjectID; }
        set { _ObjectID = value; }
    }
    public int Count
    {
        get { return _Count; }
        set { _Count = value; }
    }
}
public class Land7DaySD
{
    private int _Day;
    private bool _IsReward;

    public int Day
    {
        get { return _Day; }
        set { _Day = value; }
    }
    public bool IsReward
    {
        get { return _IsReward; }
        set { _IsReward = value; }
    }
}
