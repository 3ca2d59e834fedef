/*
 * Tab view whose pages are created lazily. Each TableItem pairs a title toggle and its _Index with
 * a page prefab, and the page is instantiated under _Content the first time its toggle is on.
 * ChangeTitleCall refreshes the title colors, then shows the page of each toggle that is on and
 * hides the others, calling TablePageChange on each page it shows. PageIndex reads the index from
 * the toggles, and writing it switches on the toggle with that _Index and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;


public class TableView : MonoBehaviour
{
    [System.Serializable]
    public class TableItem
    {
        public int _Index;
        public GameObject _Title;        //标题
        public GameObject _PagePrefab;   //页面预置件
        GameObject _Page;   //页面
        public GameObject Page
        {
            get { return _Page; }
            set { _Page = value; }
        } 
    };
    public GameObject _Content;
    public List<TableItem> _TableList = new List<TableItem>();

    /// <summary>
    /// When the label has a Gradient, index 0 is the top color and index 1 the bottom color; plain
    /// Text labels use index 0 only.
    /// </summary>
    public Color[] _SelectColor = new Color[2];
    public Color[] _NormalColor = new Color[2];
    private int _PageIndex = 0;
    /// <summary>
    /// 页面索引
    /// </summary>
    public int PageIndex
    {
        get { return GetPageIndex(); }
        set { SetPageIndex(value); }
    }
    void Start()
    {

    }

    public void ChangeTitleCall()
    {
        UpdateTitleTextColor();
        UpdatePage();
    }

    //设置角标
    public void SetSuperscript(int page, bool stutas)
    {
        for(int i = 0; i < _TableList.Count;i++)
        {
            Transform flag = _TableList[i]._Title.transform.Find("Flag");
            // page is a position in _TableList, not an item's _Index.
            if (flag != null && i == page)
            {
                flag.gameObject.SetActive(stutas);
            }
        }
    }


    //更新标题颜色
    void UpdateTitleTextColor()
    {
        foreach (TableItem item in _TableList)
        {
            Transform text = item._Title.transform.Find("Background/Label");

            if (text == null)
                continue;

            //渐变处理组件
            Gradient _gradient = text.GetComponent<Gradient>();
            if (_gradient != null)
            {
                if (item._Title.GetComponent<Toggle>().isOn)
                {
                    _gradient.TopColor = _SelectColor[0];
                    // BottomColor's setter marks the mesh dirty and TopColor's does not, so
                    // setting the bottom color last makes the rebuild use both new colors.
                    _gradient.BottomColor = _SelectColor[1];
                }
                else
                {
                    _gradient.TopColor = _NormalColor[0];
                    _gradient.BottomColor = _NormalColor[1];
                }
            }
            else
            {
                if (item._Title.GetComponent<Toggle>().isOn)
                    text.GetComponent<Text>().color = _SelectColor[0];
                else
                    text.GetComponent<Text>().color = _NormalColor[0];
            }
        }
    }

    //更新页面
    void UpdatePage()
    {
        foreach (TableItem item in _TableList)
        {
            // Items without a prefab are skipped even when their toggle is on.
            if (item._PagePrefab == null)
                continue;

            if (item._Title.GetComponent<Toggle>().isOn)
            {
                //显示页面

                if (item.Page != null)
                    item.Page.SetActive(true);
                else
                    item.Page = Instantiate(item._PagePrefab, _Content.transform);

                // The page root must carry a TablePage component; otherwise GetComponent returns
                // null and this call throws.
                item.Page.GetComponent<TablePage>().TablePageChange();
            }
            else
            {
                //隐藏页面
                if (item.Page != null)
                    item.Page.SetActive(false);
            }
        }
    }

    //设置标题索引
    void SetPageIndex(int index)
    {
        foreach (TableItem item in _TableList)
        {
            if (item._Index == index)
            {
                item._Title.GetComponent<Toggle>().isOn = true;
                _PageIndex = index;
            }
        }

        ChangeTitleCall();
    }

    //获取标题索引
    int GetPageIndex()
    {
        foreach (TableItem item in _TableList)
        {
            // If several toggles are on, the last one in the list wins; if none is on, the
            // previously stored index is returned.
            if (item._Title.GetComponent<Toggle>().isOn)
            {
                _PageIndex = item._Index;
            }
        }

        return _PageIndex;
    }
}
