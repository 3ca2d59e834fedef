/*
 * Starts the match music and keeps the game paused during the intro. On the first play it shows
 * the guide dialog for 5 s and then the ready dialog for 5 s before unpausing; later plays show
 * only the ready dialog. Update shows the network tips dialog when ToolsHelper reports no network.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;

public class GameScene : MonoBehaviour {
    private bool _NetTipsShowStuats;
	// Use this for initialization
	void Start () {
        AudioController.GetInstance().StopMusic();
        AudioController.GetInstance().PlayMusic("Game");
        if(!SaveData.GetInstance().GetGameOtherData().GuideOver)
        {
            UILayer.ShowGuideDialog();
            GameManange.GetInstance().GamePause = true;
            StartCoroutine(StartGame());
        }
        else
        {
            UILayer.ShowGameReadyDialog();
            StartCoroutine(StartGame1());
            GameManange.GetInstance().GamePause = true;
        }
    }
    private IEnumerator StartGame()
    {
        yield return new WaitForSeconds(5.0f);
        UILayer.ShowGameReadyDialog();
        StartCoroutine(StartGame1());
    }
    private IEnumerator StartGame1()
    {
        yield return new WaitForSeconds(5.0f);
        GameManange.GetInstance().GamePause = false;
    }
    // Update is called once per frame
    void Update () {
        if(!ToolsHelper.GetNetStatus() && !_NetTipsShowStuats)
        {
            // The flag is never cleared, so the dialog appears at most once per scene.
            _NetTipsShowStuats = true;
            UILayer.ShowNetTipsDialog();
        }
    }
}
