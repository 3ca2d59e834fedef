/*
 * Match countdown clock. A coroutine starts from Game_Play_Time seconds, writes mm:ss, waits 1 s
 * and restarts itself. While the game is paused it does not count and checks again every 0.5 s.
 * When the count drops below zero it pauses the game, zooms the main camera to orthographic size
 * 7.5 over 3 s, and then shows the result screen for the current game mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class GameTime : MonoBehaviour {
    private int _TimeCount;
    // Use this for initialization
    void Start () {
        _TimeCount = Constants.Game_Play_Time;
        StartCoroutine(UpdateTime());
    }
    private IEnumerator UpdateTime()
    {
        // Example: 125 seconds shows as 02:05.
        gameObject.GetComponent<Text>().text = (_TimeCount / 60).ToString("00") + ":" + (_TimeCount % 60).ToString("00");
        if (GameManange.GetInstance().GamePause)
        {
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(UpdateTime());
        }
        else
        {
            // Pre-decrement: 00:00 is shown, the next tick makes the count -1 and ends the match,
            // and no further restart is scheduled.
            if(--_TimeCount < 0)
            {
                Camera.main.DOOrthoSize(7.5f, 3.0f).SetEase(Ease.OutQuad).OnComplete(delegate ()
                {
                    // Game modes not listed here show no result screen.
                    switch((GameModel)GameManange.GetInstance().CurGameMode.Mode)
                    {
                        case GameModel.GameModel_PVE_Simple:
                            UILayer.ShowSingleResult();
                            break;
                        case GameModel.GameModel_PVE_Normal:
                            UILayer.ShowSingleResult();
                            break;
                        case GameModel.GameModel_PVE_Hard:
                            UILayer.ShowSingleResult();
                            break;
                        case GameModel.GameMode_Dld:
                            UILayer.ShowSingleResult();
                            break;
                        case GameModel.GameMode_5Vs5:
                            UILayer.ShowTeamResult();
                            break;
                        case GameModel.GameMode_3Vs3:
                            UILayer.ShowTeamResult();
                            break;
                        case GameModel.GameMode_RankMatch:
                            UILayer.ShowRankResult();
                            break;
                    }
                }); 
                GameManange.GetInstance().GamePause = true;
            }
            else
            {
                yield return new WaitForSeconds(1);
                StartCoroutine(UpdateTime());
            }
        }
    }
}
