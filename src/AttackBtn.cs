using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class AttackBtn : MonoBehaviour {
    private GameObject _OldBtn;
    private GameObject _NowBtn;
    public List<GameObject> _AttackBtn = new List<GameObject>();
    // Use this for initialization
    void Start () {
        _OldBtn = null;
        _NowBtn = _AttackBtn[0];
    }
    /// <summary>
    /// Only player 100 updates the buttons. Types from PropType_Missile up map to _AttackBtn[type - PropType_Missile]; a smaller
    /// type gives a negative index.
    /// </summary>
    public void UpdateBtn(int playerid, int type, int count)
    {
        if (playerid != Constants.Player_Self_ID)
        {
            return;
        }
        int iType = type - (int)PropType.PropType_Missile;
        if (_NowBtn == _AttackBtn[iType])
        {
            UpdateCountText(count);
            return;
        }
        else
        {
            _OldBtn = _NowBtn;
            _NowBtn = _AttackBtn[iType];
            UpdateCountText(count);
        }
        if(_OldBtn != _NowBtn)
        {
            // Kills unfinished tweens so a fast second switch does not leave a button halfway or
            // faded out.
            _NowBtn.transform.DOKill();
            _OldBtn.transform.DOKill();
            _OldBtn.GetComponent<Button>().interactable = false;
            _OldBtn.GetComponent<CanvasGroup>().DOFade(0.0f, 0.25f);
            // Kept in a local, so a second switch within the tween still parks this button.
            GameObject oldBtn = _OldBtn;
            _OldBtn.transform.DOLocalMoveY(160.0f, 0.25f).OnComplete(delegate () 
            {
                // The old button is parked below at -160 with full alpha, ready to slide up from
                // there next time.
                oldBtn.transform.localPosition = new Vector3(0.0f, -160.0f, 0.0f);
                oldBtn.GetComponent<CanvasGroup>().alpha = 1.0f;
            });
            _NowBtn.GetComponent<CanvasGroup>().DOFade(1.0f, 0.25f);
            _NowBtn.transform.DOLocalMoveY(0.0f, 0.25f).OnComplete(delegate ()
            {
                _NowBtn.GetComponent<Button>().interactable = true;
            });
        }
    }
    private void UpdateCountText(int count)
    {
        Transform text = _NowBtn.transform.Find("Text");
        if(text)
        {
            text.GetComponent<Text>().text = count.ToString();
        }
    }
}
