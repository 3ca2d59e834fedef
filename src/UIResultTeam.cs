/*
 * Builds the team-match result screen from the players under GameWorld's PlayerLayer. Start fills
 * _list with each child's PlayerAttr, picks the win or lose image from summed team scores, then
 * instantiates one row per player. Friends and self go to the left column and enemies to the
 * right. Each row gets badges for most props, kill streaks and per-team MVP, and the two buttons
 * return home or reopen the PVP dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIResultTeam : MonoBehaviour {

    public GameObject _ItemPrefab;

    public Transform _ContentLeft;
    public Transform _ContentRiget;
    public Image _ResultImg;

    /// <summary>
    /// Keyed by child index, so the loops read it with keys 0 to Count-1. It is filled once by Init
    /// before the other Start steps.
    /// </summary>
    Dictionary<int, PlayerAttr> _list = new Dictionary<int, PlayerAttr>();
    /// <summary>
    /// Index 0 is used when the player's team scores at least as much as the other team, index 1
    /// otherwise.
    /// </summary>
    public List<Sprite> _ResultSprite = new List<Sprite>();

    void Start() {
        Init();
        UpdateResultImg();
        CreateItem();
    }

    void Init() {
        Transform layer = GameWorld.Instance.PlayerLayer.transform;
        for (int i = 0; i < layer.childCount; i++) {
            Transform child = layer.GetChild(i);
            if (child != null) {
                PlayerAttr attr = child.gameObject.GetComponent<PlayerAttr>();
                _list.Add(i, attr);
            }
        }
    }

    void UpdateResultImg() {
        int myTeamScore = 0;
        int targetTeamScore = 0;
        for (int i = 0; i < _list.Count; i++) {
            // The self player counts toward the player's team even without IsFriend.
            if (_list[i].IsFriend || _list[i].PlayerID == Constants.Player_Self_ID) {
                myTeamScore += _list[i].TotalScore;
            } else {
                targetTeamScore += _list[i].TotalScore;
            }
        }
        // Ties go to index 0: 300 against 300 picks _ResultSprite[0].
        if (myTeamScore >= targetTeamScore) {
            _ResultImg.sprite = _ResultSprite[0];
        } else {
            _ResultImg.sprite = _ResultSprite[1];
        }
    }

    void CreateItem() {
        // The prop leader and both MVP ids are found once before the loop, not per row.
        int propCountMaxPlayerID = GetPropCountMaxPlayer();
        int friendMVPID = GetMVPPlayer(true);
        int targetMVPID = GetMVPPlayer(false);
        for (int i = 0; i < _list.Count; i++) {
            Transform content = _ContentLeft;
            // Bar index 2 marks an enemy, so enemies go right while friends and self go left.
            if (GetItemBarIndex(_list[i]) >= 2) {
                content = _ContentRiget;
            }
            GameObject item = Instantiate(_ItemPrefab, content);
            item.GetComponent<UIResultTeamItem>().UpdateHeadImag(_list[i].PlayerHeadID);
            item.GetComponent<UIResultTeamItem>().UpdatePlayerName(_list[i].PlayerName);
            item.GetComponent<UIResultTeamItem>().UpdateRecord(GetRecord(propCountMaxPlayerID, _list[i]));
            item.GetComponent<UIResultTeamItem>().UpdateKillText(_list[i].TotalKill);
            item.GetComponent<UIResultTeamItem>().UpdateDieTexte(_list[i].TotalDieTimes);
            item.GetComponent<UIResultTeamItem>().UpdateScoreText(_list[i].TotalScore);
            // The MVP id compared here is chosen by IsFriend alone, while the totals and bar index
            // also treat the self ID as friendly.
            if (_list[i].IsFriend) {
                item.GetComponent<UIResultTeamItem>().UpdateMVP(GetMVPStutas(friendMVPID, _list[i]));
            } else {
                item.GetComponent<UIResultTeamItem>().UpdateMVP(GetMVPStutas(targetMVPID, _list[i]));
            }
            item.GetComponent<UIResultTeamItem>().UpdateItemBarImg(GetItemBarIndex(_list[i]));
        }
    }

    /// <summary>
    /// Builds six badge flags in the order the row's _Record objects expect. Index 0 marks holding
    /// most props, 1 to 4 a best streak of exactly 3, 4, 5 or 6, and 5 a streak of 7 or more. A
    /// streak of 5 sets only index 3; below 3 no streak flag is set.
    /// </summary>
    bool[] GetRecord(int propmax,PlayerAttr attr) {
        bool[] stutaslist = new bool[6];
        if (propmax == attr.PlayerID) {
            stutaslist[0] = true;
        }

        if (attr.HightContinuityKill == 3) {
            stutaslist[1] = true;
        }else if (attr.HightContinuityKill == 4) {
            stutaslist[2] = true;
        } else if (attr.HightContinuityKill == 5) {
            stutaslist[3] = true;
        } else if (attr.HightContinuityKill == 6) {
            stutaslist[4] = true;
        }

        if (attr.HightContinuityKill >= 7) {
            stutaslist[5] = true;
        }
        return stutaslist;
    }

    /// <summary>
    /// The strict comparison keeps the first player in list order on a tie.
    /// </summary>
    int GetPropCountMaxPlayer() {
        // Starts at -1, no player's ID, so if nobody has more than zero props no one gets the badge.
        int propCountMaxPlayerID = -1;
        int propMax = 0;
        for (int i = 0; i < _list.Count; i++) {
            if (_list[i].PropCount > propMax) {
                propCountMaxPlayerID = _list[i].PlayerID;
                propMax = _list[i].PropCount;
            }
        }
        return propCountMaxPlayerID;
    }

    /// <summary>
    /// Returns 0 for a friend, 1 for self (checked first) and 2 for an enemy; the same value is the
    /// sprite index for the row's bar.
    /// </summary>
    int GetItemBarIndex(PlayerAttr attr) {
        int index = 0;
        if (attr.PlayerID == Constants.Player_Self_ID) {
            index = 1;
        } else if (attr.IsFriend) {
            index = 0;
        } else {
            index = 2;
        }
        return index;
    }

    /// <summary>
    /// Finds the best score on one side, keeping the first in list order on a tie. Starting from
    /// the self ID and score 0 means a side where nobody scored above 0 returns
    /// Constants.Player_Self_ID.
    /// </summary>
    int GetMVPPlayer(bool isfriend) {
        int MVPID = Constants.Player_Self_ID;
        int socre = 0;
        for (int i = 0; i < _list.Count; i++) {
            if (_list[i].TotalScore > socre && isfriend == _list[i].IsFriend) {
                MVPID = _list[i].PlayerID;
                socre = _list[i].TotalScore;
            }
        }
        return MVPID;
    }

    bool GetMVPStutas(int id, PlayerAttr attr) {
        if (id == attr.PlayerID) {
            return true;
        }
        return false;
    }

    public void ClickHomeBtn() {
        AudioController.GetInstance().PlaySound("Button");
        SceneManager.LoadScene("HomeScene");

    }

    public void ClickAgain() {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowPVPDialog();
    }
}
