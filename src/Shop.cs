/*
 * Holds shop table rows. ShopDBDataCD pairs an index and a ratio with a best value and a two-slot
 * int array, ShopHotTitleDataCD names a hot-item type ID, and ShopHotItemDataCD describes one hot
 * item with its type ID, prices, rewards and a plane to show. Hot items and titles both carry a
 * TypeID, but nothing here joins them, and all members are unchecked get/set pairs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json.Converters;


public class ShopDBDataCD
{
	/// <summary>
	/// 配置id  商城刷新时间
	/// </summary>
	private int _Index;
	/// <summary>
	/// 钻石数钻石箱子数量
	/// </summary>
	private int _Ratio;
	/// <summary>
	/// 价值数
	/// </summary>
	private int _Best;
    /// <summary>
    /// 可购买次数
    /// </summary>
    private int[] _Reward = new int[2];
    public int Index
	{
		get
		{
			return _Index;
		}
		set
		{
			_Index = value;
		}
	}
	public int Ratio
	{
		get
		{
			return _Ratio;
		}
		set
		{
			_Ratio = value;
		}
	}
    /// <summary>
    /// Two int slots rather than ObjectData, unlike the Reward lists elsewhere; the setter may
    /// store an array of another length.
    /// </summary>
    public int[] Reward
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
    public int Best
	{
		get
		{
			return _Best;
		}
		set
		{
			_Best = value;
		}
	}
}

public class ShopHotTitleDataCD
{
	/// <summary>
	/// 商城热点类型ID
	/// </summary>
	private int _TypeID;
	/// <summary>
	/// 名称
	/// </summary>
	private string _Title;
	public int TypeID
	{
		get
		{
			return _TypeID;
		}
		set
		{
			_TypeID = value;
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
}

/// <summary>
/// 商城中间排杂项（热点经济购买）
/// </summary>
public class ShopHotItemDataCD
{
    /// <summary>
    /// 商城热点类型ID
    /// </summary>
    private int _TypeID;
    /// <summary>
    /// ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 名称（用于日志收集）
    /// </summary>
    private string _Name;
    /// <summary>
    /// 图标
    /// </summary>
    private string _Icon;
    /// <summary>
    /// 原价（钻石价格自动换算现价）
    /// </summary>
    private int _OldPrice;
    /// <summary>
    /// 现价（仅作展示）
    /// </summary>
    private int[] _NewPrice = new int[2];
    /// <summary>
    /// 奖励
    /// </summary>
    private List<ObjectData> _Reward;
    /// <summary>
    /// 显示的飞机ID
    /// </summary>
    private int _PlaneID;

    public int TypeID
    {
        get
        {
            return _TypeID;
        }
        set
        {
            _TypeID = value;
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
    public string Name
    {
        get
        {
            return _Name;
        }
        set
        {
            _Name = value;
        }
    }
    public string Icon
    {
        get
        {
            return _Icon;
        }
        set
        {
            _Icon = value;
        }
    }
    /// <summary>
    /// Nothing here converts OldPrice into NewPrice; each is stored as given.
    /// </summary>
    public int OldPrice
    {
        get
        {
            return _OldPrice;
        }
        set
        {
            _OldPrice = value;
        }
    }
    /// <summary>
    /// Two ints, both 0 until set; the getter returns the array itself.
    /// </summary>
    public int[] NewPrice
    {
        get
        {
            return _NewPrice;
        }
        set
        {
            _NewPrice = value;
        }
    }


    /// <summary>
    /// Unlike the other reward lists, this field is not initialised and stays null until set, so
    /// reading it needs a null check.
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
    /// <summary>
    /// A plain int, 0 unless set.
    /// </summary>
    public int PlaneID
    {
        get
        {
            return _PlaneID;
        }
        set
        {
            _PlaneID = value;
        }
    }
}
