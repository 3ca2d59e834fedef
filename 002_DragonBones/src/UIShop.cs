using UnityEngine;
using UnityEngine.UI;

public class UIShop : MonoBehaviour
{
    public TableView _Table;

    /// <summary>
    /// Every time the shop opens, ShopFlag is cleared and saved before notification 9 is posted.
    /// </summary>
    private void Start()
    {
        SaveData.GetInstance().GetGameOtherData().ShopFlag = false;
        SaveData.GetInstance().SaveGameOtherData();

        NotificationCenter.GetInstance().PostDispatchEvent(9u);
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Destroy(gameObject);
    }

    public void SetPageIndex(int index)
    {
        _Table.PageIndex=index;
    }
}
