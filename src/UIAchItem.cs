/*
 * Shows one achievement row. The creator sets AchTaskID before Start runs, and Init then reads the
 * config entry to fill in the title, the icon chosen by the saved index and the time status. UIAch
 * reuses UpdateIcon and UpdateStutas when filtering rows, and a click opens the detail dialog for
 * this ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchItem : MonoBehaviour
{
    public Text _Title;

    public Image _IconImg;

    protected int _AchTaskID;

    public int AchTaskID
    {
        get { return _AchTaskID; }
        set { _AchTaskID = value; }
    }

    public GameObject[] _Stutas = new GameObject[3];

    void Start()
    {
        Init();
    }

    public virtual AchDataCD Init()
    {
        var _AchData = ConfigData.GetInstance().GetAchDataWithID(_AchTaskID);
        // An unknown ID leaves the row untouched and returns null, which subclasses check before
        // using the data.
        if (_AchData == null)
            return null;
        UpdateTitle(_AchData.Title);
        UpdateIcon(_AchData.Icon[SaveData.GetInstance().GetAchIndexWithID(_AchTaskID, true)]);
        UpdateStutas(SaveData.GetInstance().GetAchTimeWithID(_AchTaskID, true));
        return _AchData;
    }

    void UpdateTitle(string title)
    {
        _Title.text = title;
    }

    public void UpdateIcon(string name)
    {
        Sprite _Sprtie = new Sprite();
        _Sprtie = Resources.Load("Ach/" + name, _Sprtie.GetType()) as Sprite;
        _IconImg.sprite = _Sprtie;
       
        _IconImg.SetNativeSize();
    }

    public void UpdateStutas(string t)
    {
        var hasTime = false;
        // An empty time string shows the second status object and hides the first. Otherwise the
        // time is written into the first object's Text and shown. The third object is never
        // changed here.
        if (t.Length > 0)
        {
            hasTime = true;
            this._Stutas[0].GetComponent<Text>().text = t;
        }
        
        this._Stutas[0].SetActive(hasTime);
        this._Stutas[1].SetActive(!hasTime);
    }

    public void ClickItemBtn()
    {
        UILayer.ShowAchXQDialog(_AchTaskID);
    }

}
