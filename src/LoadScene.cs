/*
 * Loads GameScene in the background, fills a progress image as it goes, and lets the scene switch
 * in once loading reaches 0.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour {
    public Image _LoadProgress;



    AsyncOperation _Async;

    // Use this for initialization
    void Start () {
        StartCoroutine(LoadSceneFunc());

    }
    IEnumerator LoadSceneFunc() {


        _Async= UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("GameScene");

        // Holding activation keeps Unity's reported progress at 0.9 until it is allowed.
        _Async.allowSceneActivation = false;

        yield return _Async;
    }


    private void Update()
    {
        // Scales 0 to 0.9 onto a full bar: progress 0.45 fills half.
        _LoadProgress.fillAmount = (1f / 0.9f) * _Async.progress;

        if (_Async.progress >= 0.9f)
        {
            _Async.allowSceneActivation = true;
        }
    }

}
