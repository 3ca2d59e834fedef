/*
 * Models a mailbox response and its saved state. EmailCD wraps a return code and an EmailDataCD,
 * whose list of EmailItemCD entries each carry metadata and an EmailContentCD with text and
 * rewards. EmailItemSD holds a separate per-mail record and is the one type here with logic:
 * GetFlag decides from its status and reward flag whether it reports true. Nested objects and
 * lists start as fresh empty instances, so a new EmailCD can be walked down to its content rewards
 * without null checks until a setter replaces one.
 */
using System;
using System.Collections.Generic;

public class EmailCD
{
    private int _code;                                           //返回码10000成功 否则失败
    private EmailDataCD _data = new EmailDataCD();               //结果对象
    public int code
    {
        get
        {
            return _code;
        }
        set
        {
            _code = value;
        }
    }
    public EmailDataCD data
    {
        get
        {
            return _data;
        }
        set
        {
            _data = value;
        }
    }

}

public class EmailDataCD
{
    private List<EmailItemCD> _resultObject = new List<EmailItemCD>();             //结果对象
    public List<EmailItemCD> resultObject
    {
        get
        {
            return _resultObject;
        }
        set
        {
            _resultObject = value;
        }
    }

}

/// <summary>
/// 邮箱
/// </summary>
public class EmailItemCD
{
    private int _flag;                                          //类型：1.全服邮件；2.个人邮件
    private string _gameName;                                   //游戏名称 用于区分游戏
    private string _sender;                                     //发送人
    /// <summary>
    /// Times are kept as raw strings; nothing here parses or compares them.
    /// </summary>
    private string _startTime;                                  //开始时间
    private int _id;                                            //id
    private string _endTime;                                    //结束时间
    private string _title;                                      //标题
    private int _status;                                        //邮件状态:0.未发送；1.已发送未领取；2.已领取；3.过期；4.删除,
    /// <summary>
    /// Created up front so content.Reward can be read on a new item before any data is assigned.
    /// </summary>
    private EmailContentCD _content = new EmailContentCD();     //邮件内容
    
    public int flag
    {
        get
        {
            return _flag;
        }
        set
        {
            _flag = value;
        }
    }
    public string gameName
    {
        get
        {
            return _gameName;
        }
        set
        {
            _gameName = value;
        }
    }
    public string sender
    {
        get
        {
            return _sender;
        }
        set
        {
            _sender = value;
        }
    }
    public string startTime
    {
        get
        {
            return _startTime;
        }
        set
        {
            _startTime = value;
        }
    }
    public int id
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }
    public string endTime
    {
        get
        {
            return _endTime;
        }
        set
        {
            _endTime = value;
        }
    }
    public string title
    {
        get
        {
            return _title;
        }
        set
        {
            _title = value;
        }
    }
    /// <summary>
    /// The setter may store null, after which content.Reward can no longer be read without a check.
    /// </summary>
    public EmailContentCD content
    {
        get
        {
            return _content;
        }
        set
        {
            _content = value;
        }
    }
     public int status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
        }
    }
}

public class EmailContentCD
{
    /// <summary>
    /// 邮件内容
    /// </summary>
    private string _MailContent;
    /// <summary>
    /// 奖励
    /// </summary>
    private List<ObjectData> _Reward = new List<ObjectData>();
    public string MailContent
    {
        get
        {
            return _MailContent;
        }
        set
        {
            _MailContent = value;
        }
    }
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
}

/// <summary>
/// 邮箱数据
/// </summary>
public class EmailItemSD
{
	/// <summary>
	/// 类型
	/// </summary>
	private int _Type;
	/// <summary>
	/// 邮箱ID
	/// </summary>
	private int _ID;
	/// <summary>
	/// 邮件状态
	/// </summary>
	private int _Stutas;
	/// <summary>
	/// 是否领取奖励
	/// </summary>
	private bool _Reward;
	/// <summary>
	/// 获得时间
	/// </summary>
	private string _GetTime = "";

    public int Type
    {
        get
        {
            return _Type;
        }
        set
        {
            _Type = value;
        }
    }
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
    /// GetFlag reads this only through the thresholds 1 and 2, so values above 2 behave like 2 and
    /// values below 1 always yield false.
    /// </summary>
    public int Stutas
    {
        get
        {
            return _Stutas;
        }
        set
        {
            _Stutas = value;
        }
    }
    public bool Reward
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
    /// <summary>
    /// Starts as an empty string instead of null.
    /// </summary>
    public string GetTime
    {
        get
        {
            return _GetTime;
        }
        set
        {
            _GetTime = value;
        }
    }

    /// <summary>
    /// 是否可以领取
    /// </summary>
    public bool GetFlag()
    {
        // The reward flag picks the threshold: when Reward is false a status of 1 or more is
        // enough, when true it takes 2 or more. For example, Stutas 1 gives true with Reward false
        // but false with Reward true; Stutas 0 gives false either way.
        if (!Reward)
        {
            if (Stutas >= 1)
                return true;
        }
        else
        {
            if (Stutas >= 2)
                return true;
        }
        // Reached when the chosen threshold is not met.
        return false;
    }
}
