/*
 * Shows a death countdown and revives a player through a callback. The countdown revives only when
 * isself is true and it reaches zero; paying 20 gems revives at once. The owner sets Player and
 * RestartCallBackFunc before calling SetTime. SetTime shows the panel and starts a chain of
 * coroutines that tick once per second, each tick starting the next until the count reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DieWait : MonoBehaviour {
    public Text _Time;
    private int _TimeCount;
    public delegate void RestartBack(GameObject obj);
    private RestartBack _RestartCallBackFunc;
    private GameObject _Player;
    public GameObject Player {
        set {
            _Player = value;
        }
    }
    public RestartBack RestartCallBackFunc {
        set {
            _RestartCallBackFunc = value;
        }
    }
	// Use this for initialization
	void Start () {
        this.gameObject.SetActive(false);
	}
    public void SetTime(float time,bool isself)
    {
        gameObject.SetActive(true);
        this._Time.transform.parent.gameObject.SetActive(true);
        UpdateTime(isself);
        StartCoroutine(UpdateTime(isself));
        // The fraction is dropped: time 5.9 shows 5, then 4 down to 0 at one-second steps.
        _TimeCount = (int)time;
        _Time.text = _TimeCount.ToString();
    }
    IEnumerator UpdateTime(bool isself)
    {
        yield return new WaitForSeconds(1.0f);
        _TimeCount--;
        // Zero or a negative start time also ends here after one second, clamped to 0.
        if (_TimeCount <= 0)
        {
            _TimeCount = 0;
            this.gameObject.SetActive(false);
            if (isself && _RestartCallBackFunc != null)
            {
                _RestartCallBackFunc(_Player);
            }
        }
        else
        {
            // Each tick starts a fresh coroutine for the next second rather than looping inside
            // this one.
            StartCoroutine(UpdateTime(isself));
        }
        _Time.text = _TimeCount.ToString();
    }
    public void ClidedQuitRestart()
    {
        // Count is the player's current gem balance.
        int amount = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Gem_ID).Count;
        // Reviving at once costs 20 gems and adds 20 to TaskID_Day_UseGems. With fewer, only the
        // prompt shows and the countdown keeps running.
        if (amount >= 20)
        {
            SaveData.GetInstance().AddSpecialPropAndSave((int)ObjectsID.Objects_Gem_ID, -20);
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems, 20);
        }
        else
        {
            UILayer.ShowPromptDialog((int)ObjectsID.Objects_Gem_ID);
            return;
        }
        // Hiding the panel stops its running countdown coroutine, so it cannot fire the callback a
        // second time.
        gameObject.SetActive(false);
        if (_RestartCallBackFunc != null)
        {
            _RestartCallBackFunc(_Player);
        }
    }
}
