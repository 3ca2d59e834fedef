/*
 * Team-match counterpart of the solo result, also built on UIResult. Start sorts the list, plays
 * the win or loss DragonBones animation with its sounds and light tint, and converts score into
 * experience and gold. It then starts the ShowSupply coroutine and saves. Win or loss comes from
 * IsWinWithTeam. The continue button, gated by SetTouchFlag, may show an ad before opening the
 * team ranking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;

public class UITeamResult : UIResult {
   
    public Text _Level;
    public Image _OldExp;
    public Image _NewExp;

    public Text _Gold;

    /// <summary>
    /// Index 0 is the win armature and index 1 the loss armature; the one not used is hidden.
    /// </summary>
    public List<GameObject> _ResultAnimate = new List<GameObject>();

    void Start() {
        AudioController.GetInstance().StopMusic();
        Sort();
        UpdateResultAnimate();
        UpdateLevelExp();
        UpdateGold();
        StartCoroutine(ShowSupply());
        SaveGameData();
    }


    /// <summary>
    /// stutas true greys both lights; a loss passes true and a win passes false.
    /// </summary>
    void InitLightColor(bool stutas) {
        _Light0.transform.GetComponent<ImageGray>().IsGray = stutas;
        _Light1.transform.GetComponent<ImageGray>().IsGray = stutas;
    }


    public void SetTouchFlag() {
        _TouchFlag.gameObject.SetActive(true);
    }

    void UpdateResultAnimate() {
        if (IsWinWithTeam()) {
            _ResultAnimate[1].SetActive(false);
            // Plays In once, then PlayerWaitAnimate switches to stay after 1.21 seconds; the loss
            // armature keeps its In animation without that switch.
            _ResultAnimate[0].GetComponent<UnityArmatureComponent>().animation.Play("In", 1);
            StartCoroutine(PlayerWaitAnimate());
            AudioController.GetInstance().PlaySound("shengli0");
            AudioController.GetInstance().PlaySound("shengli1");
            InitLightColor(false);

        } else {
            _ResultAnimate[0].SetActive(false);
            _ResultAnimate[1].GetComponent<UnityArmatureComponent>().animation.Play("In", 1);
            AudioController.GetInstance().PlaySound("shibai0");
            AudioController.GetInstance().PlaySound("shibai1");
            InitLightColor(true);
        }
    }

    IEnumerator PlayerWaitAnimate() {
        // The delay is a fixed wait rather than an animation event, so changing the In clip's
        // length means changing this value too.
        yield return new WaitForSeconds(1.21f);
        _ResultAnimate[0].GetComponent<UnityArmatureComponent>().animation.Play("stay", -1);
    }

    void UpdateLevelExp() {
        // Same rule as the solo screen: score divided by 50 becomes experience. Old and new levels
        // are computed before the save, so they differ only by this match.
        int addCount = GetPlayerAttr().TotalScore / 50;
        ObjectData expData = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Exp_ID);
        int oldLevel = ConfigData.GetInstance().GetNowLevel(expData.Count);
        float oldFill = ConfigData.GetInstance().GetExpFill(expData.Count);
        int newLevel = ConfigData.GetInstance().GetNowLevel(expData.Count + addCount);
        float newFill = ConfigData.GetInstance().GetExpFill(expData.Count + addCount);
        _Level.text = newLevel.ToString();
        // On level-up the old bar is hidden since its fill belongs to the previous level; the new
        // bar shows the new level's fill either way.
        if (oldLevel < newLevel) {
            _OldExp.transform.gameObject.SetActive(false);
        }else {
            _OldExp.transform.gameObject.SetActive(true);
            _OldExp.fillAmount = oldFill;
        }
        _NewExp.fillAmount = newFill;

        SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Exp_ID, addCount);
    }

    void UpdateGold() {
        // Score divided by 100 becomes gold; a score of 99 or less gives +0.
        int addCount = GetPlayerAttr().TotalScore / 100;
        SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gold_ID, addCount);
        _Gold.text = "+" + addCount.ToString();
    }

    public void ClickGoonBtn() {
        // Acts only after SetTouchFlag. FristPay_Null players see a video ad without reward if one
        // is ready, otherwise an interstitial, and the team ranking opens either way.
        if (_TouchFlag.gameObject.activeSelf) {
            int fristPayFlag = SaveData.GetInstance().GetGameOtherData().FristPay;
            if (fristPayFlag == (int)FristPayStutas.FristPay_Null) {
                if (Platform.VideoAdIsReady().Contains("true")) {
                    Platform.IsVideoReward = false;
                    Platform.ShowVideo();
                } else {
                    Platform.ShowInterstitialForGamePage();
                }
            }
            UILayer.ShowResultTeamRank();
        }
    }

}
