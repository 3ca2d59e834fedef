/*
 * Drives the rank-match result screen on top of the shared result logic. Start sorts the players,
 * queues the supply reward, converts the local player's score into experience and gold, records
 * task data, then shows the badge the player lands on: the next star's badge after a win, the
 * current one after a loss. ShowAddSubStar later applies the star change and saves it, and
 * ClickGoonBtn, once the touch flag is showing, may call the platform's video or interstitial
 * display before opening the single-rank result view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UIResultRank : UIResult
{
    public Text _BadgeName;
    public List<GameObject> _BadgeGrade;
    public Image _BadgeIcon;
    public List<GameObject> _StarMode;
    public List<GameObject> _StarImg;
    public Text _StarText;

    public Text _UpOrder;
    public Text _Level;
    public Image _OldExp;
    public Image _NewExp;
    public Text _Gold;

    void Start()
    {
        AudioController.GetInstance().StopMusic();
        // Sort must come first; every call below reads the sorted _list.
        Sort();

        StartCoroutine(ShowSupply());

        UpdateLevelExp();
        UpdateGold();

        // Runs before the star change is saved, so IsWinRank inside it uses the same star count as
        // the check below.
        SaveGameData();

        int order = GetOrder();
        int star = SaveData.GetInstance().GetBadgeData().Count;
        BadgeDataCD cd = ConfigData.GetInstance().GetBadgeDataWithStar(star);
        // Shows cd.Win, the number of top places that win at this star count.
        UpdateUpOrder(cd.Win);
        if (order < cd.Win)
        {
            AudioController.GetInstance().PlaySound("shengli0");
            AudioController.GetInstance().PlaySound("shengli1");
            cd = ConfigData.GetInstance().GetBadgeDataWithStar(star + 1);
        }
        else//失败
        {
            AudioController.GetInstance().PlaySound("shibai0");
            AudioController.GetInstance().PlaySound("shibai1");
            cd = ConfigData.GetInstance().GetBadgeDataWithStar(star);
        }
        UpdateGrade(cd.Name, cd.Grade);
        UpdateStar(cd.Grade, star, cd.MinStar, cd.MaxStar,0);
        UpdateBadgeIcon(cd.Icon);
    }

    public void ShowTouchFlage()
    {
        _TouchFlag.gameObject.SetActive(true);
    }

    public void ShowAddSubStar()
    {
        // Each call changes and saves the star count, so it must run once per result.
        int order = GetOrder();
        int star = SaveData.GetInstance().GetBadgeData().Count;
        BadgeDataCD cd = ConfigData.GetInstance().GetBadgeDataWithStar(star);
        
        if (order < cd.Win)
        {
            AudioController.GetInstance().PlaySound("shengli1");
            star += 1;
            cd = ConfigData.GetInstance().GetBadgeDataWithStar(star);
            UpdateStar(cd.Grade, star, cd.MinStar, cd.MaxStar,1);
        }
        else
        {
            // On a loss the badge shown is the one for the old star count, star + 1 after the
            // decrement. The clamp to 0 comes after UpdateStar, so a loss at 0 stars passes -1 for
            // display and saves 0.
            star -= 1;
            cd = ConfigData.GetInstance().GetBadgeDataWithStar(star+1);
            UpdateStar(cd.Grade, star, cd.MinStar, cd.MaxStar, -1);
        }
        if (star <= 0)
        {
            star = 0;
        }
        SaveData.GetInstance().GetBadgeData().Count = star;
        SaveData.GetInstance().SaveBadgeData();
    }

    private void UpdateUpOrder(int order)
    {
        _UpOrder.text = order.ToString();
    }

    private void UpdateBadgeIcon(string name)
    {
        // The load asks for the Sprite type and, through the as cast, yields null when no sprite
        // exists at that path.
        Sprite sprite = new Sprite();
        sprite = Resources.Load("Badge/Big/" + name,
                    sprite.GetType()) as Sprite;
        _BadgeIcon.sprite = sprite;
    }

    private void UpdateGrade(string name,int grade)
    {
        _BadgeName.text = name;
        // Grade is 1-based: grade 2 shows _BadgeGrade[1] and hides the rest, and grade 0 hides
        // all.
        for (int i=0;i< _BadgeGrade.Count;i++)
        {
            if(i+1==grade)
            {
                _BadgeGrade[i].SetActive(true);
            }
            else
            {
                _BadgeGrade[i].SetActive(false);
            }
        }
    }

    private void UpdateStar(int grade,int star,int min,int max,int isadd)
    {
        if (grade > 0)
        {
            _StarMode[1].SetActive(false);
            // The lit count is three minus the stars left to max: max 9 with star 8 lights two
            // stars, and star 9 lights three.
            int num = 3 - (max - star);
            for(int i=0;i< _StarImg.Count;i++)
            {
                if(i<num)
                {
                    _StarImg[i].GetComponent<ImageGray>().IsGray = false;
                    if(isadd==1&&i== (num - 1))
                    {
                        // On a gain, a copy of the newest lit star is spawned as its child at ten
                        // times scale and shrinks onto it over 0.25 s; a loss does the same on the
                        // first grey star, the one just lost.
                        GameObject go = Instantiate(_StarImg[i], _StarImg[i].transform);
                        go.GetComponent<Image>().SetNativeSize();
                        go.transform.localScale = new Vector3(10,10,10);
                        go.transform.DOScale(1,0.25f).PlayForward ();
                        go.transform.DOLocalMove(new Vector3(0, 0, 0), 0.25f);
                    }
                }
                else
                {
                    _StarImg[i].GetComponent<ImageGray>().IsGray = true;
                    if (isadd == -1 && i == num)
                    {
                        GameObject go = Instantiate(_StarImg[i], _StarImg[i].transform);
                        go.GetComponent<Image>().SetNativeSize();
                        go.transform.localScale = new Vector3(10, 10, 10);
                        go.transform.DOScale(1, 0.25f).PlayForward();
                        go.transform.DOLocalMove(new Vector3(0, 0, 0), 0.25f);
                    }
                }
            }
        }
        else
        {
            _StarMode[0].SetActive(false);
            // Without grades the count is shown as text relative to MinStar: star 12 with min 10
            // reads "x3".
            _StarText.text = "x" + (star-min+1).ToString();
        }
    }

    private void UpdateLevelExp()
    {
        int score = GetPlayerAttr().TotalScore;
        // Integer division: a score of 1234 gives 24 exp, and the division by 100 in UpdateGold
        // gives 12 gold.
        int exp = score / 50;

        ObjectData od= SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Exp_ID);

        // Old and new levels are both computed from the saved total before the exp is added at the
        // end.
        int oldlevel = ConfigData.GetInstance().GetNowLevel(od.Count);
        float oldfill= ConfigData.GetInstance().GetExpFill(od.Count);

        int newlevel = ConfigData.GetInstance().GetNowLevel(od.Count+exp);
        float newfill = ConfigData.GetInstance().GetExpFill(od.Count + exp);
        _Level.text = newlevel.ToString();

        // After a level-up the old fill is hidden because it belongs to the previous level; the new
        // fill is shown either way.
        if(oldlevel<newlevel)
        {
            _OldExp.transform.gameObject.SetActive(false);
        }
        else
        {
            _OldExp.transform.gameObject.SetActive(true);
            _OldExp.fillAmount = oldfill;
        }
        _NewExp.fillAmount = newfill;

        SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Exp_ID, exp);
    }

    private void UpdateGold()
    {
        int score = GetPlayerAttr().TotalScore;
        int gold = score / 100;
        SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gold_ID, gold);
        _Gold.text = "+" + gold.ToString();
    }

    public void ClickGoonBtn()
    {
        // Ignored until ShowTouchFlage has revealed the touch flag.
        if(_TouchFlag.gameObject.activeSelf)
        {
            int fp=SaveData.GetInstance().GetGameOtherData().FristPay;
            // Only when FristPay is FristPay_Null does it show a video, if the platform reports
            // one ready, or else an interstitial.
            if(fp == (int)FristPayStutas.FristPay_Null)
            {
                if (Platform.VideoAdIsReady().Contains("true"))
                {
                    Platform.IsVideoReward = false;
                    Platform.ShowVideo();
                }
                else
                {
                    Platform.ShowInterstitialForGamePage();
                }
            }
            UILayer.ShowResultSingleRank();
        }
    }
}
