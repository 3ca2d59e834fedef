/*
 * Holds the player's save records in memory as one shared instance and mirrors each record to its
 * own JSON file under FilePathName.Save_Path. Init reads the files in turn through
 * IOHelper.ReadSaveData, keeping a field's default object when a read returns null. It then seeds
 * the starting plane, rewinds the guide step and writes the other-data record back. Lookup methods
 * search a list by key and append a fresh record when none matches, so callers always get a live
 * object to change. Changes reach disk only through the matching Save method: some methods save at
 * once, others leave saving to the caller.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SaveData
{
    /// <summary>
    /// Lock object taken around the construction in GetInstance; _SaveData is the shared instance
    /// that GetInstance hands out.
    /// </summary>
    private static readonly object locker = new object();
    private static SaveData _SaveData;
    /// <summary>
    /// Plain flag exposed through InitStutas; Init itself leaves it unchanged.
    /// </summary>
    private bool _InitStutas;

    /// <summary>
    /// Each data field starts as an empty list or a default object, so when a save file yields null
    /// the getters still return a usable instance rather than null.
    /// </summary>
    private List<ObjectData> _SpecialPropData = new List<ObjectData>();
    private GameOtherDataSD _GameOtherData = new GameOtherDataSD();
    private List<TaskDataSD> _TaskData = new List<TaskDataSD>();
    private List<DailyTaskItemSD> _DailyTask = new List<DailyTaskItemSD>();
    private List<DailyTaskBoxSD> _DailyTaskBox = new List<DailyTaskBoxSD>();
    private Land7DaySD _Land7Day = new Land7DaySD();

    private List<PlaneSD> _PlaneData = new List<PlaneSD>();
    private List<PackItemDataSD> _PackData = new List<PackItemDataSD>();
    private CareerDataSD _CareerData = new CareerDataSD();
    private List<AchGradeDataSD> _AchGradeData = new List<AchGradeDataSD>();
    private List<AchDataSD> _AchData = new List<AchDataSD>();
    private List<SupplyBoxDataSD> _SupplyBoxData = new List<SupplyBoxDataSD>();
    private BadgeDataSD _BadgeData = new BadgeDataSD();

    private List<EmailItemSD> _EmailData = new List<EmailItemSD>();

    public bool InitStutas
    {
        get { return _InitStutas; }
        set { _InitStutas = value; }
    }

    /// <summary>
    /// Creates the instance on first call and returns the same object afterwards; constructing it
    /// loads nothing, so Init must run before the getters return saved values.
    /// </summary>
    public static SaveData GetInstance()
    {
        if (_SaveData == null)
        {
            lock (locker)
            {
                _SaveData = new SaveData();
            }
        }
        return _SaveData;
    }

    /// <summary>
    /// The order matters: InitNowPlane and GuideReset read _GameOtherData, and AddPlane inside
    /// InitNowPlane works on _PlaneData, so both files must be read before those calls or a later
    /// read would replace the changes.
    /// </summary>
    public void Init()
    {  
        DeserializeSpecialPropJson();
        DeserializeGameOtherDataJson();
        DeserializeTaskJson();
        DeserializeCareerJson();
        DeserializeLand7DayJson();
        DeserializeDailyTaskJson();
        DeserializeDailyTaskBoxJson();
        DeserializePackItemJson();
        DeserializePlaneJson();
        DeserializeAchGradeJson();
        DeserializeAchJson();
        DeserializeSupplyBoxJson();
        DeserializeBadgeJson();
        DeserializeEmailJson();

        InitNowPlane();
        GuideReset();
        // ShopFlag is forced true on each start and written out by the SaveGameOtherData call that
        // follows, which also stores any change GuideReset made to Guide or GuideOver.
        _GameOtherData.ShopFlag = true;

        SaveGameOtherData();
        // GetInstance returns this same object when Init runs on the shared instance; any FristPay
        // value other than FristPayStutas.FristPay_Null makes Platform.HideInterstitial run.
        int FristPay = GetInstance().GetGameOtherData().FristPay;
        if (FristPay != (int)FristPayStutas.FristPay_Null)
        {
            Platform.HideInterstitial();
        }
    }

    /// <summary>
    /// Moves an unfinished guide to a fixed step of its band so a restart resumes there: 0-3
    /// becomes 0, 4-7 becomes 5, 8-12 becomes 10. Any other value, including negatives and 13 or
    /// more, sets GuideOver. For example Guide 6 becomes 5 and Guide 13 ends the guide. The change
    /// stays in memory until Init calls SaveGameOtherData.
    /// </summary>
    private void GuideReset()
    {
        if (_GameOtherData.GuideOver) { return; }

        if (_GameOtherData.Guide >= 0 && _GameOtherData.Guide <= 3)
        {
            _GameOtherData.Guide = 0;
        }else if(_GameOtherData.Guide >= 4 && _GameOtherData.Guide <= 7)
        {
            _GameOtherData.Guide = 5;
        }else if (_GameOtherData.Guide >= 8 && _GameOtherData.Guide <= 12)
        {
            _GameOtherData.Guide = 10;
        }else
        {
            _GameOtherData.GuideOver = true;
        }
    }

    /// <summary>
    /// Clears per-day progress; each part writes its own file, and the values set through
    /// ResetTaskValue are written together by the single SaveTaskData call after the daily list.
    /// </summary>
    public void NewDayReset()
    {
        ResetLand7Day();

        // Clears every IsRewardSecond flag and sets TaskID back to 0 before the career file is
        // written.
        for (int i = 0; i < _CareerData.IsRewardSecond.Length; i++)
        {
            _CareerData.IsRewardSecond[i] = false;
        }

        _CareerData.TaskID = 0;
        GetInstance().SaveCareerData();

        // Zeroes special prop counters; Objects_DayAct_ID is the daily activity total that GetTaskSuperscript
        // compares against box thresholds.
        ResetSpecialPropData((int)ObjectsID.Objects_ScoreLuck_ID, 0);
        ResetSpecialPropData((int)ObjectsID.Objects_GemsLuck_ID, 0);
        ResetSpecialPropData((int)ObjectsID.Objects_DayAct_ID, 0);

        // Only daily tasks listed in ConfigData are cleared; GetDailyTaskItemWithID appends a
        // record for any configured ID not yet saved, so after this loop the daily list holds an
        // entry for each configured task.
        foreach (DailyTaskDataCD item in ConfigData.GetInstance().GetDailyTaskList())
        {
            GetDailyTaskItemWithID(item.ID).IsRward = false;
        }
        SaveDailyTask();

        // Boxes 1 to 5 are cleared every day; each call rewrites the whole box file, so this loop
        // writes it five times.
        for (int i = 1; i <= 5; i++)
        {
            ResetDailyTaskBoxAndSave(i, false);
        }

        // TaskID_Day_DayLand restarts at 1, not 0, unlike the other daily tasks.
        ResetTaskValue((int)TaskID.TaskID_Day_DayLand, 1);

        // These use ResetTaskValue, which does not save, so they depend on the SaveTaskData call
        // after the list; a task reset added after that call would stay in memory only.
        ResetTaskValue((int)TaskID.TaskID_Day_One_Kill10Count, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_One_HightKill5Count, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_DLDHight5Count, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_5V5WinCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_3V3WinCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_TeamCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_PVECount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_One_GameGetProp10Count, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_RankTotalCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_RankWinTotalCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_ContinuityWin3Count, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_ContinuityWin5Count, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_ContinuityWinCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_ContinuityHightWinCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_UseGolds, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_UseXunzs, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_UseGems, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_XunzReward, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_GemsReward, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_BuyFuDang, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_OpenSupply, 0);

        ResetTaskValue((int)TaskID.TaskID_Day_OpenSupplySpeed, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_UpPlaneCount, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_GameUpLevel3, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_GameUpLevel5, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_MonthCard, 0);
        ResetTaskValue((int)TaskID.TaskID_Day_WeekCard, 0);
        SaveTaskData();

        // Weekly part, run only when WeekDay equals 1: clears the weekly counter TaskID_Week_WeekAct and the two
        // weekly boxes 6 and 7 that GetTaskSuperscript checks against 500 and 1000.
        if (SaveData.GetInstance().GetGameOtherData().WeekDay == 1)
        {
            // ResetTaskValueAndSave writes the task file itself, unlike the daily resets above.
            ResetTaskValueAndSave((int)TaskID.TaskID_Week_WeekAct, 0);

            for (int i = 6; i <= 7; i++)
            {
                ResetDailyTaskBoxAndSave(i, false);
            }
        }
    }

    /// <summary>
    /// Gives a new save its starting plane: when NowPlaneID is 0 it is set to 10100 and saved, then
    /// AddPlane marks that plane bought with attributes from config before the plane file is saved.
    /// A save with a non-zero NowPlaneID is left as it is.
    /// </summary>
    private void InitNowPlane()
    {
        if (_GameOtherData.NowPlaneID == 0)
        {
            _GameOtherData.NowPlaneID = 10100;
            SaveGameOtherData();

            AddPlane(_GameOtherData.NowPlaneID);
            SavePlane();
        }
    }

    #region 7日登录

    /// <summary>
    /// Does not advance Day; it wraps Day into 1..7 and clears IsReward. Day % 8 maps 8 to 0, which
    /// the next line raises to 1, so for non-negative values Day 8 becomes 1, Day 9 becomes 1 and
    /// Day 5 stays 5.
    /// </summary>
    private void ResetLand7Day()
    {
        _Land7Day.Day = _Land7Day.Day % 8;
        if (_Land7Day.Day == 0) { _Land7Day.Day++; }
        _Land7Day.IsReward = false;
        SaveLand7DayData();
    }

    #endregion

    #region 徽章

    /// <summary>
    /// Like each Deserialize method here, it first makes sure the directory and file exist, then
    /// reads; a null result keeps the default BadgeDataSD.
    /// </summary>
    private void DeserializeBadgeJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Badge_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Badge_Save_File_Name;
        BadgeDataSD mlist;
        mlist = IOHelper.ReadSaveData<BadgeDataSD>(path);
        if (mlist!=null){
            _BadgeData = mlist;
        }
    }

    public BadgeDataSD GetBadgeData()
    {
        return _BadgeData;
    }

    /// <summary>
    /// Each Save method rewrites its whole file from the current in-memory object.
    /// </summary>
    public void SaveBadgeData()
    {
        string path = FilePathName.Save_Path + FilePathName.Badge_Save_File_Name;
        IOHelper.WriteData<BadgeDataSD>(path, _BadgeData);
    }

    #endregion

    #region 特殊道具数据

    // 反序列化SpecialPropJson
    private void DeserializeSpecialPropJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.SpecialProp_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.SpecialProp_Save_File_Name; //拼接指定文件路径
        List<ObjectData> mlist;
        mlist = IOHelper.ReadSaveData<List<ObjectData>>(path);//反序列化
        if (mlist != null)
        {
            _SpecialPropData = mlist;
        }
    }

    /// <summary>
    /// Getters return the live collection, not a copy, so edits made by callers are written by the
    /// next matching Save call.
    /// </summary>
    public List<ObjectData> GetSpecialPropData()
    {
        return _SpecialPropData;
    }

    /// <summary>
    /// Linear search by ObjectID that appends a new record with that ID on a miss; the append is
    /// not saved here, so it only reaches disk with the next SaveSpecialPropData.
    /// </summary>
    public ObjectData GetSpecialPropDataWithID(int id)
    {
        foreach (ObjectData data in _SpecialPropData)
        {
            if (data.ObjectID == id)
            {
                return data;
            }
        }

        ObjectData newdata = new ObjectData();
        newdata.ObjectID = id;
        _SpecialPropData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Sets an absolute count and saves, creating the record if absent; NewDayReset uses it to zero
    /// the daily counters.
    /// </summary>
    public void ResetSpecialPropData(int id, int value)
    {
        ObjectData mObject = GetSpecialPropDataWithID(id);
        mObject.Count = value;
        SaveSpecialPropData();
    }

    /// <summary>
    /// Adds count to the stored total, so a negative count subtracts, then saves and posts
    /// NMT_Update_Currency after the write.
    /// </summary>
    public void AddSpecialPropAndSave(int id, int count)
    {
        ObjectData mObject = GetSpecialPropDataWithID(id);
        mObject.Count += count;
        SaveSpecialPropData();
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_Currency);
    }

    public void SaveSpecialPropData()
    {
        string path = FilePathName.Save_Path + FilePathName.SpecialProp_Save_File_Name;
        IOHelper.WriteData<List<ObjectData>>(path, _SpecialPropData);
    }

    #endregion

    #region 游戏其他数据

    // 反序列化GameOtherJson
    private void DeserializeGameOtherDataJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.GameOther_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.GameOther_Save_File_Name; //拼接指定文件路径
        GameOtherDataSD mlist;
        mlist = IOHelper.ReadSaveData<GameOtherDataSD>(path);//反序列化
        if (mlist != null)
        {
            _GameOtherData = mlist;
        }
    }

    /// <summary>
    /// FreeGemsTime holds an absolute time in seconds from ToolsHelper.GetSystemTimeForSecond, and
    /// the result is the seconds left until it; a stored 0 yields 10. Once the time has passed the
    /// result is negative, e.g. stored 1000 at now 1030 gives -30.
    /// </summary>
    public int GetFreeGemsTime()
    {
        if (_GameOtherData.FreeGemsTime == 0)
        {
            return 10;
        }

        return  (int)(_GameOtherData.FreeGemsTime - ToolsHelper.GetSystemTimeForSecond());
    }

    /// <summary>
    /// Stores now plus time as the absolute deadline and saves; with time 600 at now 1000,
    /// FreeGemsTime becomes 1600 and GetFreeGemsTime then counts down from 600.
    /// </summary>
    public void SetFreeGemsNextTime(int time)
    {
        _GameOtherData.FreeGemsTime = ToolsHelper.GetSystemTimeForSecond() + time;
        SaveGameOtherData();
    }

    public GameOtherDataSD GetGameOtherData()
    {
        return _GameOtherData;
    }

    public void SaveGameOtherData()
    {
        string path = FilePathName.Save_Path + FilePathName.GameOther_Save_File_Name;
        IOHelper.WriteData<GameOtherDataSD>(path, _GameOtherData);
    }

    #endregion

    #region 生涯

    // 反序列化CareerJson
    private void DeserializeCareerJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Career_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Career_Save_File_Name; //拼接指定文件路径
        CareerDataSD mlist;
        mlist = IOHelper.ReadSaveData<CareerDataSD>(path);//反序列化
        if (mlist != null)
        {
            _CareerData = mlist;
        }
    }

    public CareerDataSD GetCareerData()
    {
        return _CareerData;
    }

    public void SaveCareerData()
    {
        string path = FilePathName.Save_Path + FilePathName.Career_Save_File_Name;
        IOHelper.WriteData<CareerDataSD>(path, _CareerData);
    }

    #endregion

    #region 任务

    // 反序列化TaskJson
    private void DeserializeTaskJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Task_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Task_Save_File_Name; //拼接指定文件路径
        List<TaskDataSD> mlist;
        mlist = IOHelper.ReadSaveData<List<TaskDataSD>>(path);//反序列化
        if (mlist != null)
        {
            _TaskData = mlist;
        }
    }

    /// <summary>
    /// Returns the stored record for a task ID, appending one with Times 0 when absent; callers
    /// change the returned object directly, and the append reaches disk only on the next
    /// SaveTaskData.
    /// </summary>
    public TaskDataSD GetTaskValueWithID(int id)
    {
        foreach(TaskDataSD data in _TaskData)
        {
            if (data.TaskID == id)
            {
                return data;
            }
        }

        TaskDataSD newdata = new TaskDataSD();
        newdata.TaskID = id;
        newdata.Times = 0;
        _TaskData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Sets Times in memory only; callers batch several of these and then call SaveTaskData, as
    /// NewDayReset does.
    /// </summary>
    public void ResetTaskValue(int id, int value)
    {
        TaskDataSD data = GetTaskValueWithID(id);
        data.Times = value;
    }

    public void SaveTaskData()
    {
        string path = FilePathName.Save_Path + FilePathName.Task_Save_File_Name;
        IOHelper.WriteData<List<TaskDataSD>>(path, _TaskData);
    }

    public void ResetTaskValueAndSave(int id, int value)
    {
        TaskDataSD data = GetTaskValueWithID(id);
        data.Times = value;
        SaveTaskData();
    }

    /// <summary>
    /// Adds to the current count, e.g. Times 3 plus value 2 gives 5, then writes the task file.
    /// </summary>
    public void AddTaskValueAndSave(int id, int value)
    {
        TaskDataSD data = GetTaskValueWithID(id);
        data.Times += value;
        SaveTaskData();
        // Posts NMT_Update_TaskSuperscript after saving so listeners read the stored value.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_TaskSuperscript);
    }

    #endregion

    #region 每日任务

    // 反序列化DailyTaskJson
    private void DeserializeDailyTaskJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.DailyTask_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.DailyTask_Save_File_Name; //拼接指定文件路径
        List<DailyTaskItemSD> mlist;
        mlist = IOHelper.ReadSaveData<List<DailyTaskItemSD>>(path);//反序列化
        if (mlist != null)
        {
            _DailyTask = mlist;
        }
    }

    public List<DailyTaskItemSD> GetDailyTaskData()
    {
        return _DailyTask;
    }

    /// <summary>
    /// Daily task lookup by ID with append on a miss; NewDayReset relies on this to create records
    /// for newly configured tasks.
    /// </summary>
    public DailyTaskItemSD GetDailyTaskItemWithID(int id)
    {
        foreach (DailyTaskItemSD data in _DailyTask)
        {
            if (data.ID == id)
            {
                return data;
            }
        }

        DailyTaskItemSD newdata = new DailyTaskItemSD();
        newdata.ID = id;
        _DailyTask.Add(newdata);

        return newdata;
    }

    public void SaveDailyTask()
    {
        string path = FilePathName.Save_Path + FilePathName.DailyTask_Save_File_Name;
        IOHelper.WriteData<List<DailyTaskItemSD>>(path, _DailyTask);
    }

    /// <summary>
    /// Sets IsRward for one daily task, creating its record if needed, and writes the daily task
    /// file.
    /// </summary>
    public void ResetDailyTaskAndSave(int id, bool stutas)
    {
        DailyTaskItemSD mitem = GetDailyTaskItemWithID(id);
        mitem.IsRward = stutas;
        SaveDailyTask();
    }

    #endregion

    #region 7日登录

    // 反序列化Land7DayJson
    private void DeserializeLand7DayJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Land7Day_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Land7Day_Save_File_Name; //拼接指定文件路径
        Land7DaySD mlist;
        mlist = IOHelper.ReadSaveData<Land7DaySD>(path);//反序列化
        if (mlist != null)
        {
            _Land7Day = mlist;
        }
    }

    public void SaveLand7DayData()
    {
        string path = FilePathName.Save_Path + FilePathName.Land7Day_Save_File_Name;
        IOHelper.WriteData<Land7DaySD>(path, _Land7Day);
    }

    #endregion

    #region 每日任务宝箱

    // 反序列化每日任务宝箱Json
    private void DeserializeDailyTaskBoxJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.DailyTaskBox_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.DailyTaskBox_Save_File_Name; //拼接指定文件路径
        List<DailyTaskBoxSD> mlist;
        mlist = IOHelper.ReadSaveData<List<DailyTaskBoxSD>>(path);//反序列化
        if (mlist != null)
        {
            _DailyTaskBox = mlist;
        }
    }

    /// <summary>
    /// Looks up a task box by Index and appends one on a miss; NewDayReset works on indexes 1 to 7
    /// through this.
    /// </summary>
    public DailyTaskBoxSD GetDailyTaskBoxWithIndex(int index)
    {
        foreach (DailyTaskBoxSD data in _DailyTaskBox)
        {
            if (data.Index == index)
            {
                return data;
            }
        }

        DailyTaskBoxSD newdata = new DailyTaskBoxSD();
        newdata.Index = index;
        _DailyTaskBox.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Writes the box file directly instead of through a separate Save method, so each call stores
    /// the whole box list, including any record the lookup just appended.
    /// </summary>
    public void ResetDailyTaskBoxAndSave(int index, bool stutas)
    {
        DailyTaskBoxSD mitem = GetDailyTaskBoxWithIndex(index);
        mitem.IsReward = stutas;

        string path = FilePathName.Save_Path + FilePathName.DailyTaskBox_Save_File_Name;
        IOHelper.WriteData<List<DailyTaskBoxSD>>(path, _DailyTaskBox);
    }

    /// <summary>
    /// Returns the live Land7Day object; changes reach disk through SaveLand7DayData.
    /// </summary>
    public Land7DaySD GetLand7Day()
    {
        return _Land7Day;
    }

    #endregion

    #region 飞机

    // 反序列化飞机Json
    private void DeserializePlaneJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Plane_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Plane_Save_File_Name; //拼接指定文件路径
        List<PlaneSD> mlist;
        mlist = IOHelper.ReadSaveData<List<PlaneSD>>(path);//反序列化
        if (mlist != null)
        {
            _PlaneData = mlist;
        }
    }

    public List<PlaneSD> GetPlaneData()
    {
        return _PlaneData;
    }

    /// <summary>
    /// Returns the plane record for an ID, appending an unbought one on a miss; AddPlane uses this
    /// so the record exists before IsBuy is checked.
    /// </summary>
    public PlaneSD GetPlaneItemDataWithID(int id)
    {
        foreach(PlaneSD item in _PlaneData)
        {
            if (item.ID == id)
            {
                return item;
            }
        }

        PlaneSD newItem = new PlaneSD();
        newItem.ID = id;
        _PlaneData.Add(newItem);

        return newItem;
    }

    /// <summary>
    /// Returns early when the plane is already bought, so repeat calls keep its current Attr, or
    /// when no config exists, which leaves the appended unbought record in the list. Clone gives
    /// the save its own array, so changes to item.Attr do not alter the config array. Callers must
    /// call SavePlane afterwards.
    /// </summary>
    public void AddPlane(int id)
    {
        PlaneSD item = GetPlaneItemDataWithID(id);
        PlaneCD itemConfig = ConfigData.GetInstance().GetShopPlaneItemDataWithID(id);

        if (item.IsBuy || itemConfig == null)
        {
            return;
        }
        item.Attr = (float[])itemConfig.Attr.Clone();
        item.IsBuy = true;
    }

    public void SavePlane()
    {
        string path = FilePathName.Save_Path + FilePathName.Plane_Save_File_Name;
        IOHelper.WriteData<List<PlaneSD>>(path, _PlaneData);
    }

    #endregion

    #region 背包

    // 反序列化背包Json
    private void DeserializePackItemJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Pack_Save_File_Name);
        string packpath = FilePathName.Save_Path + FilePathName.Pack_Save_File_Name; //拼接指定文件路径
        List<PackItemDataSD> mlist;
        mlist = IOHelper.ReadSaveData<List<PackItemDataSD>>(packpath);//反序列化
        if (mlist != null)
        {
            _PackData = mlist;
        }
    }

    public List<PackItemDataSD> GetPackItemList()
    {
        return _PackData;
    }

    /// <summary>
    /// Pack lookup that matches on ObjectAttr.ObjectID and appends a new item on a miss; the
    /// appended item is not saved here.
    /// </summary>
    public PackItemDataSD GetPackItemWithID(int id)
    {
        foreach (PackItemDataSD data in _PackData)
        {
            if (data.ObjectAttr.ObjectID == id)
            {
                return data;
            }
        }

        PackItemDataSD newdata = new PackItemDataSD();
        newdata.ObjectAttr.ObjectID = id;
        _PackData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Merges a list into the pack: a matching ObjectID adds to the existing Count, otherwise a new
    /// item is added, and both paths set IsNew. Duplicate IDs in the list accumulate, e.g. two
    /// entries of ID 5 with counts 2 and 3 leave one item with 5. The file is saved once after the
    /// whole list.
    /// </summary>
    public void AddPackItem(List<ObjectData> list)
    {
        foreach (ObjectData odata in list)
        {
            bool flag = false;
            foreach (PackItemDataSD data in _PackData)
            {
                if (data.ObjectAttr.ObjectID == odata.ObjectID)
                {
                    data.ObjectAttr.Count += odata.Count;
                    data.IsNew = true;
                    flag = true;
                    break;
                }
            }
            if (!flag)
            {
                PackItemDataSD newdata = new PackItemDataSD();
                newdata.ObjectAttr.ObjectID = odata.ObjectID;
                newdata.ObjectAttr.Count = odata.Count;
                newdata.IsNew = true;
                _PackData.Add(newdata);
            }
        }

        SavePackData();
    }

    /// <summary>
    /// Same merge for a single item, but it does not save; callers must follow with SavePackData.
    /// </summary>
    public void AddPackItem(int id,int count)
    {
        bool flag = false;
        foreach (PackItemDataSD data in _PackData)
        {
            if (data.ObjectAttr.ObjectID == id)
            {
                data.ObjectAttr.Count += count;
                data.IsNew = true;
                flag = true;
                break;
            }
        }
        if (!flag)
        {
            PackItemDataSD newdata = new PackItemDataSD();
            newdata.ObjectAttr.ObjectID = id;
            newdata.ObjectAttr.Count = count;
            newdata.IsNew = true;
            _PackData.Add(newdata);
        }
    }

    /// <summary>
    /// Sets an absolute count instead of adding to it, creating the item if absent, then saves.
    /// </summary>
    public void ResetPackItemAndSave(int id, int value)
    {
        PackItemDataSD item = GetPackItemWithID(id);
        item.ObjectAttr.Count = value;
        SavePackData();
    }

    public void SavePackData()
    {
        string path = FilePathName.Save_Path + FilePathName.Pack_Save_File_Name;
        IOHelper.WriteData<List<PackItemDataSD>>(path, _PackData);
    }

    #endregion

    #region 成就奖励

    // 反序列化成就奖励Json
    private void DeserializeAchGradeJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.AchGrade_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.AchGrade_Save_File_Name; //拼接指定文件路径
        List<AchGradeDataSD> mlist;
        mlist = IOHelper.ReadSaveData<List<AchGradeDataSD>>(path);//反序列化
        if (mlist != null)
        {
            _AchGradeData = mlist;
        }
    }

    /// <summary>
    /// Achievement reward lookup keyed by Level, appending a record on a miss without saving.
    /// </summary>
    public AchGradeDataSD GetAchRewardDataWithLevel(int level)
    {
        foreach (AchGradeDataSD data in _AchGradeData)
        {
            if (data.Level == level)
            {
                return data;
            }
        }

        AchGradeDataSD newdata = new AchGradeDataSD();
        newdata.Level = level;
        _AchGradeData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Returns the Level of the first record, in list order, whose IsReward is false; if all are
    /// rewarded it returns the last record's Level, and with an empty list it returns 2. The loop
    /// returns as soon as it finds an unrewarded record, so level is still 2 whenever the loop
    /// ends. Example: levels 2, 3, 4 with only 2 rewarded give 3; all rewarded give 4.
    /// </summary>
    public int GetAchNextRewardLevel()
    {
        int level = 2;
        for (int i = 0; i < _AchGradeData.Count; i++)
        {
            if (!_AchGradeData[i].IsReward)
            {
                level = _AchGradeData[i].Level;
                return level;
            }
        }

        if (level == 2 && _AchGradeData.Count > 0)
        {
            return _AchGradeData[_AchGradeData.Count - 1].Level;
        }

        return level;
    }

    public void SaveAchGradeData()
    {
        string path = FilePathName.Save_Path + FilePathName.AchGrade_Save_File_Name;
        IOHelper.WriteData<List<AchGradeDataSD>>(path, _AchGradeData);
    }

    #endregion

    #region 成就

    // 反序列化成就Json
    private void DeserializeAchJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Ach_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Ach_Save_File_Name; //拼接指定文件路径
        List<AchDataSD> mlist;
        mlist = IOHelper.ReadSaveData<List<AchDataSD>>(path);//反序列化
        if (mlist != null)
        {
            _AchData = mlist;
        }
    }

    /// <summary>
    /// Achievement lookup by ID with append on a miss; the time and index queries below go through
    /// it, so querying an unknown ID adds a record.
    /// </summary>
    public AchDataSD GetAchDataWithID(int id)
    {
        foreach (AchDataSD data in _AchData)
        {
            if (data.ID == id)
            {
                return data;
            }
        }

        AchDataSD newdata = new AchDataSD();
        newdata.ID = id;
        _AchData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// With isGet true it scans the whole StrTime array and returns the last non-null entry, e.g.
    /// [a, b, null] gives b; with isGet false the result is always string.Empty.
    /// </summary>
    public string GetAchTimeWithID(int id,bool isGet)
    {
        AchDataSD Achdata = GetAchDataWithID(id);

        string time = string.Empty;
        for (int i = 0; i < Achdata.StrTime.Length; i++)
        {
            if (isGet)
            {
                if (Achdata.StrTime[i] != null)
                {
                    time = Achdata.StrTime[i];
                }
            }else
            {
                if (Achdata.StrTime[i] == null)
                {
                    break;
                }
            } 
        }

        return time;
    }

    /// <summary>
    /// With isGet true it returns the index of the last non-null entry, which is 0 both when none
    /// is filled and when only the first is. With isGet false it returns the index of the first
    /// null, or -1 when the first slot is filled and no null follows. Examples: [t, t, null] gives
    /// 2, [t, t, t] gives -1, [null, t] gives 0.
    /// </summary>
    public int GetAchIndexWithID(int id, bool isGet)
    {
        AchDataSD Achdata = GetAchDataWithID(id);

        int index = 0;
        for (int i = 0; i < Achdata.StrTime.Length; i++)
        {
            if (isGet)
            {
                if (Achdata.StrTime[i] != null)
                {
                    index = i;
                }
            }
            else
            {
                if (Achdata.StrTime[i] == null)
                {
                    index = i;
                    break;
                }else
                {
                    if(index == 0 && Achdata.StrTime[i] != null)
                    {
                        index = -1;
                    }
                }
            }
        }

        return index;
    }

    /// <summary>
    /// Reads one slot directly; index must lie within StrTime, and a null slot yields string.Empty.
    /// </summary>
    public string GetAchTimeWithID(int id, int index)
    {
        AchDataSD Achdata = GetAchDataWithID(id);

        string time = string.Empty;
        if (Achdata.StrTime[index] != null)
        {
            time = Achdata.StrTime[index];
        }

        return time;
    }

    public void SaveAchData()
    {
        string path = FilePathName.Save_Path + FilePathName.Ach_Save_File_Name;
        IOHelper.WriteData<List<AchDataSD>>(path, _AchData);
    }

    #endregion

    #region 星级宝箱

    // 反序列化SupplyBoxJson
    private void DeserializeSupplyBoxJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.SupplyBox_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.SupplyBox_Save_File_Name; //拼接指定文件路径
        List<SupplyBoxDataSD> mlist;
        mlist = IOHelper.ReadSaveData<List<SupplyBoxDataSD>>(path);//反序列化
        if (mlist != null)
        {
            _SupplyBoxData = mlist;
        }
    }

    /// <summary>
    /// Supply box lookup by ID with append on a miss; the new record is not saved here.
    /// </summary>
    public SupplyBoxDataSD GetSupplyBoxDataWithID(int id)
    {
        foreach (SupplyBoxDataSD data in _SupplyBoxData)
        {
            if (data.ID == id)
            {
                return data;
            }
        }

        SupplyBoxDataSD newdata = new SupplyBoxDataSD();
        newdata.ID = id;
        _SupplyBoxData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Returns the first record whose Stutas is 0; otherwise it creates one while the list holds at
    /// most 4 records, so the list can grow to 5, and returns null when full. The new ID is the
    /// current Count, e.g. 3 records give ID 3. The new record is not saved here.
    /// </summary>
    public SupplyBoxDataSD GetEmptySupplyBoxData()
    {
        foreach (SupplyBoxDataSD data in _SupplyBoxData)
        {
            if (data.Stutas == 0)
            {
                return data;
            }
        }

        if(_SupplyBoxData.Count <= 4)
        {
            SupplyBoxDataSD newdata = new SupplyBoxDataSD();
            newdata.ID = _SupplyBoxData.Count;
            _SupplyBoxData.Add(newdata);
            return newdata;
        }

        return null;
    }

    public List<SupplyBoxDataSD> GetSupplyBoxData()
    {
        return _SupplyBoxData;
    }

    public void SaveSupplyBoxData()
    {
        string path = FilePathName.Save_Path + FilePathName.SupplyBox_Save_File_Name;
        IOHelper.WriteData<List<SupplyBoxDataSD>>(path, _SupplyBoxData);
    }

    #endregion

    #region 邮件

    private void DeserializeEmailJson()
    {
        IOHelper.CreateDirAndFile(FilePathName.Save_Path, FilePathName.Email_Save_File_Name);
        string path = FilePathName.Save_Path + FilePathName.Email_Save_File_Name; //拼接指定文件路径
        List<EmailItemSD> mlist;
        mlist = IOHelper.ReadSaveData<List<EmailItemSD>>(path);//反序列化
        if (mlist != null)
        {
            _EmailData = mlist;
        }
    }

    /// <summary>
    /// Email lookup with append on a miss; the new record is not saved here.
    /// </summary>
    public EmailItemSD GetEmailItemData(int id)
    {
        foreach (EmailItemSD data in _EmailData)
        {
            if(data.ID == id)
            {
                return data;
            }
        }

        EmailItemSD newdata = new EmailItemSD();
        newdata.ID = id;
        _EmailData.Add(newdata);

        return newdata;
    }

    /// <summary>
    /// Updates every record with this ID but creates none, unlike GetEmailItemData, so an unknown
    /// ID changes nothing; the change needs SaveEmailData to reach disk.
    /// </summary>
    public void SetEmailStutasFlag(int id,int stutas)
    {
        foreach (EmailItemSD data in _EmailData)
        {
            if (data.ID == id)
            {
                data.Stutas = stutas;
            }
        }
    }

    /// <summary>
    /// Same in-memory update for the Reward flag; it reaches disk only through SaveEmailData.
    /// </summary>
    public void SetEmailRewardFlag(int id,bool flag)
    {
        foreach (EmailItemSD data in _EmailData)
        {
            if (data.ID == id)
            {
                data.Reward = flag;
            }
        }
    }

    public void SaveEmailData()
    {
        string path = FilePathName.Save_Path + FilePathName.Email_Save_File_Name;
        IOHelper.WriteData<List<EmailItemSD>>(path, _EmailData);
    }

    #endregion
}
