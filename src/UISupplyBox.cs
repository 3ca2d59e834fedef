/*
 * One supply-box slot, whose state comes from the saved box record for its BoxID. Status 0 is an
 * empty slot with a goto button, status 1 is counting down with a quick-open price, and status 2
 * is ready to open. Start rebuilds the icon, timer bar and buttons for the current status, and is
 * called again after each change. UpdateTime ticks the countdown and moves the box to status 2
 * when it runs out. Quick open spends gems to end the countdown, and opening grants one random
 * reward and empties the slot.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UISupplyBox : MonoBehaviour
{
    public Transform _BoxIcon;
    public Transform _BoxTimeContent;
    public Text _BoxTime;
    public Image _BoxTimeImg;
    public Text _PriceText;

    public GameObject _GotoBtn;
    public GameObject _QuikOpenBtn;
    public GameObject _OpenBtn;

    private int _TimeCount;
    private int _BoxID;
    private long _MaxTime;
    private int _Grade;

    public int BoxID
    {
        get { return _BoxID; }
        set { _BoxID = value; }
    }

    // Use this for initialization
    void Start()
    {
       SupplyBoxDataSD data =  SaveData.GetInstance().GetSupplyBoxDataWithID(_BoxID);

        _MaxTime = data.MaxTimeStep;
        LoadBox(data.Stutas, data.BoxGrade);
        UpdateTimeBar(data.Stutas);
        UpdateBtn(data.Stutas);

        if (data.Stutas == 1)
        {
            // TimeCount is compared as a time in whole seconds of DateTime ticks, so the remaining
            // time is that value minus now. For example, an end 90 seconds away gives 90. An end
            // already passed gives a negative value, which UpdateTime treats as finished.
            _TimeCount = (int)(data.TimeCount - System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
            StartCoroutine(UpdateTime());

            SupplyBoxDataCD config = ConfigData.GetInstance().GetSupplyBoxDataWithGrade(data.BoxGrade);
            UpdatePrice(config.Price);
        }
        // The grade is cached for the quick-open and open buttons, which read it instead of the
        // save.
        _Grade = data.BoxGrade;
    }

    private void LoadBox(int stutas,int grade)
    {
        // Old icons are removed before the new one is added. Destroy is deferred to the end of the
        // frame, so stepping through children by index stays valid.
        for (int i = 0; i < _BoxIcon.childCount; i++)
        {
            Object.Destroy(_BoxIcon.GetChild(i).gameObject);
        }
        if (stutas == 0)
        {
            GameObject box = (GameObject)Resources.Load("Supply/NullBox");
            Object.Instantiate(box, _BoxIcon);
        }
        else if (stutas >= 1)
        {
            // Any status of 1 or more shows the prefab named in the grade's config. A grade with
            // no config leaves the slot without an icon.
            SupplyBoxDataCD data = ConfigData.GetInstance().GetSupplyBoxDataWithGrade(grade);
            if (data != null)
            {
                string prefabname = data.PrefabName;
                GameObject box = (GameObject)Resources.Load("Supply/"+ prefabname);
                Object.Instantiate(box, _BoxIcon);
            }

        }
    }

    private void UpdatePrice(int price)
    {
      _PriceText.text=  price.ToString();
    }

    IEnumerator UpdateTime()
    {
        if (_TimeCount >= 0)
        {
            // Splits the seconds into h:m:s, so 3725 gives 01:02:05. The bar fills with the
            // elapsed share of _MaxTime, so 3725 left of 7200 gives 3475 / 7200, about 0.48.
            int h = _TimeCount / 3600;
            int m = (_TimeCount % 3600) / 60;
            int s = _TimeCount % 60;

            _BoxTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s); 

            _BoxTimeImg.fillAmount = (float)(_MaxTime - _TimeCount) / _MaxTime;
        }
        else
        {
            _BoxTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}",0,0,0); ;
            _BoxTimeImg.fillAmount = 1f;
        }

        // Counts down once per tick. Below zero the box is set to status 2, the countdown still
        // waiting (after a quick open) is stopped, the box saved, the slot rebuilt through Start,
        // and NMT_Update_SupplySuperscript is posted. Otherwise the coroutine restarts itself after one second.
        if(--_TimeCount < 0)
        {
            SupplyBoxDataSD data = SaveData.GetInstance().GetSupplyBoxDataWithID(_BoxID);
            data.Stutas = 2;

            StopAllCoroutines();
            SaveData.GetInstance().SaveSupplyBoxData();
            Start();
            NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_SupplySuperscript);
        }
        else
        {
            yield return new WaitForSeconds(1f);
            StartCoroutine(UpdateTime());
        }
    }

    /// <summary>
    /// Status 0 hides every timer child, and any other status shows them all.
    /// </summary>
    private void UpdateTimeBar(int stutas)
    {
        if (stutas == 0)
        {
            for (int i = 0; i < _BoxTimeContent.childCount; i++)
            {
                _BoxTimeContent.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < _BoxTimeContent.childCount; i++)
            {
                _BoxTimeContent.GetChild(i).gameObject.SetActive(true);
            }
        }
    }

    private void UpdateBtn(int stutas)
    {
        if (stutas == 0)
        {
            _GotoBtn.SetActive(true);
            _QuikOpenBtn.SetActive(false);
            _OpenBtn.SetActive(false);
        }
        else if (stutas == 1)
        {
            _GotoBtn.SetActive(false);
            _QuikOpenBtn.SetActive(true);
            _OpenBtn.SetActive(false);
        }
        else
        {
            _GotoBtn.SetActive(false);
            _QuikOpenBtn.SetActive(false);
            _OpenBtn.SetActive(true);
        }
    }

    public void ClickGotoBtn()
    {
        AudioController.GetInstance().PlaySound("UITabPage");
        UILayer.ShowPVPDialog();
    }

    public void ClickQuikOpenBtn()
    {
        SupplyBoxDataCD data = ConfigData.GetInstance().GetSupplyBoxDataWithGrade(_Grade);
        if (data == null)
        {
            return;
        }

        int price = data.Price;

        // The balance of gems must cover the price, otherwise the prompt for gems
        // is shown.
        int gems = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Gem_ID).Count;
        if (gems >= price)
        {
            // A count of zero makes the newly started UpdateTime take its finishing branch on its
            // first pass.
            _TimeCount = 0;
            StartCoroutine(UpdateTime());

            // StartCoroutine runs the coroutine up to its first yield at once. By this point the
            // box is already at status 2 and has been rebuilt through Start.
            SaveData.GetInstance().SaveSupplyBoxData();

            SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gem_ID, -price);
            // The gems spent count toward the daily gem task, and the quick open itself counts
            // toward its own daily task.
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems, price);
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_OpenSupplySpeed, 1);

            NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_SupplySuperscript);
        }
        else
        {
            UILayer.ShowPromptDialog((int)ObjectsID.Objects_Gem_ID);
        }
    }

    public void ClickOpenBtn()
    {
        SupplyBoxDataSD boxdata = SaveData.GetInstance().GetSupplyBoxDataWithID(_BoxID);
        SupplyBoxDataCD data = ConfigData.GetInstance().GetSupplyBoxDataWithGrade(_Grade);
        if (data == null || boxdata == null)
        {
            return;
        }

        // The slot returns to empty before the reward is chosen, and Start below rebuilds it as an
        // empty slot.
        boxdata.Stutas = 0;


        int count = data.Reward.Count;
        // The int overload of Random.Range excludes the upper bound. For example, three rewards
        // give an index of 0, 1 or 2.
        count = UnityEngine.Random.Range(0, count);

        List<ObjectData> awadlist = new List<ObjectData>();
        awadlist.Add(data.Reward[count]);

        UILayer.ShowRewardDialog(awadlist);

        SaveData.GetInstance().SaveSupplyBoxData();
        Start();

        // Each open counts one toward the daily open-supply task.
        SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_OpenSupply, 1);
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_SupplySuperscript);
    }
}
