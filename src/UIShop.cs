using UnityEngine;
using UnityEngine.UI;

public class UIShop : MonoBehaviour
{
    public TableView _Table;

    /// <summary>
    /// Every time the shop opens, ShopFlag is cleared and saved before NMT_Update_ShopSuperscript is posted.
    /// </summary>
    private void Start()
    {
        SaveData.GetInstance().GetGameOtherData().ShopFlag = false;
        SaveData.GetInstance().SaveGameOtherData();

        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_ShopSuperscript);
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
