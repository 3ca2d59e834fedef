/*
 * Drives a tab bar built from toggles, where each PageItem pairs a title toggle with its page and
 * an optional corner flag. ClickTable is given a title toggle's transform and acts only if that
 * toggle is on. It colors that title's Label with the selected color and the others with the
 * normal color, then shows its page and hides the rest. Finally it reports the tab's list position
 * to the callback stored by InitPage.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Table : MonoBehaviour
{
    public delegate void ClickCallBack(int index);
    ClickCallBack _ClickCallBackFunc;

    public Color _SelColor;
    public Color _NormalColor;

    [System.Serializable]
    public class PageItem
    {
        public GameObject _Tile; //标题
        public GameObject _Page; //页面
        public GameObject _Flag; //角标
    }

    public List<PageItem> _TableList = new List<PageItem>();

    void Start()
    {

    }

    public void ClickTable(Transform transform)
    {
        if(transform.GetComponent<Toggle>().isOn)
        {
            UpdateTileTextColor(transform);
            ShowPage(transform);
            if(_ClickCallBackFunc != null)
                _ClickCallBackFunc(GetSelTableIndex(transform));
        }
    }
    //更新标题颜色
    void UpdateTileTextColor(Transform transform)
    {
        for (int i = 0; i < _TableList.Count;i++)
        {
            // Find searches direct children only, so the label must be a child named Label; titles
            // without one are left uncolored.
            Transform text = _TableList[i]._Tile.transform.Find("Label");

            if (text == null)
                continue;

            if (transform == _TableList[i]._Tile.transform)
                text.GetComponent<Text>().color = _SelColor;
            else
                text.GetComponent<Text>().color = _NormalColor;
        }
    }


    //显示页
    private void ShowPage(Transform transform)
    {
        for (int i = 0; i < _TableList.Count; i++)
        {
            if (transform == _TableList[i]._Tile.transform)
                _TableList[i]._Page.SetActive(true);
            else
                _TableList[i]._Page.SetActive(false);
        }
    }

    public void ShowFlag(Transform transform, bool show)
    {
        for(int i = 0; i < _TableList.Count;i++)
        {
            if(transform == _TableList[i]._Tile.transform) 
                if(_TableList[i]._Flag)
                    _TableList[i]._Flag.SetActive(show);
        }
    }

    public void InitPage(int index, ClickCallBack cb)
    {
        if (index >= _TableList.Count)
            return;

        _ClickCallBackFunc = cb;
        // Selection only takes effect if this title's toggle is already on, otherwise ClickTable
        // does nothing; a negative index reaches the list indexer, which throws.
        ClickTable(_TableList[index]._Tile.transform);
    }


    public Transform GetTableTransform(int index)
    {
        if (index >= _TableList.Count)
            return null;

        return _TableList[index]._Tile.transform;
    }

	int GetSelTableIndex(Transform transform)
    {
        for(int i = 0; i < _TableList.Count;i++)
        {
            if (transform == _TableList[i]._Tile.transform)
                return i;
        }

        // A transform that matches no title reports position 0, the same as the first tab.
        return 0;
    }
    
}
