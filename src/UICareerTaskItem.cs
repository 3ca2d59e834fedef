/*
 * Shows one career task row: its title, a row of reward icons, and which of the claimed tip, claim
 * button and goto button are visible. Clicks on the two buttons go to callbacks that the owner
 * assigns through the write-only properties. The owner also stores a Goto string on the row, which
 * is passed back when the goto button is pressed. Reward slots are reused across updates rather
 * than rebuilt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UICareerTaskItem : MonoBehaviour
{
    public Text _Title;
    public Transform _RewardContent;
    public GameObject _RewardPrefab;
    public GameObject _GetedTips;
    public GameObject _GetBtn;
    public GameObject _GotoBtn;

    public delegate void GetCallBack();
    public delegate void GotoCallBack(string gotoName);

    private GetCallBack _GetCallBackFunc = null;
    private GotoCallBack _GotoCallBackFunc = null;

    public GetCallBack GetCallBackFunc{

        set{
            _GetCallBackFunc = value;
        }
    }

    public GotoCallBack GotoCallBackFunc{

        set{
            _GotoCallBackFunc = value;
        }
    }

    private string _Goto = null;
    public string Goto{

        get{
            return _Goto;
        }

        set{
            _Goto = value;
        }
    }

    public void UpdateTitle(string title)
    {
        _Title.text = title;
    }

    public void UpdateReward(List<ObjectData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            // Existing children are reused and the prefab is instantiated only past them. For
            // example, with 3 children and 5 rewards, indices 0 to 2 are refilled and 3 and 4 are
            // created.
            if (i >= _RewardContent.childCount)
            {
                var item = GameObject.Instantiate(_RewardPrefab, _RewardContent);
                var icon = item.GetComponent<UIRewardItem>();
                icon.UpdateObjectAttr(list[i].ObjectID, "X" + list[i].Count.ToString());
            }
            else
            {
                
                // A reused child may have been hidden by an earlier, shorter list, so it is
                // switched back on.
                var item = _RewardContent.GetChild(i);
                item.gameObject.SetActive(true);
                var icon = item.GetComponent<UIRewardItem>();
                icon.UpdateObjectAttr(list[i].ObjectID, "X" + list[i].Count.ToString());
            }
        }
        // Children beyond this list are left from a level with more rewards, so they are hidden.
        for (int i = list.Count; i < _RewardContent.childCount; i++)
        {
            _RewardContent.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Status 0 shows both the claim and goto buttons, 1 shows only claim, and 2 shows only the
    /// claimed tip. Any other value leaves all three objects as they were.
    /// </summary>
    public void UpdateBtnStutas(int stutas)
    {
        if (0 == stutas)
        {
            _GetedTips.SetActive(false);
            _GetBtn.SetActive(true);
            _GotoBtn.SetActive(true);
        }
        else if (1 == stutas)
        {
            _GetedTips.SetActive(false);
            _GetBtn.SetActive(true);
            _GotoBtn.SetActive(false);
        }
        else if (2 == stutas)
        {
            _GetedTips.SetActive(true);
            _GetBtn.SetActive(false);
            _GotoBtn.SetActive(false);
        }
    }

    public void ClickGetBtn()
    {
        // The callback takes no argument, so the owner must know which task this row belongs to.
        if (_GetCallBackFunc != null)
        {
            _GetCallBackFunc();
        }
    }

    public void ClickGotoBtn()
    {
        if(_GotoCallBackFunc != null)
        {
            // This passes whatever Goto currently holds, which is null if it was never set.
            _GotoCallBackFunc(_Goto);
        }
    }
}
