/*
 * Describes one level's experience band as a level number with a minimum and maximum experience;
 * nothing here checks that MinExp does not exceed MaxExp or finds the level for a given amount.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


public class LevelUpExpCD
{
    /// <summary>
    /// 等级
    /// </summary>
    private int _Level;
    /// <summary>
    /// 最小经验
    /// </summary>
    private int _MinExp;
    /// <summary>
    /// 最大经验
    /// </summary>
    private int _MaxExp;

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
    public int MinExp
    {
        get
        {
            return _MinExp;
        }
        set
        {
            _MinExp = value;
        }
    }
    public int MaxExp
    {
        get
        {
            return _MaxExp;
        }
        set
        {
            _MaxExp = value;
        }
    }

}
