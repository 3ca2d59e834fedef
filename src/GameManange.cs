/*
 * Keeps a lazily created global manager that loads tab-separated prop and name tables from
 * Resources on first access and builds a roster of temporary player entries for the current game
 * mode. Setting GameMode.Mode fixes how many friends and enemies the mode has, resets the live
 * counters and calls back into the manager to rebuild the roster. Each roster entry pairs an ID
 * with a name from the name table and a shuffled head ID, and the friend and enemy lists are
 * shuffled again before callers read them by index or ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

/// <summary>
/// One row of the prop table: name, type, minimum and maximum count, and a flag, in that column
/// order.
/// </summary>
public class MapPropData
{
    public string _Name;
    public int _Type;
    public int _MinCount;
    public int _MaxCount;
    public int _CountFlag;
}

/// <summary>
/// Per-mode team sizes plus counters the game can update while playing.
/// </summary>
public class GameMode
{
    private int _Mode;
    private int _FriendCount;
    private int _EnemyCount;
    private int _CurFriendCount;
    private int _CurEnemyCount;

    public int Mode
    {
        get
        {
            return _Mode;
        }
        set
        {
            // A mode not listed below leaves FriendCount and EnemyCount as they were; only the
            // current counters are reset.
            _Mode = value;
            _CurEnemyCount = 0;
            _CurFriendCount = 0;
            switch (_Mode)
            {
                case (int)GameModel.GameModel_PVE_Simple:
                    _FriendCount = 0;
                    _EnemyCount = 9;
                    break;
                case (int)GameModel.GameModel_PVE_Normal:
                    _FriendCount = 0;
                    _EnemyCount = 9;
                    break;
                case (int)GameModel.GameModel_PVE_Hard:
                    _FriendCount = 0;
                    _EnemyCount = 9;
                    break;
                case (int)GameModel.GameMode_Dld:
                    _FriendCount = 0;
                    _EnemyCount = 9;
                    break;
                case (int)GameModel.GameMode_5Vs5:
                    // FriendCount excludes the local player, whom InitPlayerData always adds to
                    // the friend list, so 5 vs 5 gives 4 plus self against 5.
                    _FriendCount = 4;
                    _EnemyCount = 5;
                    break;
                case (int)GameModel.GameMode_3Vs3:
                    _FriendCount = 2;
                    _EnemyCount = 3;
                    break;
                case (int)GameModel.GameMode_RankMatch:
                    _FriendCount = 0;
                    _EnemyCount = 9;
                    break;
            }

            // Rebuilds the roster immediately with the new counts, so changing the mode discards
            // all previous player entries.
            GameManange.GetInstance().InitPlayerData();
        }
    }
    public int FriendCount
    {
        get
        {
            return _FriendCount;
        }
    }
    public int EnemyCount
    {
        get
        {
            return _EnemyCount;
        }
    }

    public int CurFriendCount
    {
        get
        {
            return _CurFriendCount;
        }
        set
        {
            _CurFriendCount = value;
        }
    }
    public int CurEnemyCount
    {
        get
        {
            return _CurEnemyCount;
        }
        set
        {
            _CurEnemyCount = value;
        }
    }

}

/// <summary>
/// One roster slot: ID, display name and head ID.
/// </summary>
public class PlayerTempData
{
    public int _ID;
    public string _Name;
    public int _HeadID;
}
/// <summary>
/// 管理类
/// </summary>
public class GameManange
{
    /// <summary>
    /// Created once in GetInstance and shared by every caller.
    /// </summary>
    private static GameManange gameManange;
    private static readonly object locker = new object();

    private bool _GamePause;

    public GameManange()
    {
    }

    #region 属性与方法


    public bool GamePause
    {
        get
        {
            return _GamePause;
        }
        set
        {
            _GamePause = value;
        }
    }

    /** 当前模式 */
    private GameMode _CurGameMode = new GameMode();
    public GameMode CurGameMode
    {
        get
        {
            return _CurGameMode;
        }
        set
        {
            _CurGameMode = value;
        }
    }

    private List<MapPropData> _PropConfigData = new List<MapPropData>();
    private List<string> _PlayerNameData = new List<string>();

    private List<PlayerTempData> _PlayerTempDataF = new List<PlayerTempData>();
    private List<PlayerTempData> _PlayerTempDataE = new List<PlayerTempData>();


    /// <summary>
    /// 获取对象
    /// </summary>
    public static GameManange GetInstance()
    {
        // Construction and both table reads happen together on the first call, so later calls see
        // the loaded prop and name lists.
        if (gameManange == null)
        {
            lock (locker)
            {
                gameManange = new GameManange();
                gameManange.ReadMapPropConfig();
                gameManange.ReadPlayerName();
            }
        }
        return gameManange;
    }

    public bool IsFriendModel()
    {
        // Only the two team modes have allies; the PVE, Dld and ranked modes count as solo.
        int mode = GetInstance().CurGameMode.Mode;
        if (mode == (int)GameModel.GameMode_5Vs5
            || mode == (int)GameModel.GameMode_3Vs3)
        {
            return true;
        }
        return false;
    }

    private string ReadCSVFileData(string filename)
    {
        // Resources.Load takes a path relative to a Resources folder without extension; a missing
        // asset, or one that is not a TextAsset, gives null.
        TextAsset csvFile = Resources.Load(filename) as TextAsset;
        if (csvFile == null)
        {
            Debug.Log("read " + filename + " failed!");
            // An empty string signals failure; both readers compare against it and leave their
            // lists empty.
            return string.Empty;
        }

        if (csvFile.text.Length == 0)
        {
            Debug.Log(filename + " is empty!");
            return string.Empty;
        }
        return csvFile.text;
    }

    public int GetPropCount(int type)
    {
        // Indexes by row position in the prop table, not by the _Type column, so type must be a
        // valid row index.
        int maxCount = _PropConfigData[type]._MaxCount;
        int minCount = _PropConfigData[type]._MinCount;
        if (maxCount == minCount)
        {
            return maxCount;
        }
        else
        {
            // Integer Random.Range excludes the maximum: min 1, max 3 yields 1 or 2, never 3.
            return UnityEngine.Random.Range(minCount, maxCount);
        }
    }

    void ReadMapPropConfig()
    {
        string strs = ReadCSVFileData("Data/MapProp");
        if (strs == string.Empty)
        {
            return;
        }


        // Splitting on each newline character separately turns a CRLF break into an extra empty
        // entry, which the loop below skips.
        string[] rowArr = strs.Split(System.Environment.NewLine.ToCharArray());
        string[][] dataArr = new string[rowArr.Length][];
        
        int count = 0;
        // Starts at 1 to skip the header row.
        for (int i = 1; i < rowArr.Length; i++)
        {
            if (rowArr[i].Length == 0)
            {
                continue;
            }
            dataArr[count] = rowArr[i].Split('\t');
            count++;
        }


        for (int i = 0; i < count; ++i)
        {
            MapPropData mapPropData = new MapPropData();
            mapPropData._Name = dataArr[i][0];
            // int.Parse throws on a non-numeric cell, stopping the load with only the earlier rows
            // added.
            mapPropData._Type = int.Parse(dataArr[i][1]);
            mapPropData._MinCount = int.Parse(dataArr[i][2]);
            mapPropData._MaxCount = int.Parse(dataArr[i][3]);
            mapPropData._CountFlag = int.Parse(dataArr[i][4]);
            _PropConfigData.Add(mapPropData);
        }
    }


    void ReadPlayerName()
    {
        string strs = ReadCSVFileData("Data/Name");
        if (strs == string.Empty)
        {
            return;
        }


        string[] rowArr = strs.Split(System.Environment.NewLine.ToCharArray());
        string[][] dataArr = new string[rowArr.Length][];

        int count = 0;
        // Same header skip and blank-line filtering as the prop table.
        for (int i = 1; i < rowArr.Length; i++)
        {
            if (rowArr[i].Length == 0)
            {
                continue;
            }
            dataArr[count] = rowArr[i].Split('\t');
            count++;
        }


        for (int i = 0; i < count; ++i)
        {
            // Only the second tab-separated column is used as the name.
            string playerName = dataArr[i][1];
            _PlayerNameData.Add(playerName);
        }
    }

    public string GetPlayerNameWithIndex(int index)
    {
        if (_PlayerNameData.Count == 0)
        {
            return string.Empty;
        }

        // Wraps the index so any non-negative value maps to a name: with 3 names, index 7 returns
        // the name at position 1.
        return _PlayerNameData[index % _PlayerNameData.Count];
    }

    public void InitPlayerData()
    {
        // Both lists are emptied first, so repeated calls replace the roster instead of growing
        // it.
        _PlayerTempDataF.Clear();
        _PlayerTempDataE.Clear();

        // The local player is always a friend entry with head 0, outside the shuffled 1 to 10 head
        // range.
        AddPlayerTempData(Constants.Player_Self_ID, SaveData.GetInstance().GetGameOtherData().PlayerName, 0, true);

        int friendNum = CurGameMode.FriendCount;
        int enemyNum = CurGameMode.EnemyCount;
        int playerNameIndex = 0;

        // Sorting by fresh GUIDs gives a random permutation; taking consecutive slots from it
        // keeps heads distinct among up to ten bots.
        int[] hardArr = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
        //打乱
        int[] safe_hardArr = hardArr.OrderBy(x => System.Guid.NewGuid()).ToArray();


        //洗牌,避免每次都是一样的
        int startIndex = UnityEngine.Random.Range(0, 1000);


        // Friends and enemies share one running playerNameIndex, so enemies continue where friends
        // stopped: in 3 vs 3 friends use slots 0 and 1 and enemies slots 2 to 4. The random
        // startIndex (0 to 999) offsets into the name table so calls start at different names.
        for (int i = 0; i < friendNum; ++i)
        {
            string playerName = GetPlayerNameWithIndex(startIndex+ playerNameIndex);
            AddPlayerTempData(Constants.Player_Friend_ID + i, playerName, safe_hardArr[playerNameIndex], true);
            playerNameIndex++;
        }

        for (int i = 0; i < enemyNum; ++i)
        {
            string playerName = GetPlayerNameWithIndex(startIndex+ playerNameIndex);
            // The modulo keeps the head slot inside the ten-entry array even if the combined count
            // exceeds ten.
            AddPlayerTempData(Constants.Player_Enemy_ID + i, playerName, safe_hardArr[playerNameIndex % 10], false);
            playerNameIndex++;
        }


        // The final shuffle randomizes list order, so index-based lookups, including the local
        // player's position among friends, differ between calls.
        _PlayerTempDataF = _PlayerTempDataF.OrderBy(x => System.Guid.NewGuid()).ToList();
        _PlayerTempDataE = _PlayerTempDataE.OrderBy(x => System.Guid.NewGuid()).ToList();
    }


    /// <summary>
    /// No duplicate check: adding an ID already present keeps both entries, and ID lookup returns
    /// whichever comes first.
    /// </summary>
    public void AddPlayerTempData(int id, string name, int head, bool isfriend)
    {
        PlayerTempData data = new PlayerTempData();
        data._ID = id;
        data._Name = name;
        data._HeadID = head;

        if (isfriend)
        {
            _PlayerTempDataF.Add(data);
        }
        else
        {
            _PlayerTempDataE.Add(data);
        }
    }

    /// <summary>
    /// Linear search in the chosen side's list; returns null when the ID is not on that side.
    /// </summary>
    public PlayerTempData GetPlayerTempDataWithID(int id, bool isFriend)
    {
        if (isFriend)
        {
            for (int i = 0; i < _PlayerTempDataF.Count; ++i)
            {
                if (_PlayerTempDataF[i]._ID == id)
                {
                    return _PlayerTempDataF[i];
                }
            }
        }
        else
        {
            for (int i = 0; i < _PlayerTempDataE.Count; ++i)
            {
                if (_PlayerTempDataE[i]._ID == id)
                {
                    return _PlayerTempDataE[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Direct list indexing: index must be below that side's count, which for friends is
    /// FriendCount plus one.
    /// </summary>
    public PlayerTempData GetPlayerTempDataWithIndex(int index, bool isFriend)
    {
        if (isFriend)
        {
            return _PlayerTempDataF[index];
        }
        else
        {
            return _PlayerTempDataE[index];
        }
    }

    #endregion

}
