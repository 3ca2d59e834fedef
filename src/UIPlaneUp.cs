/*
 * Upgrade screen for one owned plane. Start loads the plane's upgrade table from its own config
 * file and then draws everything: grade badge, name, stat chart and bars, battle toggle, level,
 * next-level costs and paging arrows. Start runs again whenever the screen pages to another plane.
 * Leveling up checks every cost against saved props before taking any of them. It then logs
 * daily-task progress, raises the level and each stat by its config step, saves and redraws.
 * PlaneID must be set before Start runs.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIPlaneUp : MonoBehaviour
{
    /// <summary>
    /// Serializable so the pairs can be edited in the inspector list _PlaneAttr. There is one pair
    /// per stat, indexed like the saved Attr array.
    /// </summary>
    [Serializable]
    public class UIPlaneAttr
    {
        public Image _Image;
        public Text _Add;
    }


    public UIMachine _PlaneMachine;

    public Text _GradeText;
    public Text _PlaneName;
    public Text _PlaneGrade;
    public UIPolygon _PlaneAttrStar;
    public List<GameObject> _NextBtn;


    /// <summary>
    /// Index 0 is shown when this plane is not the active one, and index 1 when it is.
    /// </summary>
    public Text[] _BattleText = new Text[2];

    public List<UIPlaneAttr> _PlaneAttr = new List<UIPlaneAttr>();

    public GameObject _ConsumeItemPrefab;
    public Transform _ConsumeContent;
    public GameObject _MaxGradeText;
    public GameObject _LevelUpBtn;


    private int _PlaneID;
    /// <summary>
    /// Rows of the upgrade table. UpdateConsume finds a row by its Level field, while
    /// ClickLevelUpBtn indexes rows by the current grade.
    /// </summary>
    private List<PlaneUpDataCD> _UpDatalist = new List<PlaneUpDataCD>();
    // Start is called before the first frame update
    void Start()
    {
        ReadUpdata();
        // The plane model view is pointed at the same ID before anything else is drawn.
        _PlaneMachine.PlaneID = _PlaneID;
        PlaneCD plane = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        // A plane with no shop config stops here, so the previous plane's widgets stay on screen.
        if (plane == null) return;
        UpdateGradeText(plane.Grade);
        UpdatePlaneName(plane.Name);
        UpdatePlaneAttr(plane.AttrStep);
        UpdateBattleText();
        UpdatePlaneGrade();
        UpdateConsume();
        UpdateNextBtn();
    }


    void ReadUpdata()
    {
        _UpDatalist.Clear();
        // Each plane has its own table file. For example, ID 3 reads PlaneUpData_3 under the
        // config path.
        string filename = "PlaneUpData_" + _PlaneID.ToString();
        List<PlaneUpDataCD> updataList = IOHelper.ReadConfigData<List<PlaneUpDataCD>>(FilePathName.Config_Path + filename);
        // If no table is read, the list stays empty. UpdateConsume then treats any grade of 0 or
        // more as max.
        if (updataList!= null)
        {
            _UpDatalist.Clear();
            _UpDatalist = updataList;
        }

    }

    void UpdateNextBtn()
    {
        int nextid = GetNextPlane(_PlaneID,false);
        for (int i = 0; i < _NextBtn.Count; i++)
        {
            // The same ID comes back when this is the only bought plane, or when it is not among
            // the bought ones. In both cases every arrow is hidden.
            if (nextid==_PlaneID)
            {
                _NextBtn[i].SetActive(false);
            }
            else
            {
                _NextBtn[i].SetActive(true);
            }
        }
    }

    void UpdateConsume()
    {
        PlaneSD plane = SaveData.GetInstance().GetPlaneItemDataWithID(_PlaneID);
        // The number of rows is the top level. With 5 rows, grade 5 or more shows the max state
        // and no costs.
        if (plane.Grade>= _UpDatalist.Count)
        {
            UpdateMaxStutas(true);
            return;
        }
        UpdateMaxStutas(false);

        for (int i = 0; i < _UpDatalist.Count; i++)
        {
            // The costs shown belong to the row whose Level is one above the saved grade. For
            // example, grade 2 shows the Level 3 row.
            if (_UpDatalist[i].Level== plane.Grade+1)
            {
                for (int j = 0; j < _UpDatalist[i].Consume.Count; j++)
                {
                    ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(_UpDatalist[i].Consume[j].ObjectID);
                    if (objectData!=null)
                    {
                        GameObject item;
                        // Existing children are reused and only the missing rows are instantiated,
                        // so repeated redraws don't pile up rows.
                        if (j >= _ConsumeContent.childCount)
                        {
                            item = Instantiate(_ConsumeItemPrefab, _ConsumeContent);
                            item.GetComponent<UIImgText>().UpdateUI(objectData.Icon, _UpDatalist[i].Consume[j].Count);
                        }
                        else
                        {
                            item = _ConsumeContent.GetChild(j).gameObject;
                            item.SetActive(true);
                            item.GetComponent<UIImgText>().UpdateUI(objectData.Icon, _UpDatalist[i].Consume[j].Count);
                        }

                    }

                }
                // Rows beyond this level's costs are left from a costlier level or plane: hidden.
                for (int j = _UpDatalist[i].Consume.Count; j < _ConsumeContent.childCount; j++)
                {
                    _ConsumeContent.GetChild(j).gameObject.SetActive(false);
                }
            }
        }
    }

    void UpdateGradeText(string grade)
    {
        var colorData = ConfigData.GetInstance().GetGradientColorWithKey(grade);
        _GradeText.text = grade;
        // Both gradient colors come from config, keyed by the grade string.
        _GradeText.transform.GetComponent<Gradient>().TopColor = ToolsHelper.Color16ToRGBA(colorData.Top);
        _GradeText.transform.GetComponent<Gradient>().BottomColor = ToolsHelper.Color16ToRGBA(colorData.Bottom);
    }

    void UpdatePlaneGrade()
    {
        PlaneSD plane = SaveData.GetInstance().GetPlaneItemDataWithID(_PlaneID);
        _PlaneGrade.text = plane.Grade.ToString();
    }

    /// <summary>
    /// 更新战机属性
    /// </summary>
    /// <param name="step">属性成长值</param>
    void UpdatePlaneAttr(float[] step)
    {
        PlaneSD plane = SaveData.GetInstance().GetPlaneItemDataWithID(_PlaneID);

        // Loops over the saved stats, so step and _PlaneAttr need at least as many entries.
        for (int i = 0; i < plane.Attr.Length; i++)
        {
            UpdatePlaneAttrStarValue(i, plane.Attr[i]);
            UpdatePlaneAttrBarValue(i, plane.Attr[i], step[i]);

        }
    }

    /// <summary>
    /// 更新属性值
    /// </summary>
    void UpdatePlaneAttrStarValue(int i, float value)
    {
        // Normalizes the value against the stat ceiling. For example, 60 with a ceiling of 100
        // gives 0.6.
        float val = value / Constants.Plane_Attr_Value_Max;
        // Set to 0 first so each redraw animates outward from the center over 0.5 seconds.
        _PlaneAttrStar.VerticesDistances[i] = 0;
        // The lambdas capture the parameter i, which is a separate variable for each call, so each
        // tween writes only its own vertex.
        DOTween.To(() => _PlaneAttrStar.VerticesDistances[i], x =>
        {
            _PlaneAttrStar.VerticesDistances[i] = x;
        }, val, 0.5f);
    }

    void UpdatePlaneAttrBarValue(int i, float value, float step)
    {
        float val = value / Constants.Plane_Attr_Value_Max;
        _PlaneAttr[i]._Image.fillAmount = 0;
        DOTween.To(() => _PlaneAttr[i]._Image.fillAmount, x =>
        {
            _PlaneAttr[i]._Image.fillAmount = x;
        }, val, 0.5f);
        // The plus label shows how much one more level adds to this stat.
        _PlaneAttr[i]._Add.text = "+" + step.ToString();
    }

    /// <summary>
    /// 更新名字
    /// </summary>
    void UpdatePlaneName(string name)
    {
        _PlaneName.text = name;
    }

    /// <summary>
    /// 更新出战按钮
    /// </summary>
    void UpdateBattleText()
    {
        // Compares with the saved active plane to choose which of the two battle labels to show.
        if (PlaneID == SaveData.GetInstance().GetGameOtherData().NowPlaneID)
        {
            _BattleText[0].transform.gameObject.SetActive(false);
            _BattleText[1].transform.gameObject.SetActive(true);
        }
        else
        {
            _BattleText[0].transform.gameObject.SetActive(true);
            _BattleText[1].transform.gameObject.SetActive(false);
        }
    }

    public void ClickBattleBtn()
    {
        AudioController.GetInstance().PlaySound("Chuzhan");
        // Makes this plane the one used in battle, saves it, and broadcasts the ID through the
        // battle notification.
        SaveData.GetInstance().GetGameOtherData().NowPlaneID = _PlaneID;
        SaveData.GetInstance().SaveGameOtherData();
        UpdateBattleText();

        NCEventArgs msg = new NCEventArgs();
        msg.IntData = _PlaneID;
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_Battle, msg);

    }




    public void ClickLevelUpBtn()
    {
        PlaneCD plane = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        PlaneSD planeSD = SaveData.GetInstance().GetPlaneItemDataWithID(_PlaneID);
        bool stutas = true;
        // Indexes the table by current grade, so grade 2 reads row 2, the third row. This matches
        // the displayed Level grade+1 row when rows are stored in level order from 1. The button
        // is disabled at max grade, which keeps this index inside the list.
        for (int i = 0; i < _UpDatalist[planeSD.Grade].Consume.Count; i++)
        {
            int needCount = _UpDatalist[planeSD.Grade].Consume[i].Count;
            int hasCount = SaveData.GetInstance().GetSpecialPropDataWithID(_UpDatalist[planeSD.Grade].Consume[i].ObjectID).Count;
            // Stops at the first cost that isn't covered and prompts for that item. Nothing has
            // been taken yet, because spending starts only after every cost passes.
            if (hasCount<needCount)
            {
                UILayer.ShowPromptDialog(_UpDatalist[planeSD.Grade].Consume[i].ObjectID);
                stutas = false;
                return;
            }
        }

        if (stutas)
        {
            for (int i = 0; i < _UpDatalist[planeSD.Grade].Consume.Count; i++)
            {
                int Count = _UpDatalist[planeSD.Grade].Consume[i].Count;
                // A cost is removed by adding a negative count, and each change is saved as it is
                // made.
                SaveData.GetInstance().AddSpecialPropAndSave(_UpDatalist[planeSD.Grade].Consume[i].ObjectID, -Count);
                // Spending gold, badges or gems also advances the matching daily task by the
                // amount spent.
                if (_UpDatalist[planeSD.Grade].Consume[i].ObjectID == (int)ObjectsID.Objects_Gold_ID)
                {
                    SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGolds, Count);
                }
                else if (_UpDatalist[planeSD.Grade].Consume[i].ObjectID == (int)ObjectsID.Objects_Badge_ID)
                {
                    SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseXunzs, Count);
                }
                else if (_UpDatalist[planeSD.Grade].Consume[i].ObjectID == (int)ObjectsID.Objects_Gem_ID)
                {
                    SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems, Count);
                }
            }



            planeSD.Grade += 1;
            for (int i = 0; i < planeSD.Attr.Length; i++)
            {
                // Each stat grows by its config step. For example, 40 with a step of 5 becomes 45.
                planeSD.Attr[i] += plane.AttrStep[i];
            }
            // The plane data is saved once, after the grade and all stats have changed.
            SaveData.GetInstance().SavePlane();
            UpdatePlaneGrade();
            UpdatePlaneAttr(plane.AttrStep);
            // If this was the last level, UpdateConsume switches the screen to the max state.
            UpdateConsume();
            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UpPlaneCount, 1);

            AudioController.GetInstance().PlaySound("PlaneUp");
        }

    }



    void UpdateMaxStutas(bool stutas)
    {
        // At max the cost container's parent is hidden and the max label shows. The plus labels
        // and the level-up button are turned off with them.
        _ConsumeContent.parent.gameObject.SetActive(!stutas);
        _MaxGradeText.SetActive(stutas);
        for (int i = 0; i < _PlaneAttr.Count; i++)
        {
            _PlaneAttr[i]._Add.transform.gameObject.SetActive(!stutas);
        }
        _LevelUpBtn.GetComponent<Button>().interactable = !stutas;
        _LevelUpBtn.GetComponent<ImageGray>().IsGray = stutas;
        _LevelUpBtn.GetComponentInChildren<Gradient>().IsGray= stutas;
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Destroy(this.gameObject);
    }

    public void ClickedPreviousBtn()
    {
        int nextid = GetNextPlane(_PlaneID, true);
        if (_PlaneID != nextid)
        {
            _PlaneID = nextid;
            // Start is reused to redraw everything for the new ID, including reloading its upgrade
            // table.
            Start();
        }
    }

    public void ClickedNext()
    {
        int nextid = GetNextPlane(_PlaneID, false);
        if (_PlaneID != nextid)
        {
            _PlaneID = nextid;
            Start();
        }
    }

    /// <summary>
    /// A step of false moves forward and true moves back, both wrapping. With bought IDs 1, 4, 7,
    /// forward from 7 gives 1 and back from 1 gives 7. An ID not among the bought planes comes back
    /// unchanged.
    /// </summary>
    int GetNextPlane(int curid, bool step)
    {
        int nextID = curid;
        List<PlaneSD> allplanList = SaveData.GetInstance().GetPlaneData();
        List<PlaneSD> buyplanList = new List<PlaneSD>();
        for (int i = 0; i < allplanList.Count; i++)
        {
            if (allplanList[i].IsBuy==true)
            {
                buyplanList.Add(allplanList[i]);
            }
        }
        for (int i = 0; i < buyplanList.Count; i++)
        {
            if (buyplanList[i].ID==curid)
            {
                if (!step)
                {
                    nextID = buyplanList[(i + 1) % buyplanList.Count].ID;
                }
                else
                {
                    // Adding Count keeps the index non-negative when i is 0.
                    nextID = buyplanList[(buyplanList.Count + (i - 1)) % buyplanList.Count].ID;
                }
            }
        }
        return nextID;
    }
    public int PlaneID
    {
        set { _PlaneID = value; }
        get { return _PlaneID; }
    }
}
