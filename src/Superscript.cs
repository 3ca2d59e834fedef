/*
 * Answers menu badge questions by comparing static config from ConfigData with player progress
 * held in the SaveData singleton, so the results reflect whatever SaveData currently has in
 * memory. Every method is static and returns true at the first entry that qualifies. The page and
 * overall mail checks loop over the configured mail list and defer each entry to
 * GetEmailItemSuperscript. Because the getters create missing entries, calling these checks can
 * grow SaveData lists in memory without saving them. The career check is the exception: it writes
 * the career file when it fixes the day's task.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Decides which menu badges to show. Several checks go through the lookup-or-create getters and so
/// can add default entries to save data.
/// </summary>
public class Superscript
{
    /// <summary>
    /// Mail with no reward shows the badge only while Stutas is 0. Mail with a reward shows it
    /// while Stutas is 2 or lower and the reward is unclaimed.
    /// </summary>
    public static bool GetEmailItemSuperscript(int id)
    {
        EmailItemCD emailitemcd = ConfigData.GetInstance().GetEmailWithID(id);
        EmailItemSD emailitemsd = SaveData.GetInstance().GetEmailItemData(id);
        // GetEmailItemData creates an entry for an unknown id, so whether the config has the mail
        // decides if an unlisted id gives false.
        if (emailitemcd == null || emailitemsd == null) { return false; }

        if (emailitemcd.content.Reward.Count == 0)
        {

            if(emailitemsd.Stutas == (int)EmailStutas.Email_Stutas_Normal)
            {
                return true;
            }
        }
        else
        {
            if (emailitemsd.Stutas <= (int)EmailStutas.Email_Stutas_Reward && !emailitemsd.Reward)
            {
                return true;
            }
        }

        return false;
    }

    public static bool GetEmailPageSuperscript(int page)
    {
        List<EmailItemCD> list = ConfigData.GetInstance().GetEmailData();
        if (list == null)
        {
            return false;
        }

        for (int i = 0; i < list.Count; i++)
        {
            // Only mail whose config flag equals the requested page counts. The loop stops at the
            // first mail on that page that shows a badge.
            if ( (page == list[i].flag) && GetEmailItemSuperscript(list[i].id))
            {
                return true;
            }
        }

        return false;
    }

    public static bool GetEmailSuperscript()
    {
        List<EmailItemCD> list = ConfigData.GetInstance().GetEmailData();
        if (list == null)
        {
            return false;
        }

        for (int i = 0; i < list.Count; i++)
        {
            // Same test as the page check but across every configured mail, whatever its flag.
            if (GetEmailItemSuperscript(list[i].id))
            {
                return true;
            }
        }

        return false;
    }

    public static bool GetEmailItemOpenFlag(int id)
    {
        EmailItemCD emailitemcd = ConfigData.GetInstance().GetEmailWithID(id);
        EmailItemSD emailitemsd = SaveData.GetInstance().GetEmailItemData(id);
        if (emailitemcd == null || emailitemsd == null) { return false; }

        // Relies on the enum order: Looked and every status above it count as opened.
        if (emailitemsd.Stutas >= (int)EmailStutas.Email_Stutas_Looked)
        {
            return true;
        }

        return false;
    }

    public static bool GetLandDaySuperscript()
    {
        Land7DaySD Land7DayData = SaveData.GetInstance().GetLand7Day();
        // ResetLand7Day clears IsReward at each new day, so the badge reappears daily until that
        // day's reward is claimed.
        if (Land7DayData.IsReward)
        {
            return false;
        }
        return true;
    }

    public static bool GetShopSuperscript()
    {
        return SaveData.GetInstance().GetGameOtherData().ShopFlag;
    }

    public static bool GetSupplySuperscript()
    {
        List<SupplyBoxDataSD> sboxdata = SaveData.GetInstance().GetSupplyBoxData();
        for (int id=0;id< sboxdata.Count; id++)
        {
            // Only a Stutas of 2 lights the badge. Slots at 0 are the free ones that
            // GetEmptySupplyBoxData reuses.
            if (sboxdata[id].Stutas == 2)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A TaskID of 0 (set by NewDayReset) is replaced by the current Level and saved, so the day's
    /// career task is fixed at the first check.
    /// </summary>
    public static bool GetCareerSuperscript()
    {
        CareerDataSD careerdata = SaveData.GetInstance().GetCareerData();
        if (careerdata.TaskID == 0)
        {
            careerdata.TaskID = careerdata.Level;
            SaveData.GetInstance().SaveCareerData();
        }
        CareerDataCD data = ConfigData.GetInstance().GetCareerDataWithLevel(careerdata.TaskID);
        if (data == null) { return false; }

        //解锁
        ObjectData obj = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Exp_ID);
        // The experience count is turned into a level by config. For example, if that gives 5 and
        // the career Level is 3, the badge shows before any daily counter is checked.
        int customs = ConfigData.GetInstance().GetNowLevel(obj.Count);
        if (careerdata.Level <= customs)
        {
            return true;
        }

        //当天胜利
        int times = SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_PVECount).Times;
        // Index 0 pairs with TaskID_Day_PVECount and index 1 with TaskID_Day_TeamCount; these slots are cleared by
        // NewDayReset.
        if (times >= data.DayTimes1 && !careerdata.IsRewardSecond[0])
        {
            return true;
        }

        //成功次数达成
        times = SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_TeamCount).Times; 
        // Same pattern as the first daily goal, using the team count, DayTimes2 and flag slot 1.
        if (times >= data.DayTimes2 && !careerdata.IsRewardSecond[1])
        {
            return true;
        }

        return false;
    }

    public static bool GetHangerSuperscript()
    {
        List<PlaneCD> hangerData = ConfigData.GetInstance().GetShopPlaneItemData();
        for (int i = 0; i < hangerData.Count; i++)
        {
            // Both getters create a default entry for a fragment or plane the player never had.
            // The badge shows when enough fragments are held to assemble a plane that is not yet
            // bought.
            PackItemDataSD ItemData = SaveData.GetInstance().GetPackItemWithID(hangerData[i].FragmentID);
            if ((ItemData.ObjectAttr.Count >= hangerData[i].FragmentCount)
                && !SaveData.GetInstance().GetPlaneItemDataWithID(hangerData[i].ID).IsBuy)
            {
                return true;
            }
        }

        return false;
    }

    public static bool GetAchSuperscript()
    {
        ObjectData Objdata = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_AchExp_ID);
        int level = ConfigData.GetInstance().GetAchLevel(Objdata.Count);

        // The next reward level follows list order. With an empty grade list it is 2, and the
        // lookup below then adds a grade entry for level 2.
        int nextRewardLevel = SaveData.GetInstance().GetAchNextRewardLevel();
        AchGradeDataSD RewardAchLevelData = SaveData.GetInstance().GetAchRewardDataWithLevel(nextRewardLevel);

        // The badge shows when the achievement level is past the next unclaimed reward level,
        // excluding level 1, or when the final grade is reached with full experience and is
        // unclaimed.
        if (((level > nextRewardLevel && !RewardAchLevelData.IsReward) && level != 1)
            || (!RewardAchLevelData.IsReward && ConfigData.GetInstance().GetAchGradeData().Count == nextRewardLevel
            && ConfigData.GetInstance().GetAchExpFill(Objdata.Count) >= 1f))
        {
            return true;
        }

        return false;
    }

    public static bool GetTaskSuperscript()
    {
        ObjectData taskActive = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_DayAct_ID);
        for (int i = 0; i < 5; i++)
        {
            DailyTaskBoxSD DailyTaskBoxData = SaveData.GetInstance().GetDailyTaskBoxWithIndex(i + 1);
            // Daily boxes 1..5 unlock at 30, 60, 90, 120 and 150 activity (Objects_DayAct_ID).
            int StarNeed = (i + 1) * 30;
            // Example: with 95 activity and box 3 unclaimed, 95 ≥ 90 gives true, even if boxes 1
            // and 2 are already claimed.
            if (taskActive.Count >= StarNeed && !DailyTaskBoxData.IsReward)
            {
                return true;
            }
        }

        // Weekly boxes 6 and 7 unlock at 500 and 1000 of TaskID_Week_WeekAct.
        int[] TaskTimes = new int[] { 500, 1000 };
        int times = SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Week_WeekAct).Times;
        for (int i = 0; i < 2; i++)
        {
            // The weekly boxes sit at an offset from Week_Base_Index, so they never collide with
            // the daily indices 1..5.
            DailyTaskBoxSD DailyTaskBoxData = SaveData.GetInstance().GetDailyTaskBoxWithIndex(i + UIDailyTasks.Week_Base_Index);
            if (times >= TaskTimes[i] && !DailyTaskBoxData.IsReward)
            {
                return true;
            }
        }

        List<DailyTaskDataCD> list = ConfigData.GetInstance().GetDailyTaskList();
        for (int i = 0; i < list.Count; i++)
        {
            DailyTaskItemSD dailydata = SaveData.GetInstance().GetDailyTaskItemWithID(list[i].ID);
            TaskDataSD taskdata = SaveData.GetInstance().GetTaskValueWithID(list[i].DesID);
            // A daily task is claimable once the counter it points to through DesID reaches
            // MaxValue and its IsRward flag is still false. NewDayReset clears both the counters
            // and the flags.
            if (taskdata.Times >= list[i].MaxValue && !dailydata.IsRward)
            {
                return true;
            }
        }

        // Reached only when no box, weekly box or daily task is waiting to be claimed.
        return false;
    }
}
