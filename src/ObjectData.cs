/*
 * Defines the item-related shapes: a goto entry mapping an ID to a name, ObjectData as the
 * ID-and-count pair that reward lists in this document are built from, an item table row, and a
 * pack entry wrapping one ObjectData with a new-item flag. All are plain property bags, and only
 * PackItemDataSD creates a nested object up front.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json.Converters;

/// <summary>
/// 跳转配置
/// </summary>
public class GotoDataCD
{
    /// <summary>
    /// ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 名字
    /// </summary>
    private string _Name;

    /// <summary>
    /// A plain int; nothing here enforces uniqueness.
    /// </summary>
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
}

/// <summary>
/// 物品信息
/// </summary>
public class ObjectData
{
    /// <summary>
    /// ID
    /// </summary>
    private int _ObjectID;
    /// <summary>
    /// 数量
    /// </summary>
    private int _Count;
    public int ObjectID
    {
        get
        {
            return _ObjectID;
        }
        set
        {
            _ObjectID = value;
        }
    }
    /// <summary>
    /// No bounds check; zero or negative counts are stored as given.
    /// </summary>
    public int Count
    {
        get
        {
            return _Count;
        }
        set
        {
            _Count = value;
        }
    }
}

/// <summary>
/// 物品表配置
/// </summary>
public class ObjectDataCD
{
    /// <summary>
    /// ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 物品名称
    /// </summary>
    private string _Name;
    /// <summary>
    /// 物品描述
    /// </summary>
    private string _Content;
    /// <summary>
    /// 物品icon
    /// </summary>
    private string _Icon;
    /// <summary>
    /// 获得售价
    /// </summary>
    private int _TypePrice;
    /// <summary>
    /// 出售获得货币
    /// </summary>
    private int _SoldPrice;
    /// <summary>
    /// 类型
    /// </summary>
    private int _SaveType;
    /// <summary>
    /// 跳转
    /// </summary>
    private int _Goto;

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
    /// The two prices are independent; nothing ties SoldPrice to TypePrice.
    /// </summary>
    public int TypePrice
    {
        get
        {
            return _TypePrice;
        }
        set
        {
            _TypePrice = value;
        }
    }
    public int SoldPrice
    {
        get
        {
            return _SoldPrice;
        }
        set
        {
            _SoldPrice = value;
        }
    }
    public int SaveType
    {
        get
        {
            return _SaveType;
        }
        set
        {
            _SaveType = value;
        }
    }
    /// <summary>
    /// An int here, whereas the task and career entries keep their goto as a string.
    /// </summary>
    public int Goto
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

public class PackItemDataSD
{
    /// <summary>
    /// 物品信息
    /// </summary>
    private ObjectData _ObjectAttr = new ObjectData();
    /// <summary>
    /// 是否是新物品
    /// </summary>
    private bool _IsNew;

   /// <summary>
   /// Starts as a new ObjectData with ID and count 0, so a fresh entry is never null; the getter
   /// returns that same instance, so edits through it change this entry.
   /// </summary>
   public ObjectData ObjectAttr
    {
        get
        {
            return _ObjectAttr;
        }
        set
        {
            _ObjectAttr = value;
        }
    }

    /// <summary>
    /// Defaults to false until set.
    /// </summary>
    public bool IsNew
    {
        get
        {
            return _IsNew;
        }
        set
        {
            _IsNew = value;
        }
    }
}
