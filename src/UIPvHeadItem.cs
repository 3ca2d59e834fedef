/*
 * Shows one player portrait on the PVP ready screen. SetHead loads the portrait sprite by index,
 * and SetReady turns the image white and calls the ready callback. If IsAutoReady is set before
 * Start, the portrait readies itself after a random delay of 0 to 5 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIPvHeadItem : MonoBehaviour
{
    public Image _HeadImg;

    ReadyCallBack _ReadyCallBackFunc;

    public ReadyCallBack ReadyCallBackFunc
    {
        get { return _ReadyCallBackFunc; }
        set { _ReadyCallBackFunc = value; }
    }

    bool _IsAutoReady;

    /// <summary>
    /// Read only in Start, so set it right after the item is created.
    /// </summary>
    public bool IsAutoReady
    {
        get { return _IsAutoReady; }
        set { _IsAutoReady = value; }
    }

    void Start()
    {
        if (_IsAutoReady)
        {
            StartCoroutine(SetReadyTimes());
        }
    }

    public void SetHead(int index)
    {
        Sprite t = new Sprite();
        t = Resources.Load("HeadImg/tx_" + index.ToString(), t.GetType()) as Sprite;
        _HeadImg.GetComponent<Image>().sprite = t;
    }

    IEnumerator SetReadyTimes()
    {
        float t = Random.Range(0.0f, 5.0f);
        yield return new WaitForSeconds(t);
        SetReady();
    }

    /// <summary>
    /// Each call fires the callback again, so the owner's ready count goes up every time this is
    /// called.
    /// </summary>
    public void SetReady()
    {
        _HeadImg.color = Color.white;
        if (_ReadyCallBackFunc != null)
        {
            _ReadyCallBackFunc();
        }
    }

    public delegate void ReadyCallBack();
}
