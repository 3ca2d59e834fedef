/*
 * Two plain data holders for badges. BadgeDataCD describes one badge: ID, name, grade, a star
 * range from MinStar to MaxStar, an icon name and a Win value. BadgeDataSD holds only a count.
 * Neither checks its values, so MinStar is never compared with MaxStar.
 */
using UnityEngine;

public class BadgeDataCD
{
    private int _ID;
    private string _Name;
    private int _Grade;
    private int _MinStar;
    private int _MaxStar;
    private string _Icon;
    private int _Win;

    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }

    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }

    public int Grade
    {
        get { return _Grade; }
        set { _Grade = value; }
    }

    public int MinStar
    {
        get { return _MinStar; }
        set { _MinStar = value; }
    }

    public int MaxStar
    {
        get { return _MaxStar; }
        set { _MaxStar = value; }
    }

    public string Icon
    {
        get { return _Icon; }
        set { _Icon = value; }
    }

    public int Win
    {
        get { return _Win; }
        set { _Win = value; }
    }
}

public class BadgeDataSD
{
    private int _Count;

    public int Count
    {
        get { return _Count; }
        set { _Count = value; }
    }
}
