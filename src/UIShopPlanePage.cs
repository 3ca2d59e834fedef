/*
 * Plane shop tab that instantiates one row per configured plane and sets only its plane ID, so
 * each row fills itself in its own Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopPlanePage : TablePage
{
    public GameObject _Content;
    public GameObject _ItemPrefab;

    void Start()
    {
        List<PlaneCD> info=ConfigData.GetInstance().GetShopPlaneItemData();
        for(int i=0;i<info.Count;i++)
        {
            GameObject item=Instantiate(_ItemPrefab,_Content.transform);
            item.GetComponent<UIShopPlaneItem>().PlaneID=info[i].ID;
        }
    }

    public void UpdateGradeList(string grade)
    {
        for(int i=0;i<_Content.transform.childCount;i++)
        {
            GameObject go=_Content.transform.GetChild(i).gameObject;
            UIShopPlaneItem shopPlaneItem=go.GetComponent<UIShopPlaneItem>();

            // An empty grade shows every row. Otherwise a row stays visible only if its grade text
            // equals the given grade exactly, so rows whose Start has not run yet still hold the
            // prefab's text.
            if(grade==string.Empty)
            {
                go.SetActive(true);
            }else
            {
                if(grade==shopPlaneItem._GradeText.text)
                {
                    go.SetActive(true);
                }else
                {
                    go.SetActive(false);
                }
            }
        }
    }
}
