/*
 * Drives the achievement screen. Achievement exp comes from save data, and the config turns it
 * into a grade, a bar fill and the exp band of that grade. Save data also tracks the next reward
 * level and whether that reward has been claimed. Start fills the header and creates one row per
 * configured achievement. The two toggles then show or hide those rows, and claiming a reward
 * saves the claim, shows the reward dialog, refreshes the header and posts a notification.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIAch : MonoBehaviour
{
    public Text _GradeText;

    public Image _AchExpImg;

    public Text _AchExpText;

    public Text _RewardLevelText;

    public Image _RewardIcon;

    public GameObject _RewardBtn;

    public Transform _AchContent;

    public GameObject _AchItemPrefab;

    void Start()
    {
        UpdateAchInfo();
        UpdateAchItem();
    }

    /// <summary>
    /// Refreshes the grade, the exp bar and text, and the next reward's level, icon and button.
    /// </summary>
    void UpdateAchInfo()
    {
        // If there is no exp record, the screen treats exp as 0 instead of failing.
        var _Data = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_AchExp_ID);
        int _Exp = 0;
        if (_Data != null)
            _Exp = _Data.Count;

        UpdateAchGrade(_Exp);
        UpdateAchExpImgFill(_Exp);
        UpdateAchExpText(_Exp);
        UpdateRewardLevelText();
        UpdateRewardIcon();
        UpdateRewardBtn(_Exp);
    }

    void UpdateAchGrade(int exp)
    {
        _GradeText.text = ConfigData.GetInstance().GetAchLevel(exp).ToString();
    }

    void UpdateAchExpImgFill(int exp)
    {
        _AchExpImg.fillAmount = ConfigData.GetInstance().GetAchExpFill(exp);
    }

    void UpdateAchExpText(int exp)
    {
        var _Level = ConfigData.GetInstance().GetAchLevel(exp);
        var _Grade = ConfigData.GetInstance().GetAchGradeDataWithLevel(_Level);
        // The text counts exp inside the current grade's band, with both ends inclusive: with
        // MinExp 100, MaxExp 199 and exp 150 it shows "51/100".
        _AchExpText.text = (exp - _Grade.MinExp + 1).ToString() + "/" + (_Grade.MaxExp - _Grade.MinExp + 1).ToString();
    }

    void UpdateRewardLevelText()
    {
        var _NextLevel = SaveData.GetInstance().GetAchNextRewardLevel();
        _RewardLevelText.text = _NextLevel.ToString();
    }

    void UpdateRewardIcon()
    {
        var _NextLevel = SaveData.GetInstance().GetAchNextRewardLevel();
        var _Grade = ConfigData.GetInstance().GetAchGradeDataWithLevel(_NextLevel);
        // A missing grade or an empty reward list leaves the previous icon in place; only the
        // first reward's item supplies the icon.
        if (_Grade != null && _Grade.Reward.Count > 0)
        {
            var _Name = ConfigData.GetInstance().GetObjectItemDataWithID(_Grade.Reward[0].ObjectID).Icon;
            Sprite _Sprtie = new Sprite();
            _Sprtie = Resources.Load("Icon/Big/" + _Name, _Sprtie.GetType()) as Sprite;
            _RewardIcon.sprite = _Sprtie;
            
            // The image is resized to the loaded sprite's pixel size, so icons of different sizes
            // keep their proportions.
            _RewardIcon.SetNativeSize();
        }
    }

    void UpdateRewardBtn(int exp)
    {
        var curlevel = ConfigData.GetInstance().GetAchLevel(exp);
        var nextlevel = SaveData.GetInstance().GetAchNextRewardLevel();
        var _GiftData = SaveData.GetInstance().GetAchRewardDataWithLevel(nextlevel);
        
        // The button is enabled in two cases. The first is a reached level above the next reward
        // level whose reward is unclaimed, except at level 1; current 5 with next 3 unclaimed
        // enables it. The second is an unclaimed reward on the last grade once the exp bar is
        // full. GetAchRewardDataWithLevel must return a record, since its IsReward is read
        // directly.
        if ((curlevel > nextlevel && _GiftData.IsReward == false && curlevel != 1) ||
            (_GiftData.IsReward == false && ConfigData.GetInstance().GetAchGradeData().Count == nextlevel && ConfigData.GetInstance().GetAchExpFill(exp) >= 1))
        {
            // The button, its ImageGray and a Gradient in its children are switched together, so
            // all three components must exist.
            _RewardBtn.GetComponent<Button>().interactable = true;
            _RewardBtn.GetComponent<ImageGray>().IsGray = false;
            _RewardBtn.GetComponentInChildren<Gradient>().IsGray = false;
        }
        else
        {
            _RewardBtn.GetComponent<Button>().interactable = false;
            _RewardBtn.GetComponent<ImageGray>().IsGray = true;
            _RewardBtn.GetComponentInChildren<Gradient>().IsGray = true;
        }
    }

    void UpdateAchItem()
    {
        var _List = ConfigData.GetInstance().GetAchData();

        for (int i = 0; i < _List.Count; i++)
        {
            // Each row receives only its ID here; UIAchItem reads it in its own Start to fill
            // itself, so the ID must be set right after Instantiate.
            var _Item = GameObject.Instantiate(_AchItemPrefab, _AchContent);
            _Item.GetComponent<UIAchItem>().AchTaskID = _List[i].ID;
        }
    }

    /// <summary>
    /// Child i is assumed to be the row made for config entry i, because rows were created in
    /// config order. True shows every row; false hides each row whose save index is -1 and
    /// refreshes the rest.
    /// </summary>
    void UpdateAchItemStutas(bool stutas)
    {
        var _List = ConfigData.GetInstance().GetAchData();
        var _Parent = _AchContent;
        for (int i = 0; i < _Parent.childCount; i++)
        {
            var _Item = _Parent.GetChild(i);
            var _Index = SaveData.GetInstance().GetAchIndexWithID(_List[i].ID, stutas);
            var _Time = SaveData.GetInstance().GetAchTimeWithID(_List[i].ID, stutas);
            if (stutas)
            {
                _Item.gameObject.SetActive(true);
                _Item.GetComponent<UIAchItem>().UpdateIcon(_List[i].Icon[_Index]);
                _Item.GetComponent<UIAchItem>().UpdateStutas(_Time);
            }
            else if (_Index == -1)
            {
                _Item.gameObject.SetActive(false);
            }
            else
            {
                _Item.gameObject.SetActive(true);
                _Item.GetComponent<UIAchItem>().UpdateIcon(_List[i].Icon[_Index]);
                _Item.GetComponent<UIAchItem>().UpdateStutas(_Time);
            }
        }
    }

    /////////////////////////////// Click ////////////////////////
    public void ClickRewardBtn()
    {
        var _NextLevel = SaveData.GetInstance().GetAchNextRewardLevel();
        var _Grade = ConfigData.GetInstance().GetAchGradeDataWithLevel(_NextLevel);
        var _GiftData = SaveData.GetInstance().GetAchRewardDataWithLevel(_NextLevel);
        // The claim is recorded on the reward record for the level being claimed.
        _GiftData.Level = _NextLevel;
        _GiftData.IsReward = true;
        // The following level is looked up only when another grade exists above this one; its
        // return value is not used.
        if (_NextLevel < ConfigData.GetInstance().GetAchGradeData().Count)
        {
            SaveData.GetInstance().GetAchRewardDataWithLevel(_NextLevel + 1);
        }
        // The claim flag set above is written to the save before the dialog opens.
        SaveData.GetInstance().SaveAchGradeData();
        UILayer.ShowRewardDialog(_Grade.Reward);
        // Re-reads exp and reward state to refresh the grade, the bar and the button; the rows stay.
        UpdateAchInfo();

        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_AchSuperscript);
    }

    /// <summary>
    /// Acts only when the toggle turns on; the off event does nothing.
    /// </summary>
    public void ClickAllAch(Toggle t)
    {
        if (t.isOn)
        {
            UpdateAchItemStutas(true);
        }
    }

    public void ClickNoGetAch(Toggle t)
    {
        if (t.isOn)
        {
            UpdateAchItemStutas(false);
        }
    }

    public void ClickLookAtReward()
    {
        UILayer.ShowAchRewardDialog();
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        // Destroys the GameObject this component is attached to, which closes the screen.
        Destroy(this.gameObject);
    }
}
