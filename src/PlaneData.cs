/*
 * Describes planes in three shapes. PlaneCD is the per-plane definition, with grade text, fragment
 * requirement, price currencies and six-slot base and step attribute arrays. PlaneSD is the
 * per-plane record, with a bought flag, its own six attributes and a grade that starts at 1.
 * PlaneUpDataCD lists, for one level, the item IDs and counts it consumes. Nothing here computes
 * attributes from Attr, AttrStep and a level; the classes only store the values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Newtonsoft.Json.Converters;

/// <summary>
/// 飞机表
/// </summary>
public class PlaneCD
{
    /// <summary>
    /// 消费类型
    /// </summary>
    public class CurrencyType
    {
        /// <summary>
        /// 消费物品ID
        /// </summary>
        private int _ObjectID;

        /// <summary>
        /// Only an item ID; no amount paid in that currency is held here.
        /// </summary>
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
    }

    /// <summary>
    /// ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 飞机的品质，根据品质显示飞机底台
    /// </summary>
    private string _Grade;
    /// <summary>
    /// 飞机图标名称
    /// </summary>
    private string _Icon;
    /// <summary>
    /// 飞机名称
    /// </summary>
    private string _Name;
    /// <summary>
    /// 合成飞机的碎片ID
    /// </summary>
    private int _FragmentID;
    /// <summary>
    /// 所需碎片的数量
    /// </summary>
    private int _FragmentCount;
    /// <summary>
    /// 获得飞机提示
    /// </summary>
    private string _RewardTips;
    /// <summary>
    /// 货币类型
    /// </summary>
    private List<CurrencyType> _PriceType = new List<CurrencyType>();
    /// <summary>
    /// 飞机属性
    /// </summary>
    private float[] _Attr = new float[6];
    /// <summary>
    /// 飞机属性增幅
    /// </summary>
    private float[] _AttrStep = new float[6];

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
    /// A string in PlaneCD but an int starting at 1 in PlaneSD; the two are separate fields despite
    /// sharing a name.
    /// </summary>
    public string Grade
    {
        get
        {
            return _Grade;
        }
        set
        {
            _Grade = value;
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
    public int FragmentID
    {
        get
        {
            return _FragmentID;
        }
        set
        {
            _FragmentID = value;
        }
    }
    /// <summary>
    /// Paired with FragmentID; nothing here compares it to the fragments a player holds.
    /// </summary>
    public int FragmentCount
    {
        get
        {
            return _FragmentCount;
        }
        set
        {
            _FragmentCount = value;
        }
    }
    /// <summary>
    /// A list, so a plane can name several currencies; it starts empty.
    /// </summary>
    public List<CurrencyType> PriceType
    {
        get
        {
            return _PriceType;
        }
        set
        {
            _PriceType = value;
        }
    }
    public string RewardTips
    {
        get
        {
            return _RewardTips;
        }
        set
        {
            _RewardTips = value;
        }
    }
    /// <summary>
    /// Six slots by default, each 0 until set; the setter accepts an array of any length, so a
    /// reader indexing up to 5 depends on the stored data.
    /// </summary>
    public float[] Attr
    {
        get
        {
            return _Attr;
        }
        set
        {
            _Attr = value;
        }
    }
    /// <summary>
    /// Parallel to Attr and also six slots; the two arrays are separate, and nothing here combines
    /// them.
    /// </summary>
    public float[] AttrStep
    {
        get
        {
            return _AttrStep;
        }
        set
        {
            _AttrStep = value;
        }
    }
}

/// <summary>
/// 飞机数据
/// </summary>
public class PlaneSD
{
    /// <summary>
    /// ID
    /// </summary>
    private int _ID;
    /// <summary>
    /// 是否已购买
    /// </summary>
    private bool _IsBuy;
    /// <summary>
    /// 飞机属性
    /// </summary>
    private float[] _Attr = new float[6];
    /// <summary>
    /// 飞机等级
    /// </summary>
    private int _Grade = 1;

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
    /// Defaults to false.
    /// </summary>
    public bool IsBuy
    {
        get
        {
            return _IsBuy;
        }
        set
        {
            _IsBuy = value;
        }
    }
    /// <summary>
    /// A distinct six-slot array from PlaneCD.Attr, so changing one leaves the other as it is; the
    /// getter returns the array itself.
    /// </summary>
    public float[] Attr
    {
        get
        {
            return _Attr;
        }
        set
        {
            _Attr = value;
        }
    }
    /// <summary>
    /// Starts at 1, not 0.
    /// </summary>
    public int Grade
    {
        get
        {
            return _Grade;
        }

        set
        {
            _Grade = value;
        }
    }
}

/// <summary>
/// 飞机升级表
/// </summary>
public class PlaneUpDataCD
{
    /// <summary>
    /// 消费的物品
    /// </summary>
    public class ConsumeItemData
    {
        /// <summary>
        /// 物品ID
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
    /// 飞机等级
    /// </summary>
    private int _Level;
    /// <summary>
    /// 所需要材料数据
    /// </summary>
    private List<ConsumeItemData> _Consume = new List<ConsumeItemData>();

    /// <summary>
    /// A plain int; nothing here checks it against PlaneSD.Grade.
    /// </summary>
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
    /// Returns the live list, which starts empty; each entry pairs an item ID with a count, with no
    /// check on either.
    /// </summary>
    public List<ConsumeItemData> Consume
    {
        get
        {
            return _Consume;
        }
        set
        {
            _Consume = value;
        }
    }
}
