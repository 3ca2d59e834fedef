/*
 * Drives the home menu. On load it restores the current plane and subscribes badge handlers to the
 * notification center. In Start it plays menu music, decides which first-run dialog to open,
 * refreshes every badge once and starts a per-second countdown for the free-gems reward. Button
 * handlers play a sound and open a dialog through UILayer; for a game mode they instead store the
 * mode on GameManange and load GameScene. Badge GameObjects are toggled from Superscript queries,
 * and Update opens a network tips dialog the first time the connection is reported lost.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class HomeScene : MonoBehaviour {

    public GameObject _Canvas;


    /// <summary>
    /// Badge objects, each toggled with SetActive by its NMT_Update handler from the matching
    /// Superscript query.
    /// </summary>
    public GameObject _EmailFlag;
    public GameObject _LandDayFlag;

    public GameObject _ShopFlag;

    public GameObject _SupplyFlag;

    public GameObject _CareerFlag;
    public GameObject _HangarFlag;

    public GameObject _AchFlag;
    public GameObject _TaskFlag;

    /// <summary>
    /// Holds a Text component that UpdateFreeTime rewrites every second with the remaining wait.
    /// </summary>
    public GameObject _FreeTime;

    /// <summary>
    /// Shown unless the saved FristPay value equals FristPay_Geted, as decided in UpdateFistPay.
    /// </summary>
    public GameObject _FristPay;

    public UIMachine _PlaneMachine;

    /// <summary>
    /// Set once the network tips dialog has been opened and not cleared here, so a lost connection
    /// prompts only once while this component lives.
    /// </summary>
    bool _NetTipsShowStuats = false;
    /// <summary>
    /// Seconds left before the free-gems reward can be claimed. It is loaded from SaveData in
    /// Start, counted down by UpdateFreeTime and reset by ClickFreeGems.
    /// </summary>
    int _FreeGemsTime;

    void Awake() {
        // Done in Awake so the plane display has its saved ID before Start methods run.
        _PlaneMachine.PlaneID = SaveData.GetInstance().GetGameOtherData().NowPlaneID;

      
        // Each listener added here has a matching RemoveEventListener in OnDestroy. Keep the two
        // lists in step when a badge is added, or the notification center is left holding a
        // handler for a destroyed component.
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_EmailSuperscript, NMT_UpdateEmailSuperscript);
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_LandDaySuperscript, NMT_UpdateLandDaySuperscript);

        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_ShopSuperscript, NMT_UpdateShopSuperscript);

        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_SupplySuperscript, NMT_UpdateSupplySuperscript);

        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_CareerSuperscript, NMT_UpdateCareerSuperscript);
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_HangerSuperscript, NMT_UpdateHangerSuperscript);

        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_AchSuperscript, NMT_UpdateAchSuperscript);
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_TaskSuperscript, NMT_UpdateTaskSuperscript);

     

    }

    void OnDestroy() {
      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_EmailSuperscript, NMT_UpdateEmailSuperscript);
      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_LandDaySuperscript, NMT_UpdateLandDaySuperscript);

      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_ShopSuperscript, NMT_UpdateShopSuperscript);

      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_SupplySuperscript, NMT_UpdateSupplySuperscript);

      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_CareerSuperscript, NMT_UpdateCareerSuperscript);
      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_HangerSuperscript, NMT_UpdateHangerSuperscript);

      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_AchSuperscript, NMT_UpdateAchSuperscript);
      NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_TaskSuperscript, NMT_UpdateTaskSuperscript);
     

    }

    void Start() {
        AudioController.GetInstance().PlayMusic("Menu");
        UpdateFistPay();
        // A missing name takes priority. The guide and the Land7Day dialog below both require
        // PlayerName to be set, so a new player sees only the name dialog.
        if (SaveData.GetInstance().GetGameOtherData().PlayerName == null) {
            UILayer.ShowSetNameDialog();
        }
        if (!SaveData.GetInstance().GetGameOtherData().GuideOver) {
            if (SaveData.GetInstance().GetGameOtherData().PlayerName != null) {
                UILayer.ShowGuideDialog();
            }
        } else {
            // Once the guide is over, the Land7Day dialog opens by itself when its badge is on. It
            // goes through ClickLand7Day, so the button sound also plays.
            if (Superscript.GetLandDaySuperscript() && SaveData.GetInstance().GetGameOtherData().PlayerName != null) {
                ClickLand7Day();
            }
        }
        // Calling each handler with null sets every badge from current data once. The handlers
        // ignore their argument, and later changes arrive through the listeners registered in
        // Awake.
        NMT_UpdateEmailSuperscript(null);
        NMT_UpdateLandDaySuperscript(null);
        NMT_UpdateShopSuperscript(null);
        NMT_UpdateSupplySuperscript(null);
        NMT_UpdateCareerSuperscript(null);
        NMT_UpdateHangerSuperscript(null);
        NMT_UpdateAchSuperscript(null);
        NMT_UpdateTaskSuperscript(null);
        // The saved wait is read before the coroutine starts, so the first displayed value is
        // already correct.
        _FreeGemsTime = SaveData.GetInstance().GetFreeGemsTime();
        StartCoroutine(UpdateFreeTime());
    }

    /// <summary>
    /// Hides the first-pay button only when the saved value equals FristPay_Geted; any other value,
    /// including FristPay_Null, keeps it visible.
    /// </summary>
    void UpdateFistPay() {
        int fristPayFlag =  SaveData.GetInstance().GetGameOtherData().FristPay;
        if (fristPayFlag == (int)FristPayStutas.FristPay_Geted) {
            _FristPay.SetActive(false);
        } else {
            _FristPay.SetActive(true);
        }
    }

    public void ClickPVEBtn() {
        AudioController.GetInstance().PlaySound("UIGameModeBtn");
        UILayer.ShowPVEDialog();
    }

    public void ClickPVPBtn() {
        AudioController.GetInstance().PlaySound("UIGameModeBtn");
        UILayer.ShowPVPDialog();
    }

    public void ClickPVRBtn() {
        AudioController.GetInstance().PlaySound("UIGameModeBtn");
        UILayer.ShowPVRDialog();
    }

    public void ClickLand7Day() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowLand7DayDiaog();
    }

    public void ClickCareerBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowCareerDialog();
    }

    /// <summary>
    /// The mode is stored on the GameManange singleton before GameScene loads; VSModeUI reads
    /// CurGameMode.Mode back in its Start.
    /// </summary>
    public void ClickGameModelBtn( int model) {

        AudioController.GetInstance().PlaySound("Button");
        GameManange.GetInstance().CurGameMode.Mode = model;
        SceneManager.LoadScene("GameScene");
    }

    public void ClickEmailBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowEmailDialog();
    }

    public void ClickFristPayBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowFristPayDialog();
    }

    public void ClickPackBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowPackDialog();
    }

    public void ClickDailyTasksBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowDaliyTaskDialog();
    }

    public void ClickAchsBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowAchsDialog();
    }

    public void ClickRankBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowRankDialog();
    }

    public void ClickHangarBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowHangarDialog();
    }
    public void ClickShopBtn() {
        AudioController.GetInstance().PlaySound("UIShop");
        UILayer.ShowShopDialog(0);
    }

    public void ClickOptionsBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowSetingDialog();
    }
    public void ClickSupplyBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowSupplyDialog();
    }

    public void ClickLevelUpPlaneBtn() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowPlaneUpDialog(SaveData.GetInstance().GetGameOtherData().NowPlaneID);
    }

    /// <summary>
    /// Acts only when the countdown has reached zero and the platform's ad-ready reply contains
    /// "true". The next wait is set to 180 seconds in SaveData and read back, so the display
    /// restarts at 00:03:00 before the video shows with IsVideoReward set.
    /// </summary>
    public void ClickFreeGems() {
        if (Platform.VideoAdIsReady().Contains("true") && _FreeGemsTime == 0) {
            SaveData.GetInstance().SetFreeGemsNextTime(180);
            _FreeGemsTime = SaveData.GetInstance().GetFreeGemsTime();
            AudioController.GetInstance().PlaySound("Button");
            Platform.IsVideoReward = true;
            Platform.ShowVideo();
        }

    }

    /// <summary>
    /// Runs for the life of the component. It shows the remaining seconds as a TimeSpan (180
    /// becomes 00:03:00, 65 becomes 00:01:05), then decrements and clamps at zero so ClickFreeGems
    /// can see 0. With 1 second left it shows 00:00:01, and the next tick shows 00:00:00.
    /// </summary>
    IEnumerator UpdateFreeTime() {
        while (true) {
            System.TimeSpan costTime = new System.TimeSpan(0, 0, _FreeGemsTime);
            _FreeTime.GetComponent<Text>().text = costTime.ToString();
            if (--_FreeGemsTime <= 0) {
                _FreeGemsTime = 0;
            }
            yield return new WaitForSeconds(1);
            
        }
    }

    /// <summary>
    /// All badge handlers share one shape: the Notification is ignored and the flag is set straight
    /// from Superscript, so passing null is allowed.
    /// </summary>
    void NMT_UpdateEmailSuperscript(Notification msg) {
        _EmailFlag.SetActive(Superscript.GetEmailSuperscript());
    }

    void NMT_UpdateLandDaySuperscript(Notification msg) {
        _LandDayFlag.SetActive(Superscript.GetLandDaySuperscript());
    }

    void NMT_UpdateShopSuperscript(Notification msg) {
        _ShopFlag.SetActive(Superscript.GetShopSuperscript());
    }

    void NMT_UpdateSupplySuperscript(Notification msg) {
        _SupplyFlag.SetActive(Superscript.GetSupplySuperscript());
    }

    void NMT_UpdateCareerSuperscript(Notification msg) {
        _CareerFlag.SetActive(Superscript.GetCareerSuperscript());
    }

    void NMT_UpdateHangerSuperscript(Notification msg) {
        _HangarFlag.SetActive(Superscript.GetHangerSuperscript());
    }

    void NMT_UpdateAchSuperscript(Notification msg) {
        _AchFlag.SetActive(Superscript.GetAchSuperscript());
    }

    void NMT_UpdateTaskSuperscript(Notification msg) {
        _TaskFlag.SetActive(Superscript.GetTaskSuperscript());
    }

    /// <summary>
    /// Polled each frame; the flag stops the dialog from reopening every frame while offline.
    /// </summary>
    private void Update() {
        if (!ToolsHelper.GetNetStatus() && !_NetTipsShowStuats) {
            _NetTipsShowStuats = true;
            UILayer.ShowNetTipsDialog();
          }
    }
    
}
