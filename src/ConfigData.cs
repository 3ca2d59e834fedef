/*
 * Holds the game's configuration tables in memory and answers lookups against them. GetInstance
 * hands out a shared instance, and Init must run on it before the getters return anything but
 * empty lists. Every table starts as an empty list, and each Deserialize…Json method replaces it
 * only when IOHelper.ReadConfigData returns non-null for Config_Path plus a file name. Mail data
 * is the exception: it comes from a JSON string passed to DeserializeEmailJson, not from Init.
 * Lookups scan their list in order and return the first match, so on duplicate keys the earlier
 * entry wins. A miss yields null, 0, level 30, fill 1 or a default color, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class ConfigData
{
	private static readonly object locker = new Object();//线程锁

	/// <summary>
	/// Stored shared instance; null until the first GetInstance call.
	/// </summary>
	private static ConfigData _ConfigData = null;
	public ConfigData()
	{
	}
	/// <summary>
	/// Creates an instance inside the lock when none is stored yet, then returns the stored one.
	/// Tables loaded by Init on it are therefore seen by later callers. Instances made with new
	/// instead have their own empty tables.
	/// </summary>
	public static ConfigData GetInstance()
	{
		if (_ConfigData == null)
		{
			lock (locker)
			{
				_ConfigData = new ConfigData();
			}
		}
		return _ConfigData;
	}
	/// <summary>
	/// Each table starts as an empty list, so lookups made before Init, or after a read that
	/// returned null, find nothing instead of throwing.
	/// </summary>
	private List<ObjectDataCD> _ObjectsList = new List<ObjectDataCD>();
	private EmailCD _EmailsData = new EmailCD();
	private List<DailyTaskDataCD> _DailyTaskList = new List<DailyTaskDataCD>();
	private List<DailyTaskBoxCD> _DailyTaskBoxList = new List<DailyTaskBoxCD>();
	private List<Land7DayCD> _Land7DayList = new List<Land7DayCD>();
	private List<ShopGemsItemCD> _ShopGemsItemList = new List<ShopGemsItemCD>();
	private List<PlaneCD> _ShopPlaneItemList = new List<PlaneCD>();
	private List<GradientColorCD> _GradientColor = new List<GradientColorCD>();
	private List<CareerDataCD> _CareerDataList = new List<CareerDataCD>();
	private List<LevelUpExpCD> _LevelUpExpList = new List<LevelUpExpCD>();
	private List<AchGradeDataCD> _AchAchGradeList = new List<AchGradeDataCD>();
	private List<AchDataCD> _AchDataList = new List<AchDataCD>();
	private List<SupplyBoxDataCD> _SupplyBoxDataList = new List<SupplyBoxDataCD>();
	private List<BadgeDataCD> _BadgeDataList = new List<BadgeDataCD>();
	private List<ShopHotTitleDataCD> _ShopHotTitleData = new List<ShopHotTitleDataCD>();
	private List<ShopHotItemDataCD> _ShopHotItemData = new List<ShopHotItemDataCD>();
	/// <summary>
	/// Both shop DB tables share one row type. GetShopDBData and GetShopDBDataWithIndex pick
	/// between them by page number.
	/// </summary>
	private List<ShopDBDataCD> _ShopGemDBData = new List<ShopDBDataCD>();
	private List<ShopDBDataCD> _ShopScoreDBData = new List<ShopDBDataCD>();
	private List<GotoDataCD> _GotoData = new List<GotoDataCD>();

	/// <summary>
	/// Loads every file-backed table in turn. Each step is independent, so a read that yields null
	/// leaves only its own table at its previous value, which is empty on the first call. Calling
	/// Init again reloads from the files.
	/// </summary>
	public void Init()
	{
		DeserializeObjectsJson();
		DeserializeDailyTaskJson();
		DeserializeDailyTaskBoxJson();
		DeserializeLand7DayJson();
		DeserializeShopGemsItemJson();
		DeserializeShopPlaneItemJson();
		DeserializeGradientColorJson();
		DeserializeCareerJson();
		DeserializeLevelUpExpJson();
		DeserializeAchGradeJson();
		DeserializeAchJson();
		DeserializeSupplyBoxJson();
		DeserializeBadgeJson();
		DeserializeShopHotJson();
		DeserializeShopDBJson();
		DeserializeGotoJson();

	}
	private void DeserializeGotoJson()
	{
		List<GotoDataCD> list = IOHelper.ReadConfigData<List<GotoDataCD>>(FilePathName.Config_Path + FilePathName.Goto_Config_File_Name);
		if (list != null)
			_GotoData = list;
	}
	/// <summary>
	/// Returns the ID of the first entry whose Name equals name, using ordinal string comparison,
	/// or 0 when none does. A stored ID of 0 therefore looks the same as a miss.
	/// </summary>
	public int GetGotoIDWithName(string name)
	{
		foreach (var item in _GotoData)
		{
			if (item.Name == name)
			{
				return item.ID;
			}
		}
		return 0;
	}

	private void DeserializeShopDBJson()
	{
		List<ShopDBDataCD> gemData = IOHelper.ReadConfigData<List<ShopDBDataCD>>(FilePathName.Config_Path + FilePathName.GemDB_Config_File_Name);
		if (gemData != null) _ShopGemDBData = gemData;

		List<ShopDBDataCD> scoreData = IOHelper.ReadConfigData<List<ShopDBDataCD>>(FilePathName.Config_Path + FilePathName.ScoreDB_Config_File_Name);
		if (scoreData != null) _ShopScoreDBData = scoreData;
	}

	/// <summary>
	/// Page 0 selects the score table; any other value, negatives included, selects the gem table.
	/// The list itself is returned, so changes made by the caller alter what later lookups see.
	/// </summary>
	public List<ShopDBDataCD> GetShopDBData(int page)
	{
		if (page == 0)
		{
			return _ShopScoreDBData;
		}
		else
		{
			return _ShopGemDBData;
		}
	}
	/// <summary>
	/// Uses the same page rule as GetShopDBData, then returns the first row whose Index matches, or
	/// null.
	/// </summary>
	public ShopDBDataCD GetShopDBDataWithIndex(int page, int index)
	{
		if (page == 0)
		{
			foreach (var item in _ShopScoreDBData)
			{
				if (item.Index == index)
				{
					return item;
				}
			}
		}
		else
		{
			foreach (var item in _ShopGemDBData)
			{
				if (item.Index == index)
				{
					return item;
				}
			}
		}

		return null;
	}

	private void DeserializeShopHotJson()
	{
		List<ShopHotTitleDataCD> titleData = IOHelper.ReadConfigData<List<ShopHotTitleDataCD>>(FilePathName.Config_Path + FilePathName.ShopHotTitle_Config_File_Name);
		if (titleData != null) _ShopHotTitleData = titleData;

		List<ShopHotItemDataCD> itemData = IOHelper.ReadConfigData<List<ShopHotItemDataCD>>(FilePathName.Config_Path + FilePathName.ShopHotItem_Config_File_Name);
		if (itemData != null) _ShopHotItemData = itemData;

	}

	public List<ShopHotTitleDataCD> GetShopHotTitleData()
	{
		return _ShopHotTitleData;
	}
	public List<ShopHotItemDataCD> GetShopHotItemData()
	{
		return _ShopHotItemData;
	}
	/// <summary>
	/// Linear scan by ID that returns null on a miss. The other single-key lookups below (by ID,
	/// Level, Grade, Day or Index) work the same way.
	/// </summary>
	public ShopHotItemDataCD GetShopHotItemDataWithID(int id)
	{
		foreach (var item in _ShopHotItemData)
		{
			if (item.ID == id)
			{
				return item;
			}
		}
		return null;
	}

	private void DeserializeBadgeJson()
	{
		List<BadgeDataCD> list = IOHelper.ReadConfigData<List<BadgeDataCD>>(FilePathName.Config_Path + FilePathName.Badge_Config_File_Name);
		if (list != null)
			_BadgeDataList = list;
	}
	public BadgeDataCD GetBadgeDataWithID(int id)
	{
		foreach (var item in _BadgeDataList)
		{
			if (item.ID == id)
			{
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// Returns the first badge whose MinStar..MaxStar range, with both ends inclusive, contains
	/// star. With overlapping ranges, list order decides: star 5 against rows 0–5 then 5–10 gives
	/// the first row. Returns null when no range contains star.
	/// </summary>
	public BadgeDataCD GetBadgeDataWithStar(int star)
	{
		foreach (var item in _BadgeDataList)
		{
			if (star >= item.MinStar && star <= item.MaxStar)
			{
				return item;
			}
		}
		return null;
	}
	private void DeserializeObjectsJson()
	{
		List<ObjectDataCD> list = IOHelper.ReadConfigData<List<ObjectDataCD>>(FilePathName.Config_Path + FilePathName.Objects_Config_File_Name);
		if (list != null)
			_ObjectsList = list;
	}
	public ObjectDataCD GetObjectItemDataWithID(int id)
	{
		foreach (var item in _ObjectsList)
		{
			if (item.ID == id)
			{
				return item;
			}
		}
		return null;
	}
	private void DeserializeAchGradeJson()
	{
		List<AchGradeDataCD> list = IOHelper.ReadConfigData<List<AchGradeDataCD>>(FilePathName.Config_Path + FilePathName.AchGrade_Config_File_Name);
		if (list != null)
			_AchAchGradeList = list;
	}
	public List<AchGradeDataCD> GetAchGradeData()
	{
		return _AchAchGradeList;
	}
	public AchGradeDataCD GetAchGradeDataWithLevel(int level)
	{
		foreach (var item in _AchAchGradeList)
		{
			if (item.Level == level)
			{
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// Maps exp to the Level of the first AchGrade row whose inclusive MinExp..MaxExp range
	/// contains it. Exp that falls in no range yields 30.
	/// </summary>
	public int GetAchLevel(int exp)
	{
		int level = 30;
		foreach (var item in _AchAchGradeList)
		{
			if (exp >= item.MinExp && exp <= item.MaxExp)
			{
				level = item.Level;
				break;
			}
		}
		return level;
	}
	/// <summary>
	/// Gives progress within the current grade as a value from 0 to 1. The row test excludes
	/// MaxExp, while the span counts both ends: MinExp 100, MaxExp 199 and exp 150 give 50 / 100 =
	/// 0.5. Exp that no row matches under this test, such as a value equal to MaxExp when rows
	/// don't overlap, returns 1.
	/// </summary>
	public float GetAchExpFill(int exp)
	{
		float fill = 1;
		foreach (var item in _AchAchGradeList)
		{
			if (exp >= item.MinExp && exp < item.MaxExp)
			{
				int exps = item.MaxExp - item.MinExp + 1;
				int expf = exp - item.MinExp;
				fill = expf / (float)exps;
				break;
			}
		}
		return fill;
	}
	private void DeserializeAchJson()
	{
		List<AchDataCD> list = IOHelper.ReadConfigData<List<AchDataCD>>(FilePathName.Config_Path + FilePathName.AchTask_Config_File_Name);
		if (list != null)
			_AchDataList = list;
	}
	public List<AchDataCD> GetAchData()
	{
		return _AchDataList;
	}
	public AchDataCD GetAchDataWithID(int id)
	{
		foreach (var item in _AchDataList)
		{
			if (item.ID == id)
			{
				return item;
			}
		}
		return null;
	}
	private void DeserializeSupplyBoxJson()
	{
		List<SupplyBoxDataCD> list = IOHelper.ReadConfigData<List<SupplyBoxDataCD>>(FilePathName.Config_Path + FilePathName.SupplyBox_Config_File_Name);
		if (list != null)
			_SupplyBoxDataList = list;
	}
	public SupplyBoxDataCD GetSupplyBoxDataWithGrade(int grade)
	{
		foreach (var item in _SupplyBoxDataList)
		{
			if (item.Grade == grade)
			{
				return item;
			}
		}
		return null;
	}

	private void DeserializeDailyTaskJson()
	{
		List<DailyTaskDataCD> list = IOHelper.ReadConfigData<List<DailyTaskDataCD>>(FilePathName.Config_Path + FilePathName.DailyTask_Config_File_Name);
		if (list != null)
			_DailyTaskList = list;
	}
	private void DeserializeDailyTaskBoxJson()
	{
		List<DailyTaskBoxCD> list = IOHelper.ReadConfigData<List<DailyTaskBoxCD>>(FilePathName.Config_Path + FilePathName.DailyTaskBox_Config_File_Name);
		if (list != null)
			_DailyTaskBoxList = list;
	}
	private void DeserializeLand7DayJson()
	{
		List<Land7DayCD> list = IOHelper.ReadConfigData<List<Land7DayCD>>(FilePathName.Config_Path + FilePathName.Land7Day_Config_File_Name);
		if (list != null)
			_Land7DayList = list;
	}
	private void DeserializeShopGemsItemJson()
	{
		List<ShopGemsItemCD> list = IOHelper.ReadConfigData<List<ShopGemsItemCD>>(FilePathName.Config_Path + FilePathName.ShopGems_Config_File_Name);
		if (list != null)
			_ShopGemsItemList = list;
	}
	
	
	private void DeserializeGradientColorJson()
	{
		List<GradientColorCD> list = IOHelper.ReadConfigData<List<GradientColorCD>>(FilePathName.Config_Path + FilePathName.GradientColor_Config_File_Name);
		if (list != null)
			_GradientColor = list;
	}
	private void DeserializeShopPlaneItemJson()
	{
		List<PlaneCD> list = IOHelper.ReadConfigData<List<PlaneCD>>(FilePathName.Config_Path + FilePathName.ShopPlane_Config_File_Name);
		if (list != null)
			_ShopPlaneItemList = list;
	}
	private void DeserializeCareerJson()
	{
		List<CareerDataCD> list = IOHelper.ReadConfigData<List<CareerDataCD>>(FilePathName.Config_Path + FilePathName.Career_Config_File_Name);
		if (list != null)
			_CareerDataList = list;
	}
	private void DeserializeLevelUpExpJson()
    {
		List<LevelUpExpCD> list = IOHelper.ReadConfigData<List<LevelUpExpCD>>(FilePathName.Config_Path+FilePathName.LevelUpExp_Config_File_Name);
		if (list != null)
			_LevelUpExpList = list;
	}
	/// <summary>
	/// Parses mail data from a JSON string rather than from a config file, and a null result keeps
	/// the previous data. Init doesn't call this, so mail lookups return null until it has run.
	/// </summary>
	public void DeserializeEmailJson(string datastr)
	{
		EmailCD list = IOHelper.DeserializeObjectFromJson<EmailCD>(datastr);
		if (list != null)
			_EmailsData = list;
	}
	/// <summary>
	/// Unlike the table getters, returns null rather than an empty list when the parsed mail has no
	/// data or no resultObject.
	/// </summary>
	public List<EmailItemCD> GetEmailData()
	{
		if (_EmailsData.data != null)
		{
			if (_EmailsData.data.resultObject != null)
			{
				return _EmailsData.data.resultObject;
			}
		}
		return null;
	}
	public EmailItemCD GetEmailWithID(int id)
	{
		if (_EmailsData.data != null)
		{
			if (_EmailsData.data.resultObject != null)
			{
				foreach (var item in _EmailsData.data.resultObject)
				{
					if (item.id == id)
					{
						return item;
					}
				}
			}
		}

		return null;
	}
	public List<DailyTaskDataCD> GetDailyTaskList()
	{
		return _DailyTaskList;
	}
	public DailyTaskDataCD GetDailyTaskWithID(int id)
	{
		foreach (var item in _DailyTaskList)
		{
			if (id == item.ID)
			{
				return item;
			}
		}
		return null;
	}
	public DailyTaskBoxCD GetDailyTaskBoxWithIndex(int index)
	{
		foreach (var item in _DailyTaskBoxList)
		{
			if (index == item.Index)
			{
				return item;
			}
		}
		return null;
	}
	public Land7DayCD GetLand7DayWithDay(int day)
	{
		foreach (var item in _Land7DayList)
		{
			if (day == item.Day)
			{
				return item;
			}
		}
		return null;
	}
	public List<ShopGemsItemCD> GetShopGemsItemData()
	{
		return _ShopGemsItemList;
	}
	public ShopGemsItemCD GetShopGemsItemDataWithID(int id)
	{
		foreach (var item in _ShopGemsItemList)
		{
			if (id == item.ID)
			{
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// Compares Code with string equality, so a null code finds the first item whose Code is null.
	/// </summary>
	public ShopGemsItemCD GetShopGemsItemDataWithCode(string code)
	{
		foreach (var item in _ShopGemsItemList)
		{
			if (code == item.Code)
			{
				return item;
			}
		}
		return null;
	}

	public List<PlaneCD> GetShopPlaneItemData()
	{
		return _ShopPlaneItemList;
	}
	public PlaneCD GetShopPlaneItemDataWithID(int id)
	{
		foreach (var item in _ShopPlaneItemList)
		{
			if (id == item.ID)
			{
				return item;
			}
		}

		return null;
	
	}

	/// <summary>
	/// Never returns null. On a miss it builds a new GradientColorCD with both colors set to the
	/// same fixed string and Key left null, so callers may change the result without touching the
	/// table.
	/// </summary>
	public GradientColorCD GetGradientColorWithKey(string key)
	{
		foreach (var item in _GradientColor)
		{
			if (key == item.Key)
			{
				return item;
			}
		}

		GradientColorCD g = new GradientColorCD();
		g.Top = "#FFFFFFFF";
		g.Bottom = "#FFFFFFFF";
		return g;
	}
	public CareerDataCD GetCareerDataWithLevel(int level)
	{
		foreach (var item in _CareerDataList)
		{
			if (level==item.Level)
			{
				return item;
			}
		}
		return null;
	}
	/// <summary>
	/// Works like GetAchLevel but over the LevelUpExp table: inclusive ranges, first match wins,
	/// and 30 when exp falls in no range.
	/// </summary>
	public int GetNowLevel(int exp)
	{
		int level=30;
		foreach (var item in _LevelUpExpList)
		{
			if (exp >= item.MinExp && exp <= item.MaxExp)
			{
				level = item.Level;
				break;
			}
		}
		return level;
	}
	/// <summary>
	/// The row test excludes MaxExp as in GetAchExpFill, but the span here has no +1: MinExp 100,
	/// MaxExp 200 and exp 150 give 50 / 100 = 0.5. A row with MinExp equal to MaxExp can never
	/// match, so the division never meets a zero span. Unmatched exp returns 1.
	/// </summary>
	public float GetExpFill(int exp)
	{
		float fill=1;
		foreach (var item in _LevelUpExpList)
		{
			if (exp >= item.MinExp && exp < item.MaxExp)
			{
				int exps = item.MaxExp - item.MinExp ;
				int expf = exp - item.MinExp;
				fill = expf/(float)exps;
				break;
			}
		}
		return fill;
	}
}
