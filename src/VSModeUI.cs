/*
 * Team score panel shown only in the 5v5 and 3v3 modes that ClickGameModelBtn stores on
 * GameManange; in any other mode it deactivates its own GameObject in Start. Otherwise it zeroes
 * the four counters. Match code then updates them through UpdateTeamKillText and
 * UpdateTeamScoreText, which route by isFriend.
 */
using UnityEngine;
using UnityEngine.UI;

public class VSModeUI : MonoBehaviour {

    public GameObject _FriendKillText;
    public GameObject _FriendScoreText;

    public GameObject _EnemyKillText;
    public GameObject _EnemyScoreText;

    void Start() {
        int mode = GameManange.GetInstance().CurGameMode.Mode;
        if (mode != (int)GameModel.GameMode_5Vs5 && mode != (int)GameModel.GameMode_3Vs3) {
            this.gameObject.SetActive(false);
            return;
        }
        UpdateFriendKillText(0);
        UpdateFriendScoreText(0);
        UpdateEnemyKillText(0);
        UpdateEnemyScoreText(0);
       

    }

    /// <summary>
    /// isFriend true writes the friendly counter and false the enemy one; the value replaces the
    /// text rather than adding to it.
    /// </summary>
    public void UpdateTeamKillText(bool isFriend,int kill) {
        if (isFriend) {
            UpdateFriendKillText(kill);
        } else {
            UpdateEnemyKillText(kill);
        }
    }

    public void UpdateTeamScoreText(bool isFriend ,int score) {
        if (isFriend) {
            UpdateFriendScoreText(score);
        } else {
            UpdateEnemyScoreText(score);
        }
    }

    void UpdateFriendKillText(int kill) {
        _FriendKillText.GetComponent<Text>().text = kill.ToString();
    }

    void UpdateFriendScoreText(int score) {
        _FriendScoreText.GetComponent<Text>().text = score.ToString();
    }

    void UpdateEnemyKillText(int kill) {
        _EnemyKillText.GetComponent<Text>().text = kill.ToString();
    }

    void UpdateEnemyScoreText(int score) {
        _EnemyScoreText.GetComponent<Text>().text = score.ToString();
    }
}
