/*
 * Runs the team ready screen before a PVP match. Start creates _HCount portraits on each side from
 * GameManange's temporary player data. It makes every portrait except the local player's
 * auto-ready, and connects each one to ReadyCallBackFunc, which counts readies. When the count
 * reaches twice _HCount, the countdown and color tween stop and a VS animation plays before
 * LoadScene loads. If the 30-second countdown runs out first, player data is reset and the dialog
 * opens again with the same count.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPvpReady : MonoBehaviour
{
    public GameObject _CloseBtn;
    public Transform _HeadContentB;
    public Transform _HeadContentR;
    public GameObject _HeadPrefab;
    public Text _ReadyCountText;
    public Text _Time;
    public Image _VsLight;
    public Image _Vs;

    int _HCount;
    Tween _TimeColor;
    /// <summary>
    /// The local player's portrait on the left, readied by ClickReadyBtn. It stays null if no left
    /// entry has the self ID.
    /// </summary>
    GameObject _SelfHead;

    int _ReadyCount = 0;
    /// <summary>
    /// Seconds left; UpdateTime lowers it by one each second.
    /// </summary>
    int _TimeCount = 30;

    public int HCount
    {
        get { return _HCount; }
        set { _HCount = value; }
    }


    void Start()
    {
        for (int i = 0; i < _HCount; i++)
        {
            GameObject goL = Instantiate(_HeadPrefab, _HeadContentB);
            GameObject goR = Instantiate(_HeadPrefab, _HeadContentR);
            PlayerTempData pLeft = GameManange.GetInstance().GetPlayerTempDataWithIndex(i, true);
            goL.GetComponent<UIPvHeadItem>().SetHead(pLeft._HeadID);
            // Only the left side is checked for the local player; every right-side portrait is
            // auto-ready.
            if (pLeft._ID == Constants.Player_Self_ID)
            {
                goL.GetComponent<UIPvHeadItem>().IsAutoReady = false;
                _SelfHead = goL;
            }
            else
            {
                goL.GetComponent<UIPvHeadItem>().IsAutoReady = true;
            }

            PlayerTempData pRign = GameManange.GetInstance().GetPlayerTempDataWithIndex(i, false);
            goR.GetComponent<UIPvHeadItem>().IsAutoReady = true;
            goR.GetComponent<UIPvHeadItem>().SetHead(pRign._HeadID);
            goL.GetComponent<UIPvHeadItem>().ReadyCallBackFunc = ReadyCallBackFunc;
            goR.GetComponent<UIPvHeadItem>().ReadyCallBackFunc = ReadyCallBackFunc;
        }
        UpdateReadyCount();
        StartCoroutine(UpdateTime());
        // Fades the timer text to red over the same 30 seconds as the countdown.
        UpdateTimeColor();
    }

    /// <summary>
    /// Shows ready players against the total, for example 7/10 when _HCount is 5. Reaching the
    /// total stops this component's coroutines and kills the color tween before the start
    /// animation, so the countdown can no longer time out and reopen the dialog.
    /// </summary>
    void UpdateReadyCount()
    {
        _ReadyCountText.text = _ReadyCount.ToString() + "/" + (_HCount * 2).ToString();
        if (_ReadyCount >= _HCount * 2)
        {
            StopAllCoroutines();
            _TimeColor.Kill(false);
            CreateStartAnimate();
        }
    }

    /// <summary>
    /// Each run waits one second, counts down, and starts itself again, so one chain keeps
    /// counting. The sound plays once at 5. At -1 the dialog is destroyed, player data is reset,
    /// and a new ready dialog opens with the same count.
    /// </summary>
    IEnumerator UpdateTime()
    {
        yield return new WaitForSeconds(1);
        _TimeCount--;
        _Time.text = _TimeCount.ToString();
        if (_TimeCount == 5)
        {
            AudioController.GetInstance().PlaySound("Time");
        }
        if (_TimeCount < 0)
        {
            Destroy(gameObject);
            GameManange.GetInstance().InitPlayerData();
            UILayer.ShowTeamReadyDialog(_HCount);
        }
        else
        {
            StartCoroutine(UpdateTime());
        }
    }

    void UpdateTimeColor()
    {
        _TimeColor = DOTween.To(
            () => { return _Time.color; },
            x => _Time.color = x,
            new Color(1.0f, 0.0f, 0.0f, 1.0f),
            30.0f
          );
    }

    /// <summary>
    /// Both teams shrink to 0.75 while the VS glow fades in and the VS mark grows to full size over
    /// 0.5 s. StartGame starts only after that scale tween finishes, and then waits one more
    /// second.
    /// </summary>
    void CreateStartAnimate()
    {
        _HeadContentB.GetComponent<RectTransform>().DOScale(0.75f, 0.5f);
        _HeadContentR.GetComponent<RectTransform>().DOScale(0.75f, 0.5f);
        DOTween.To(
            () => { return _VsLight.transform.GetComponent<CanvasGroup>().alpha; },
            x => _VsLight.transform.GetComponent<CanvasGroup>().alpha = x,
            1.0f,
            0.5f
         );
        _Vs.transform.DOScale(1.0f, 0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            StartCoroutine(StartGame());
        });
        AudioController.GetInstance().PlaySound("PVPOK");
    }

    IEnumerator StartGame()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("LoadScene");
    }

    void ReadyCallBackFunc()
    {
        _ReadyCount++;
        UpdateReadyCount();
    }

    /// <summary>
    /// UpdateReadyCount here only refreshes the text. The self portrait's SetReady then raises the
    /// count through the callback. The button is then disabled and grayed, and the close button
    /// hidden.
    /// </summary>
    public void ClickReadyBtn(Transform botton)
    {
        UpdateReadyCount();

        _CloseBtn.SetActive(false);
        _SelfHead.GetComponent<UIPvHeadItem>().SetReady();
        botton.GetComponent<Button>().interactable = false;
        botton.GetComponent<ImageGray>().IsGray = true;
        botton.GetComponentInChildren<Gradient>().IsGray = true;
        AudioController.GetInstance().PlaySound("PVPOKBtn");
    }

    public void ClickCloseBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        Destroy(gameObject);
    }
}
