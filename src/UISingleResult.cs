/*
 * Shows the solo-match result on top of the shared UIResult base. After stopping the music, Start
 * sorts the inherited player list and shows the player's placing. It then turns score into
 * experience and gold, saving each, and finally calls SaveGameData. The placing drives both the
 * badge and bar sprites and which sound pair plays. The continue button works only once the touch
 * flag has been shown, may play an ad, then opens the solo ranking.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISingleResult : UIResult {

    public Image _OrderBar;
    public Image _SelfOrder;

    public Text _Level;
    public Image _OldExp;
    public Image _NewExp;

    public Text _Gold;

    void Start() {
        AudioController.GetInstance().StopMusic();
        // Sort must run first because UpdateSelfOrder takes the placing from list position.
        Sort();
        UpdateSelfOrder();
        UpdateLevelExp();
        UpdateGold();
        SaveGameData();
    }

    public void ShowTouchFlage() {
        _TouchFlag.gameObject.SetActive(true);
    }

    void UpdateSelfOrder() {
        // The placing is index plus one: the self player at index 1 is 2nd, which loads
        // result_hz_no_02 through the two-digit format.
        int order = 1;
        for (int i = 0; i < _list.Count; i++) {
            PlayerAttr attr = _list[i];
            if (attr.PlayerID == Constants.Player_Self_ID) {
                order += i;
                Sprite sprite = new Sprite();
                sprite = Resources.Load("Result/result_hz_no_" + order.ToString("00"), sprite.GetType()) as Sprite;
                _SelfOrder.GetComponent<Image>().sprite = sprite;

                // Placings 1 to 3 get one sound pair and every lower placing the other.
                if (order <= 3) {
                    AudioController.GetInstance().PlaySound("shengli0");
                    AudioController.GetInstance().PlaySound("shengli1");
                } else {
                    AudioController.GetInstance().PlaySound("shibai0");
                    AudioController.GetInstance().PlaySound("shibai1");
                }

                // The bar has sprites for placings 1 to 4 only; 7th clamps to 4 and loads
                // result_hz_db_4.
                if (order >= 4) {
                    order = 4;
                }
                sprite = Resources.Load("Result/result_hz_db_" + order, sprite.GetType()) as Sprite;
                _OrderBar.GetComponent<Image>().sprite = sprite;
                return;
            }
        }
    }

    void UpdateLevelExp() {
        // Uses integer division, so a score of 275 gives 5 experience. Level and fill are computed
        // from the saved count before and after adding. The add is saved last so the old values
        // still read the pre-match count.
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
        } else {
            _OldExp.transform.gameObject.SetActive(true);
            _OldExp.fillAmount = oldFill;
        }
        _NewExp.fillAmount = newFill;

        SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Exp_ID, addCount);
    }

    void UpdateGold() {
        // A score of 275 gives +2 gold, since 100 goes into it twice.
        int addCount = GetPlayerAttr().TotalScore / 100;
        SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gold_ID, addCount);
        _Gold.text = "+" + addCount.ToString();
    }

    public void ClickGoonBtn() {
        // Ignored until ShowTouchFlage has activated the flag. An ad plays only when FristPay
        // equals FristPay_Null: a video with IsVideoReward false if one is ready, otherwise an
        // interstitial. The ranking opens in every case.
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
            UILayer.ShowResultSingleRank();
        }
    }
}
