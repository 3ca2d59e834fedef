/*
 * Root of the pack screen. It opens the table on page 0 and lets the pages show or hide the
 * attribute bar. On back it clears the new mark on every saved pack item, saves once, and destroys
 * the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPack : MonoBehaviour
{
    public TableView _Table;
    public GameObject _AttrBar;


    void Start()
    {
        _Table.PageIndex = 0;
    }


    public void SetAttrBarActive(bool stutas)
    {
        _AttrBar.SetActive(stutas);
    }


    public void ClickBackBtn()
    {
        var packList = SaveData.GetInstance().GetPackItemList();
        for (int i = 0; i < packList.Count; i++)
        {
            if (packList[i].IsNew)
            {
                packList[i].IsNew = false;
            }
        }
        SaveData.GetInstance().SavePackData();

        AudioController.GetInstance().PlaySound("BackBtn");
        Destroy(this.gameObject);
    }
}
