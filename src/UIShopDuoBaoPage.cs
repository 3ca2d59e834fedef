/*
 * Two-page lottery tab, paid in badges on page 0 and gems on page 1, where each page's reward
 * slots are the children of its sub-page and a light marks one slot. A single draw charges the
 * price, picks the winning slot up front with GetRewardNum, and lets Update step the light at a
 * slowing pace until it lands on that slot and shows the reward. The ten-price draw skips the
 * animation and shows five rewards at once. Every draw raises the page's luck counter, which
 * raises the weight of slots flagged as best.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopDuoBaoPage : TablePage
{
    public GameObject _Touch;
    public GameObject[] _UpPage = new GameObject[2];
    public Transform[] _SubPage = new Transform[2];
    public GameObject[] _Light = new GameObject[2];
    public Text[] _Luck = new Text[2];

    /// <summary>
    /// Current page index, 0 or 1, used to pick the entry in every per-page array.
    /// </summary>
    int _Page;

    /// <summary>
    /// Per page, the slot the light is on and the slot the running draw will stop on.
    /// </summary>
    int[] _NowPos = new int[2];
    int[] _RewardNum = new int[2];

    bool _IsStart;

    /// <summary>
    /// Seconds between light steps. It is reset to 0.025 at each draw and grows by 0.005 per step
    /// in Update.
    /// </summary>
    float _SpeedAdd = 0.025f;
    float _Time;

    /// <summary>
    /// Per-page prices for a single draw and for the five-item draw.
    /// </summary>
    int[] _PriceOnly = new int[] { 60, 60 };
    int[] _PriceTen = new int[] { 270, 270};
    private void Start()
    {
        Init();
    }

    void Init()
    {
        _Touch.SetActive(false);

        _Light[0].transform.localPosition=GetItemPos(0,_NowPos[0]);
        _Light[1].transform.localPosition=GetItemPos(1,_NowPos[1]);

        // Only the current page's icons and luck text are filled at start.
        InitItem(_Page);

        UpdateLuckValue(_Page);
    }

    void InitItem(int page)
    {
        List<ShopDBDataCD> _Data=ConfigData.GetInstance().GetShopDBData(page);

        // Expects the page's config list to have at least as many entries as the sub-page has
        // children. Reward holds the object ID at index 0 and the count at index 1.
        for (int i = 0; i < _SubPage[page].childCount; i++)
        {
            Transform item = _SubPage[page].GetChild(i);

            ObjectDataCD data=ConfigData.GetInstance().GetObjectItemDataWithID(_Data[i].Reward[0]);

            if(data!=null)
            {
                Sprite icon=new Sprite();
                icon=Resources.Load("Icon/Big/"+data.Icon,icon.GetType())as Sprite;
                item.Find("Icon/").GetComponent<Image>().sprite=icon;
            }

            // The count text is set even when the object ID has no config entry, which leaves the
            // icon as it was.
            item.Find("Icon/Count").GetComponent<Text>().text="x"+_Data[i].Reward[1];
        }
    }

    public void ChangeDuobaoMode(Transform tr)
    {
        bool flag=tr.GetComponent<Toggle>().isOn;

        // Uses whatever page ChangeDuoBaoMode1 last set; that page is shown or hidden by the
        // toggle state and refreshed only when shown.
        _UpPage[_Page].SetActive(flag);

        if (flag)
        {
            InitItem(_Page);
            UpdateLuckValue(_Page);
        }
    }

    public void ChangeDuoBaoMode1(int index)
    {
        _Page=index;
    }

    void UpdateLuckValue(int page)
    {
        int propID=0;
        if(page==0) propID=(int)ObjectsID.Objects_ScoreLuck_ID;
        else propID=(int)ObjectsID.Objects_GemsLuck_ID;

        ObjectData luck=SaveData.GetInstance().GetSpecialPropDataWithID(propID);

        // The cap writes to the returned object's Count before display, so a count of 130 shows as
        // 100.
        if(luck.Count>=100) luck.Count=100;

        _Luck[page].text=luck.Count.ToString();
    }

    public void ClickedOnlyBtn()
    {
        // Badges on page 0, gems otherwise; the same ID goes to the prompt dialog when the balance
        // is short.
        int propID=(int)ObjectsID.Objects_Badge_ID;
        if(_Page!=0) propID=(int)ObjectsID.Objects_Gem_ID;

        int num=SaveData.GetInstance().GetSpecialPropDataWithID(propID).Count;
        if(num>=_PriceOnly[_Page])
        {
            _IsStart=true;
            _Time=0;
            _SpeedAdd=0.025f;
            // The winner is chosen before the charge and before the luck bonus is added, so this
            // draw uses the old luck.
            _RewardNum[_Page]=GetRewardNum();
            // _Touch stays active for the whole animation and is turned off in Update when the
            // light stops.
            _Touch.SetActive(true);

            if(_Page==0)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_XunzReward,1);
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseXunzs,_PriceOnly[_Page]);
                SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Badge_ID,-_PriceOnly[_Page]);
                propID=(int)ObjectsID.Objects_ScoreLuck_ID;
            }else
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_GemsReward,1);
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems,_PriceOnly[_Page]);
                SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gem_ID,-_PriceOnly[_Page]);
                propID=(int)ObjectsID.Objects_GemsLuck_ID;
            }

            // Each single draw adds 5 luck; the reward itself is shown only when Update finishes
            // the animation.
            SaveData.GetInstance().AddSpecialPropAndSave(propID,5);

        }else
        {
            UILayer.ShowPromptDialog(propID);
        }
    }

    public void ClickedTenBtn()
    {
        int propID=(int)ObjectsID.Objects_Badge_ID;
        if(_Page!=0) propID=(int)ObjectsID.Objects_Gem_ID;

        int num=SaveData.GetInstance().GetSpecialPropDataWithID(propID).Count;
        if(num>=_PriceTen[_Page])
        {
            List<ObjectData>_Items=new List<ObjectData>();

            // Five independent rolls, each using the current luck.
            for(int i=0;i<5;i++)
            {
                int rewardIndex=GetRewardNum();
                ShopDBDataCD dbData=ConfigData.GetInstance().GetShopDBDataWithIndex(_Page,rewardIndex);

                ObjectData item=new ObjectData();
                item.ObjectID=dbData.Reward[0];
                item.Count=dbData.Reward[1];
                _Items.Add(item);
            }

            // The reward dialog opens before the currency is deducted in this same call.
            UILayer.ShowRewardDialog(_Items);

            if(_Page==0)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_XunzReward,5);
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseXunzs,_PriceTen[_Page]);
                SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Badge_ID,-_PriceTen[_Page]);
                propID=(int)ObjectsID.Objects_ScoreLuck_ID;
            }else
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_GemsReward,5);
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems,_PriceTen[_Page]);
                SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gem_ID,-_PriceTen[_Page]);
                propID=(int)ObjectsID.Objects_GemsLuck_ID;
            }

            // A five-item draw adds 25 luck, and the luck text is refreshed right away because
            // there is no animation to wait for.
            SaveData.GetInstance().AddSpecialPropAndSave(propID,25);

            UpdateLuckValue(_Page);
        }else
        {
            UILayer.ShowPromptDialog(propID);
        }
    }

    /// <summary>
    /// Luck is capped at 100, so rate = luck/50 runs from 0 to 2 and a best slot's weight is
    /// multiplied by 1 to 3. Weights accumulate, and a fresh roll in [0,1000) is drawn at each
    /// slot; the first slot whose running total exceeds its roll wins. Example: ratios 100 and 50,
    /// luck 50 (rate 1), slot 1 best. Slot 0 wins if its roll is under 100; otherwise slot 1 wins
    /// if its roll is under 100+100=200. If no slot wins, the last slot is returned.
    /// </summary>
    int GetRewardNum()
    {
        float rate=0;
        int propID=(int)ObjectsID.Objects_ScoreLuck_ID;
        if(_Page!=0) propID=(int)ObjectsID.Objects_GemsLuck_ID;

        ObjectData luck=SaveData.GetInstance().GetSpecialPropDataWithID(propID);            

        if(luck.Count>=100) luck.Count=100;

        rate=luck.Count/50f;

        float num=0;
        List<ShopDBDataCD> _Data=ConfigData.GetInstance().GetShopDBData(_Page);
        for(int i=0;i<_Data.Count;i++)
        {
            if(_Data[i].Best==1)
            {
                num+=_Data[i].Ratio*(1+rate);
            }else
            {
                num+=_Data[i].Ratio;
            }
        
            float ratio=Random.Range(0f,1000f);
            if(ratio<num)
            {
                return i;
            }
        }

        return _Data.Count-1;
    }

    Vector3 GetItemPos(int page,int index)
    {
        Vector3 pos=_SubPage[page].GetChild(index).localPosition;
        // The light sits 3 units left of and 3 units above the slot's position.
        return new Vector3(pos.x-3,pos.y+3,0);
    }

    void Update()
    {
        if(!_IsStart) return;

        _Time+=Time.deltaTime;
        if(_Time>=_SpeedAdd)
        {
            _Time-=_SpeedAdd;
            // The wait grows 0.025, 0.030, 0.035 and so on, reaching about 0.25 after 45 steps;
            // only after that can the light stop.
            _SpeedAdd+=0.005f;

            _NowPos[_Page]++;
            // Wraps over 14 positions, so the sub-page needs at least 14 children for GetItemPos.
            _NowPos[_Page]%=14;
            _Light[_Page].transform.localPosition=GetItemPos(_Page,_NowPos[_Page]);
            AudioController.GetInstance().PlaySound("AddSubBtn");

            // Stopping needs both the slowed interval and the light resting on the chosen slot.
            if(_SpeedAdd>=0.25f && _RewardNum[_Page]==_NowPos[_Page])
            {
                _SpeedAdd=0.025f;
                _Touch.SetActive(false);
                _IsStart=false;

                ShopDBDataCD data=ConfigData.GetInstance().GetShopDBDataWithIndex(_Page,_RewardNum[_Page]);

                List<ObjectData>_Items=new List<ObjectData>();

                ObjectData item=new ObjectData();
                item.ObjectID=data.Reward[0];
                item.Count=data.Reward[1];
                _Items.Add(item);

                // The single-draw reward is shown only here, after the animation, and its luck
                // text is refreshed at the same time.
                UILayer.ShowRewardDialog(_Items);

                UpdateLuckValue(_Page);
            }
        }
    }
}
