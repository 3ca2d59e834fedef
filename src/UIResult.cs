/*
 * Shared end-of-match logic for result screens: Sort collects the PlayerAttr of every child of the
 * player layer into _list and orders it by score, and the other members read that ranking.
 * SaveGameData uses the local player's stats and the game mode to bump daily and lifetime task
 * counters, decide whether the match extends the win streak, update the streak tasks and then
 * unlock achievement tiers from the resulting counters. ShowSupply waits three seconds and, in the
 * team and rank modes, fills an empty supply box slot with a randomly graded box. Sort must run
 * before anything that reads _list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
public class UIResult : MonoBehaviour
{
    public Image _Light0;
    public Image _Light1;
    public Text _TouchFlag;

    /// <summary>
    /// Keyed by position 0 to n-1, so it is used like a list; after sorting, key 0 holds the
    /// highest score.
    /// </summary>
    protected Dictionary<int, PlayerAttr> _list = new Dictionary<int, PlayerAttr>();

    protected void ShowSupplyRewardDialog()
    {
        if(GameManange.GetInstance().CurGameMode.Mode == (int)GameModel.GameMode_5Vs5|| GameManange.GetInstance().CurGameMode.Mode == (int)GameModel.GameMode_3Vs3|| GameManange.GetInstance().CurGameMode.Mode == (int)GameModel.GameMode_RankMatch)
        {
            int index = 0;
            // Range with int arguments excludes the upper bound, so num is 1 to 100; values 51 to
            // 100 match no branch and keep index 0, making grade 0 the result in 75 of 100 draws.
            int num = UnityEngine.Random.Range(1, 101);

            if (num >= 0 && num <= 25)//25 %
            {
                index = 0;
            }
            else if (num >= 26 && num <= 40)//15 %
            {
                index = 1;
            }
            else if (num >= 41 && num <= 50)//10 %
            {
                index = 2;
            }

            SupplyBoxDataSD sd = SaveData.GetInstance().GetEmptySupplyBoxData();
            SupplyBoxDataCD cd = ConfigData.GetInstance().GetSupplyBoxDataWithGrade(index);
            // Nothing is stored or shown when there is no empty box slot or no config for the
            // grade.
            if (sd != null && cd != null)
            {
                sd.Stutas = 1;
                sd.BoxGrade = index;
                sd.MaxTimeStep = cd.BaseTime;
                // TimeCount is an absolute time in whole seconds counted from DateTime's zero
                // point in local time, set BaseTime seconds ahead; MaxTimeStep keeps the full
                // duration.
                sd.TimeCount = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond + cd.BaseTime;
                SaveData.GetInstance().SaveSupplyBoxData();
                UILayer.ShowSupplyRewardDialog(index);
            }
        }
    }

    public IEnumerator ShowSupply()
    {
        yield return new WaitForSeconds(3.0f);
        ShowSupplyRewardDialog();
    }

    protected void Sort()
    {
        Transform root = GameWorld.Instance.PlayerLayer.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform player = root.GetChild(i);
            if (player != null)
            {
                PlayerAttr attr = player.gameObject.GetComponent<PlayerAttr>();
                // Dictionary.Add throws on an existing key, so Sort may run only once per
                // instance; the key is the child index, not the player ID.
                _list.Add(i, attr);
            }
        }
        BubbleSort();
    }

    /// <summary>
    /// Sorts descending by TotalScore. The &lt;= test also swaps equal scores, so two tied players
    /// end up in reverse child order: [A 5, B 5] becomes [B 5, A 5].
    /// </summary>
    private void BubbleSort()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            for (int j = 0; j < _list.Count - 1 - i; j++)
            {
                if (_list[j].TotalScore <= _list[j + 1].TotalScore)
                {
                    PlayerAttr temp = _list[j + 1];
                    _list[j + 1] = _list[j];
                    _list[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// Returns the local player's entry, or null when no entry has Constants.Player_Self_ID.
    /// </summary>
    public PlayerAttr GetPlayerAttr()
    {
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].PlayerID == Constants.Player_Self_ID)
            {
                return _list[i];
            }
        }
        return null;
    }

    protected void SaveGameData()
    {
        // Without the local player nothing is recorded, including streaks and achievements.
        PlayerAttr attr = GetPlayerAttr();
        if (attr == null)
        {
            return;
        }

        if (attr.HightContinuityKill >= 5)
        {
            //5个“稳如老狗”
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_One_HightKill5Count, 1);
        }
        if (attr.TotalKill >= 10)
        {
            //10个“击杀达人”
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_One_Kill10Count, 1);
        }
        if (attr.PropCount >= 10)
        {
            //10个“寻宝”
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_One_GameGetProp10Count, 1);
        }
        // These checks are independent, so a player at level 5 adds one to both the level 3 and
        // the level 5 task.
        if (attr.NowLevel >= 3)
        {
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_GameUpLevel3, 1);
        }
        if (attr.NowLevel >= 5)
        {
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_GameUpLevel5, 1);
        }
        int mode = GameManange.GetInstance().CurGameMode.Mode;
        // Any mode other than the three PVE ones, including unlisted ones, adds the player's prop
        // count to both prop totals and counts a best streak of 7 or more.
        if (mode != (int)GameModel.GameModel_PVE_Simple && mode != (int)GameModel.GameModel_PVE_Normal && mode != (int)GameModel.GameModel_PVE_Hard)
        {
            //活动任务——所有人夺宝数之和达到50个
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_All_GamePropCount, attr.PropCount);
            //任务——夺宝达人（累计夺宝10，000个）
            SaveData.GetInstance().AddTaskValueAndSave(13001, attr.PropCount);
            if (attr.HightContinuityKill >= 7)
            {
                //任务——狮王（击杀7连开）
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_All_GameGodCount, 1);
            }
        }

        // Each listed mode applies its own win rule to AllContinuityWin; the default branch leaves
        // the stored flag unchanged, so the streak code below acts on the previous value.
        switch ((GameModel)mode)
        {
            case GameModel.GameModel_PVE_Simple://单机-简单
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinSingle();
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_PVECount, 1);
                break;
            case GameModel.GameModel_PVE_Normal://单机-中等
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinSingle();
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_PVECount, 1);
                break;
            case GameModel.GameModel_PVE_Hard://单机-困难
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinSingle();
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_PVECount, 1);
                break;
            case GameModel.GameMode_Dld: // 模式-夺宝岛
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinSingle();
                SaveDLDData();
                break;
            case GameModel.GameMode_5Vs5: // 模式-排位5V5
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinWithTeam();
                Save5v5Data();
                break;
            case GameModel.GameMode_3Vs3:  // 模式-排位3v3
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinWithTeam();
                Save3v3Data();
                break;
            case GameModel.GameMode_RankMatch://天梯60人
                SaveData.GetInstance().GetGameOtherData().AllContinuityWin = IsWinRank();
                SaveRankData();
                break;
            default:
                break;
        }

        SaveData.GetInstance().SaveGameOtherData();

        // TaskID_Day_ContinuityWinCount holds the current streak and TaskID_Day_ContinuityHightWinCount the best; the best rises to match the current,
        // and the 3 and 5 milestones count once per game while the best is at or above them.
        if (SaveData.GetInstance().GetGameOtherData().AllContinuityWin)
        {
            // Example: best 4 and current 4, then a win makes current 5, which is at least the
            // best, so the best becomes 5 and both the 3 and 5 milestone tasks gain one.
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_ContinuityWinCount, 1);
            if (SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_ContinuityWinCount).Times >= SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_ContinuityHightWinCount).Times)
            {
                SaveData.GetInstance().ResetTaskValueAndSave((int)TaskID.TaskID_Day_ContinuityHightWinCount, SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_ContinuityWinCount).Times);
            }
            if (SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_ContinuityHightWinCount).Times >= 3)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_ContinuityWin3Count, 1);
            }
            if (SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_ContinuityHightWinCount).Times >= 5)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_ContinuityWin5Count, 1);
            }
        }
        else
        {
            // A loss clears only the current streak; the best streak keeps its value.
            SaveData.GetInstance().ResetTaskValueAndSave((int)TaskID.TaskID_Day_ContinuityWinCount, 0);
        }

        // Runs last so achievement tiers see every counter updated above.
        AchSeach();
    }

    private void SaveDLDData()
    {
        int o = GetOrder();
        // Orders are 0-based, so 0 to 4 are the top five places.
        if (o <= 4)
        {
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_DLDHight5Count, 1);
        }
        if (o == 0)
        {
            //任务——勇者（夺宝岛获得第一）
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_All_DLDFristCount, 1);
        }
    }

    private void Save5v5Data()
    {
        if (IsWinWithTeam())
        {
            // 模式-排位5V5胜
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_5V5WinCount, 1);
            //任务——练技术（在排位5v5中击败敌机20次）
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_All_TeamGameWinCount,1);
        }
        // 模式-排位5V5
        SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_TeamCount, 1);
    }

    private void Save3v3Data()
    {
        if (IsWinWithTeam())
        {
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_3V3WinCount, 1);
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_All_TeamGameWinCount,1);
        }
        // 模式-排位3V3
        SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_TeamCount, 1);
    }

    private void SaveRankData()
    {
        if (IsWinRank())
        {
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_RankWinTotalCount, 1);
            // 天梯第一
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_All_RankGameWinCount,1);
        }
        SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_RankTotalCount, 1);
    }

    /// <summary>
    /// The local player's score is counted on the friendly side even when its IsFriend is false,
    /// and a tie in total score counts as a win.
    /// </summary>
    protected bool IsWinWithTeam()
    {
        int playscore = 0;
        int enemyscore = 0;
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].IsFriend||_list[i].PlayerID==Constants.Player_Self_ID)
            {
                playscore += _list[i].TotalScore;
            }
            else
            {
                enemyscore += _list[i].TotalScore;
            }
        }
        if (playscore >= enemyscore)
        {
            return true;
        }
        return false;
    }

    protected bool IsWinSingle()
    {
        int o = GetOrder();
        // Orders 0 to 2, the top three places, count as a win.
        if (o <= 2)
        {
            return true;
        }
        return false;
    }

    protected bool IsWinRank()
    {
        // The win cut-off comes from the badge config for the current saved star count: with Win
        // 10, orders 0 to 9 win and order 10 loses.
        int order = GetOrder();
        int star = SaveData.GetInstance().GetBadgeData().Count;
        BadgeDataCD cd = ConfigData.GetInstance().GetBadgeDataWithStar(star);
        if (order < cd.Win)
        {
            return true;
        }
        return false;
    }

    protected int GetOrder()
    {
        // Stays 0 when the local player is absent, which reads the same as first place.
        int order = 0;
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].PlayerID == Constants.Player_Self_ID)
            {
                order = i;
            }
        }
        return order;
    }

    private void AchSeach()
    {
        // Each achievement config names a task counter by DesID and per-tier thresholds in
        // MaxTimes with matching Exp rewards; the saved StrTime array is indexed by the same tier.
        List<AchDataCD> list = ConfigData.GetInstance().GetAchData();

        for(int i=0;i<list.Count;i++)
        {
            AchDataSD sd = SaveData.GetInstance().GetAchDataWithID(list[i].ID);
            int times= SaveData.GetInstance().GetTaskValueWithID(list[i].DesID).Times;
            for(int j=0;j< list[i].MaxTimes.Length;j++)
            {
                // A tier unlocks once: a null StrTime entry means not yet reached, and stamping it
                // with the date blocks later grants. Example: MaxTimes {10, 50} with a count of 12
                // unlocks tier 0 only.
                if (sd.StrTime[j]==null&& times>= list[i].MaxTimes[j])
                {
                    sd.StrTime[j] = System.DateTime.Now.ToString("yyyy.MM.dd");
                    SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_AchExp_ID, list[i].Exp[j]);
                }
            }
        }
        // All changed achievement records are written in one save after the loop.
        SaveData.GetInstance().SaveAchData();
    }

}
