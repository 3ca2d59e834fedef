/*
 * A seven-day login reward panel driven by the saved Land7Day record. Init fills each day slot
 * from config and highlights the current day. UpdateRewardStutas ticks the claimed days, and
 * UpdateRewardBtnStutas greys out the claim button once today's reward is taken. Claiming shows
 * the day's reward dialog, advances the saved day and marks it claimed, then saves and refreshes
 * both views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILandDay : MonoBehaviour
{
    [System.Serializable]
    public class DataItem
    {
        public Image _Bar;

        public Image _Icon;
        public Text _Count;
        public Text _Content;

        public Image _IsSel;
    }

    public GameObject _RewardBtn;

    public DataItem[] DayItem = new DataItem[7];
    public Sprite[] _BarSprite = new Sprite[2];

    // Use this for initialization
    void Start()
    {
        Init();
        UpdateRewardStutas();
        UpdateRewardBtnStutas();
    }

    /// <summary>
    /// After a claim, Day has already been advanced, so one is subtracted to point back at today.
    /// For example, Day 3 with IsReward true gives 2, and Day 3 unclaimed gives 3.
    /// </summary>
    private int GetCurDay()
    {
        Land7DaySD save = SaveData.GetInstance().GetLand7Day();
        int day = save.Day;
        if (save.IsReward)
        {
            day = save.Day - 1;
        }
        return day;
    }

    private void Init()
    {
        // Days are 1-based in config and save, while slot indexes are day - 1.
        for (int i = 1; i <= 7; i++)
        {
            Land7DayCD cd = ConfigData.GetInstance().GetLand7DayWithDay(i);

            ObjectDataCD data = ConfigData.GetInstance().GetObjectItemDataWithID(cd.ObjectID);
            Sprite _Icon = new Sprite();
            _Icon = Resources.Load("Icon/Big/" + data.Icon, _Icon.GetType()) as Sprite;

            DayItem[i - 1]._Icon.sprite = _Icon;
            DayItem[i - 1]._Count.text = cd.Count.ToString();
            DayItem[i - 1]._Content.text = data.Name;
            if (i == GetCurDay())
            {
                DayItem[i - 1]._Bar.sprite = _BarSprite[1];
            }
            else
            {
                DayItem[i - 1]._Bar.sprite = _BarSprite[0];
            }
        }
    }

    private void UpdateRewardStutas()
    {
        Land7DaySD save = SaveData.GetInstance().GetLand7Day();
        for (int i = 1; i <= 7; i++)
        {
            // A day is ticked when it comes before the current day, or when it is the current day
            // and claimed. For example, current day 2 after a claim ticks days 1 and 2.
            if (i < GetCurDay() || (i == GetCurDay() && save.IsReward))
            {
                DayItem[i - 1]._IsSel.transform.gameObject.SetActive(true);
            }
            else
            {
                DayItem[i - 1]._IsSel.transform.gameObject.SetActive(false);
            }
        }

    }

    private void UpdateRewardBtnStutas()
    {
        Land7DaySD save = SaveData.GetInstance().GetLand7Day();
        if (save.IsReward)
        {
            _RewardBtn.GetComponent<Button>().interactable=false;
            _RewardBtn.GetComponent<ImageGray>().IsGray = true;
            _RewardBtn.GetComponentInChildren<Gradient>().IsGray = true;
        }
        else
        {
            _RewardBtn.GetComponent<Button>().interactable = true;
            _RewardBtn.GetComponent<ImageGray>().IsGray = false;
            _RewardBtn.GetComponentInChildren<Gradient>().IsGray = false;
        }
    }

    public void ClickRewardBtn()
    {
        Land7DaySD save = SaveData.GetInstance().GetLand7Day();
        // The config row is read by save.Day before Day is advanced, so it is the reward for the
        // day being claimed.
        Land7DayCD cd = ConfigData.GetInstance().GetLand7DayWithDay(save.Day);

        // A second click after claiming grants nothing, but it still saves, refreshes and posts
        // NMT_Update_LandDaySuperscript.
        if (!save.IsReward)
        {
            List<ObjectData> list = new List<ObjectData>();
            ObjectData data = new ObjectData();
            data.ObjectID = cd.ObjectID;
            data.Count = cd.Count;
            list.Add(data);
            UILayer.ShowRewardDialog(list);
            // Advancing Day here is why GetCurDay subtracts one while IsReward is set.
            ++save.Day;
            save.IsReward = true;
        }

        SaveData.GetInstance().SaveLand7DayData();
        UpdateRewardBtnStutas();
        UpdateRewardStutas();

        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_LandDaySuperscript);
    }

    public void ClickCloseBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        Object.Destroy(gameObject);
    }
}
