/*
 * Holds one object of loose per-player state: counters, toggles, the current plane, guide progress
 * and a timestamp, each as an independent get/set property with no checks or links between fields.
 * Only the two audio switches start true; every other member starts at its type's default.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json.Converters;

public class GameOtherDataSD
{
    /// <summary>
    /// 天数
    /// </summary>
    private int _Day;
    /// <summary>
    /// 周数
    /// </summary>
    private int _WeekDay;
    /// <summary>
    /// 当前飞机
    /// </summary>
    private int _NowPlaneID;
    /// <summary>
    /// 是否播放音乐
    /// </summary>
    private bool _MusicStutas = true;
    /// <summary>
    /// 是否播放音效
    /// </summary>
    private bool _SoundStutas = true;
    /// <summary>
    /// 是否首冲
    /// </summary>
    private int _FristPay;
    /// <summary>
    /// 玩家名字
    /// </summary>
    private string _PlayerName;
    /// <summary>
    /// 是否所有全胜
    /// </summary>
    private bool _AllContinuityWin;
    /// <summary>
    /// 商城的角标
    /// </summary>
    private bool _ShopFlag;
    /// <summary>
    /// 新手指引
    /// </summary>
    private int _Guide;
    /// <summary>
    /// 新手指引完成
    /// </summary>
    private bool _GuideOver;
    /// <summary>
    /// 免费钻石领取时间
    /// </summary>
    private long _FreeGemsTime;

    /// <summary>
    /// Day and WeekDay are independent; nothing here keeps them consistent or bounds WeekDay.
    /// </summary>
    public int Day
    {
        get
        {
            return _Day;
        }
        set
        {
            _Day = value;
        }
    }
    public int WeekDay
    {
        get
        {
            return _WeekDay;
        }
        set
        {
            _WeekDay = value;
        }
    }
    public int NowPlaneID
    {
        get
        {
            return _NowPlaneID;
        }
        set
        {
            _NowPlaneID = value;
        }
    }
    /// <summary>
    /// Starts true, so a new object has music on until a false value is assigned.
    /// </summary>
    public bool MusicStutas
    {
        get
        {
            return _MusicStutas;
        }
        set
        {
            _MusicStutas = value;
        }
    }
    public bool SoundStutas
    {
        get
        {
            return _SoundStutas;
        }
        set
        {
            _SoundStutas = value;
        }
    }
    /// <summary>
    /// Stored as an int, so it can carry more than two states; it starts at 0.
    /// </summary>
    public int FristPay
    {
        get
        {
            return _FristPay;
        }
        set
        {
            _FristPay = value;
        }
    }

    /// <summary>
    /// Starts null, not empty, until a name is set.
    /// </summary>
    public string PlayerName
    {
        get
        {
            return _PlayerName;
        }
        set
        {
            _PlayerName = value;
        }
    }

    public bool AllContinuityWin
    {
        get
        {
            return _AllContinuityWin;
        }
        set
        {
            _AllContinuityWin = value;
        }
    }
    public bool ShopFlag
    {
        get
        {
            return _ShopFlag;
        }
        set
        {
            _ShopFlag = value;
        }
    }
    /// <summary>
    /// Separate from GuideOver; setting either one does not update the other.
    /// </summary>
    public int Guide
    {
        get
        {
            return _Guide;
        }
        set
        {
            _Guide = value;
        }
    }
    public bool GuideOver
    {
        get
        {
            return _GuideOver;
        }
        set
        {
            _GuideOver = value;
        }
    }
    /// <summary>
    /// Kept as a long and starting at 0; no unit or epoch is fixed here.
    /// </summary>
    public long FreeGemsTime
    {
        get
        {
            return _FreeGemsTime;
        }
        set
        {
            _FreeGemsTime = value;
        }
    }
}
