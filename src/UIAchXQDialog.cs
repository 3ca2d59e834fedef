using System;
using UnityEngine;
using UnityEngine.UI;

public class UIAchXQDialog : MonoBehaviour
{
    int _AchTaskID;
    public int AchTaskID
    {
        get { return _AchTaskID; }
        set { _AchTaskID = value; Start(); }
    }

    public UIAchItemXQ[] _AchItemXQ = new UIAchItemXQ[3];

    void Start()
    {
        // The rows read these values in their own Start to pick their content. Setting AchTaskID
        // runs this too, before any Start, so the rows have them whichever Start comes first.
        for (int i = 0; i < _AchItemXQ.Length; i++)
        {
            _AchItemXQ[i].AchTaskID = _AchTaskID;
            _AchItemXQ[i].Index = i;
        }
    }

    public void ClickCaloseBtn()
    {
        
        Destroy(this.gameObject);
    }
}
