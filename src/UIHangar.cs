/*
 * Builds a list with one UIHangarPlaneItem per shop plane from ConfigData and filters it by grade.
 * Start creates the items under _Content and gives each its plane ID, and each item fills itself
 * in its own Start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIHangar : MonoBehaviour
{
    public GameObject _Content;
    public GameObject _ItemPrefab;

    // Use this for initialization
    void Start()
    {
        List<PlaneCD> list = ConfigData.GetInstance().GetShopPlaneItemData();
        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(_ItemPrefab, _Content.transform);
            go.GetComponent<UIHangarPlaneItem>().PlaneID = list[i].ID;
        }
    }

    /// <summary>
    /// An empty grade shows every item. Otherwise only items whose shown grade text equals grade
    /// stay active. Only children already under _Content are checked.
    /// </summary>
    public void UpdateGradeList(string grade)
    {
        for (int i = 0; i < _Content.transform.childCount; i++)
        {
            GameObject go = _Content.transform.GetChild(i).gameObject;
            UIHangarPlaneItem item = go.GetComponent<UIHangarPlaneItem>();
            if (grade == string.Empty)
            {
                go.SetActive(true);
            }
            else if (grade == item._GradeText.text)
            {
                go.SetActive(true);
            }
            else
            {
                go.SetActive(false);
            }
        }
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Destroy(gameObject);
    }
}
