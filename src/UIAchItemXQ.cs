/*
 * Shows one stage of an achievement inside the detail dialog. Init fills the base row, and then
 * Start replaces the icon and status with those of the stage at Index and formats the content with
 * that stage's MaxTimes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchItemXQ : UIAchItem
{
    public Text _Content;

    int _Index;
    public int Index
    {
        get { return _Index; }
        set { _Index = value; }
    }

    void Start()
    {
        var _Data = Init();
        if (_Data == null)
            return;
        UpdateContent(_Data.Content, _Data.MaxTimes[_Index]);
        UpdateIcon(_Data.Icon[_Index]);
        UpdateStutas(SaveData.GetInstance().GetAchTimeWithID(_AchTaskID, Index));
    }

    public override AchDataCD Init()
    {
        return base.Init();
        
    }

    void UpdateContent(string content, int maxtimes)
    {
        _Content.text = string.Format(content, maxtimes);
    }
}
