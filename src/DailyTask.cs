/*
 * Defines a daily task entry with titles, a max value, a description ID, rewards and a goto, plus
 * a small item that records an ID and a reward-taken flag. Both are plain get/set property bags
 * with no validation, and nothing in them ties one type to the other.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json.Converters;

/// <summary>
/// 每日任务配置
/// </summary>
public class DailyTaskDataCD
{
	/// <summary>
	/// ID
	/// </summary>
	private int _ID;
	/// <summary>
	/// 标题
	/// </summary>
	private string _Title;
	/// <summary>
	/// 副标题
	/// </summary>
	private string _Content;
	/// <summary>
	/// 最大值
	/// </summary>
	private int _MaxValue;
	/// <summary>
	/// 描述ID
	/// </summary>
	private int _DesID;
	/// <summary>
	/// 奖励
	/// </summary>
	private List<ObjectData> _Reward = new List<ObjectData>();
	/// <summary>
	/// 跳转
	/// </summary>
	private string _Goto;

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
    public string Content
    {
        get
        {
            return _Content;
        }
        set
        {
            _Content = value;
        }
    }
    /// <summary>
    /// Stored as given; nothing here compares progress against it or rejects 0 or negative values.
    /// </summary>
    public int MaxValue
    {
        get
        {
            return _MaxValue;
        }
        set
        {
            _MaxValue = value;
        }
    }
    public int DesID
    {
        get
        {
            return _DesID;
        }
        set
        {
            _DesID = value;
        }
    }
    /// <summary>
    /// Returns the live list, so callers that add rewards change this entry; it starts empty rather
    /// than null.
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
}

public class DailyTaskItemSD
{
    /// <summary>
    /// ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 是否领取奖励
    /// </summary>
    private bool _IsRward;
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
    /// Defaults to false, so a freshly created item reads as not yet rewarded.
    /// </summary>
    public bool IsRward
    {
        get
        {
            return _IsRward;
        }
        set
        {
            _IsRward = value;
        }
    }

}
