/*
 * Drives the career screen. Player exp gives the current level, which sets the state of every
 * level marker. The first task is a level reward chain that follows CareerData.Level, capped at
 * 30. The second task is a pair of daily tasks taken from the config row in CareerData.TaskID.
 * Each claim callback sets the save flag, shows the rewards, saves, rebuilds its task and posts
 * the career superscript event.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UICareer : MonoBehaviour
{
    public Transform _LockContent;

    public UICareerTaskItem _FirstTask;

    int _NowLevel;

    public Sprite[] _LevelStutasSprite = new Sprite[2];

    public UICareerTaskItem[] _Second = new UICareerTaskItem[2];

    void Start()
    {
        // The exp record is used without a null check, so it must exist.
        ObjectData _Data = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Exp_ID);

        _NowLevel = ConfigData.GetInstance().GetNowLevel(_Data.Count);
        UpdateLock();
        UpdateFirstTask();
        UpdateSecondTask();
    }

    void UpdateLock()
    {
        // Child i stands for level i + 1. The current level gets the second sprite, the particle,
        // the highlighted number and the flag. Higher levels get the first sprite. Lower levels
        // get the second sprite without particle or flag.
        for (int i = 0; i < _LockContent.childCount; i++)
        {
            var _Level = i + 1;
            var _LockItem = _LockContent.GetChild(i).GetComponent<UICareerLock>();
            if (_Level == _NowLevel)
            {
                _LockItem.UpdateLock(_LevelStutasSprite[1], false);
                _LockItem.UpdateParticle(true);
                _LockItem.UpdateLevel(_Level, true);
                _LockItem.UpdateFlag(true);
            }
            else if (_Level > _NowLevel)
            {
                _LockItem.UpdateLock(_LevelStutasSprite[0], false);
                _LockItem.UpdateParticle(false);
                _LockItem.UpdateLevel(_Level, false);
                _LockItem.UpdateFlag(false);
            }
            else
            {
                _LockItem.UpdateLock(_LevelStutasSprite[1], true);
                _LockItem.UpdateParticle(false);
                _LockItem.UpdateLevel(_Level, true);
                _LockItem.UpdateFlag(false);
            }
        }
    }

    //////////////////////////////////   Update  FirstTask ////////////////////////////
    void UpdateFirstTask()
    {
        var _CareerData = SaveData.GetInstance().GetCareerData();
        int _Level = _CareerData.Level;
        // Levels above 30 show config row 30; for example, Level 31 shows row 30 with button state
        // 2.
        if (_CareerData.Level > 30)
        {
            _Level = 30;
        }
        var _Data = ConfigData.GetInstance().GetCareerDataWithLevel(_Level);

        if (_Data == null)
            return;

        string _Title = string.Format(_Data.Title, _Level);
        _FirstTask.Goto = _Data.Goto;
        _FirstTask.UpdateTitle(_Title);
        _FirstTask.UpdateReward(_Data.Reward);

        // The checks run in order, so a claimable level (Level at or below _NowLevel) gets state 1
        // even when it is above 30.
        if (_CareerData.Level <= _NowLevel)
        {
            _FirstTask.UpdateBtnStutas(1);
        }
        else if (_CareerData.Level > 30)
        {
            _FirstTask.UpdateBtnStutas(2);
        }
        else
        {
            _FirstTask.UpdateBtnStutas(0);
        }

        // The callbacks are reassigned on every refresh; assigning replaces the previous handler.
        _FirstTask.GetCallBackFunc = FirstTaskGetCallFunc;
        _FirstTask.GotoCallBackFunc = TaskGotoCallFunc;
    }

    void UpdateSecondTask()
    {
        var _CareerData = SaveData.GetInstance().GetCareerData();

        // A TaskID of 0 means none has been chosen yet. It is set once to the current level and
        // saved, so the daily pair stays on that row later.
        if (_CareerData.TaskID == 0)
        {
            _CareerData.TaskID = _NowLevel;
            SaveData.GetInstance().SaveCareerData();
        }

        var _Data = ConfigData.GetInstance().GetCareerDataWithLevel(_CareerData.TaskID);

        if (_Data == null)
            return;

        int progress = SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_PVECount).Times;
        // The title gets the target, then the progress capped at the target, then the target
        // again. For example, 2 of 5 fills in 5, 2, 5, and 7 of 5 fills in 5, 5, 5.
        string _Title = string.Format(_Data.Title1, _Data.DayTimes1, Mathf.Min(progress, _Data.DayTimes1), _Data.DayTimes1);

        _Second[0].Goto = _Data.Goto1;
        _Second[0].UpdateTitle(_Title);
        _Second[0].UpdateReward(_Data.Reward1);
        // Button states are 0 for not finished, 1 for finished but not claimed, and 2 for claimed.
        if (progress < _Data.DayTimes1)
            _Second[0].UpdateBtnStutas(0);
        else if (progress >= _Data.DayTimes1)
        {
            progress = _Data.DayTimes1;
            if (!_CareerData.IsRewardSecond[0])
                _Second[0].UpdateBtnStutas(1);
            else
                _Second[0].UpdateBtnStutas(2);
        }
        _Second[0].GetCallBackFunc = SecondTaskGetCallFuncA;
        _Second[0].GotoCallBackFunc = TaskGotoCallFunc;

        // The second daily task follows the same pattern, using the team count and the DayTimes2
        // target.
        progress = SaveData.GetInstance().GetTaskValueWithID((int)TaskID.TaskID_Day_TeamCount).Times;
        _Title = string.Format(_Data.Title2, _Data.DayTimes2, Mathf.Min(progress, _Data.DayTimes2), _Data.DayTimes2);
        _Second[1].Goto = _Data.Goto2;
        _Second[1].UpdateTitle(_Title);
        _Second[1].UpdateReward(_Data.Reward2);
        if (progress < _Data.DayTimes2)
            _Second[1].UpdateBtnStutas(0);
        else if (progress >= _Data.DayTimes2)
        {
            progress = _Data.DayTimes2;
            if (!_CareerData.IsRewardSecond[1])
                _Second[1].UpdateBtnStutas(1);
            else
                _Second[1].UpdateBtnStutas(2);
        }
        _Second[1].GetCallBackFunc = SecondTaskGetCallFuncB;
        _Second[1].GotoCallBackFunc = TaskGotoCallFunc;
    }

    /////////////////////////////// GetCallBack ////////////////////////
    void FirstTaskGetCallFunc()
    {
        var _CareerData = SaveData.GetInstance().GetCareerData();
        // The row is read before the increment, so the reward belongs to the level just claimed
        // and the rebuilt first task shows the next level.
        var _Data = ConfigData.GetInstance().GetCareerDataWithLevel(_CareerData.Level);
        _CareerData.Level++;
        UILayer.ShowRewardDialog(_Data.Reward);
        SaveData.GetInstance().SaveCareerData();

        UpdateFirstTask();

        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_CareerSuperscript);
    }

    void SecondTaskGetCallFuncA()
    {
        var _CareerData = SaveData.GetInstance().GetCareerData();
        // The row the screen shows, as UpdateSecondTask reads it.
        var _Data = ConfigData.GetInstance().GetCareerDataWithLevel(_CareerData.TaskID);
        _CareerData.IsRewardSecond[0] = true;
        UILayer.ShowRewardDialog(_Data.Reward1);
        SaveData.GetInstance().SaveCareerData();

        UpdateSecondTask();
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_CareerSuperscript);
    }

    void SecondTaskGetCallFuncB()
    {
        var _CareerData = SaveData.GetInstance().GetCareerData();
        // The row the screen shows, as UpdateSecondTask reads it.
        var _Data = ConfigData.GetInstance().GetCareerDataWithLevel(_CareerData.TaskID);
        _CareerData.IsRewardSecond[1] = true;
        UILayer.ShowRewardDialog(_Data.Reward2);
        SaveData.GetInstance().SaveCareerData();

        UpdateSecondTask();
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_CareerSuperscript);
    }

    void TaskGotoCallFunc(string name)
    {
        AudioController.GetInstance().PlaySound("UITabPage");
        // A goto ID of 0 only plays the sound and opens no dialog.
        int _GotoID = ConfigData.GetInstance().GetGotoIDWithName(name);
        if (_GotoID != 0)
            UILayer.GotoDialog(_GotoID);
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Destroy(this.gameObject);
    }
}
