/*
 * Shows one daily task row: title, description, progress text, button state and a list of reward
 * entries. Both button clicks report the stored TaskId to callbacks assigned by the owner. Reward
 * entries reuse existing children, and surplus entries are destroyed rather than hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIDailyTaskItem : MonoBehaviour
{
    public Text _TitleText;
    public Text _ContentText;
    public Text _ActivityValue;
    public GameObject _GotoBtn;
    public GameObject _GetBtn;
    public GameObject _ColorBar;
    public GameObject _OverTips;
    public GameObject _TaskRewardPrefab;
    public Transform _RewardContent;
    /// <summary>
    /// This must be set before either button can be clicked; otherwise the callbacks receive the
    /// int default of 0.
    /// </summary>
    private int _TaskId;

    public delegate void RewardCallBack(int id);
    public delegate void GotoCallBack(int id);

    private RewardCallBack _RewardCallBackFunc = null;
    private GotoCallBack _GotoCallBackFunc = null;
    public RewardCallBack RewardCallBackFunc{

        set{
            _RewardCallBackFunc = value;
        }
    }

    public GotoCallBack GotoCallBackFunc{

        set{
            _GotoCallBackFunc = value;
        }
    }

    public int TaskId{
        get{
            return _TaskId;
        }

        set{
            _TaskId = value;
        }
    }

    public void UpdateTitle(string title)
    {
        _TitleText.text = title;
    }

    public void UpdateContent(string content)
    {
        _ContentText.text = content;
    }

    public void UpdateActivityValue(int cur, int max)
    {
        // Progress is capped at the maximum: cur 7 and max 5 displays "5/5".
        if (cur <= max)
        {
            _ActivityValue.text = cur.ToString() + "/" + max.ToString();
        }
        else
        {
            _ActivityValue.text = max.ToString() + "/" + max.ToString();
        }
    }

    /// <summary>
    /// Only the last branch touches the goto button, hiding it. The first two branches leave it as
    /// it was, so a row reused after completion keeps it hidden.
    /// </summary>
    public void UpdateBtnStutas(int cur, int max, bool b)
    {
        if (cur < max)
        {
            _GetBtn.SetActive(false);
            _OverTips.SetActive(false);
            _ColorBar.SetActive(false);
        }else if(b == false)
        {
            _GetBtn.SetActive(true);
            _OverTips.SetActive(false);
            _ColorBar.SetActive(false);
        }
        else
        {
            _GetBtn.SetActive(false);
            _GotoBtn.SetActive(false);
            _OverTips.SetActive(true);
            _ColorBar.SetActive(true);
        }
    }

    public void SetReward(List<ObjectData> list)
    {
        // The count is taken before any instantiation, so the removal loop below only covers
        // children that existed beforehand.
        var count = _RewardContent.childCount;
        for (int i = 0; i < list.Count; i++)
        {
            UIDailyTaskReward reward = null;
            if (i < count)
            {
                var child = _RewardContent.GetChild(i);
                reward = child.GetComponent<UIDailyTaskReward>();
            }
            else
            {
                var go = GameObject.Instantiate(_TaskRewardPrefab, _RewardContent);
                reward = go.GetComponent<UIDailyTaskReward>();
            }

            reward.UpdateIcon(list[i].ObjectID);
            reward.UpdateCount(list[i].Count);
        }

        if (count > list.Count)
        {
            for (int i = list.Count; i < count; i++)
            {
                // Destroy is deferred to the end of the frame, so childCount and the GetChild
                // indices stay stable during this loop.
                var child = _RewardContent.GetChild(i);
                GameObject.Destroy(child.gameObject);
            }
        }
    }

    public void ClickRewardBtn()
    {
        if (_RewardCallBackFunc != null)
        {
            // The same TaskId goes to both callbacks, so the owner tells the two actions apart by
            // which callback fires.
            _RewardCallBackFunc(_TaskId);
        }
    }

    public void ClickGotoBtn()
    {
        if(_GotoCallBackFunc != null)
        {
            _GotoCallBackFunc(_TaskId);
        }
    }
}
