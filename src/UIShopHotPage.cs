/*
 * Hot shop tab that builds one titled section per title config entry and, inside it, one prop row
 * for every item config entry sharing the section's type ID. Each row receives its ID, name, icon,
 * prices and plane ID for the buy button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopHotPage : TablePage
{
    public Transform _Content;
    public GameObject _TitlePrefab;

    private void Start()
    {
        Init();
    }

    void Init()
    {
        List<ShopHotTitleDataCD> titleData=ConfigData.GetInstance().GetShopHotTitleData();
        List<ShopHotItemDataCD> itemData=ConfigData.GetInstance().GetShopHotItemData();

        for(int i=0;i<titleData.Count;i++)
        {
            GameObject go=Instantiate(_TitlePrefab,_Content);
            go.GetComponent<UIShopHotItem>().UpdateTitle(titleData[i].Title);
            // The whole item list is scanned for each title, so an item whose type matches no
            // title is never shown, and one matching two titles appears twice.
            for(int j=0;j<itemData.Count;j++)
            {
                if(titleData[i].TypeID==itemData[j].TypeID)
                {
                    GameObject item=Instantiate(go.GetComponent<UIShopHotItem>().GetItemPrefab(),go.GetComponent<UIShopHotItem>().GetContent());

                    item.GetComponent<UIShopHotPropItem>().PropID=itemData[j].ID;
                    item.GetComponent<UIShopHotPropItem>().UpdateName(itemData[j].Name);
                    item.GetComponent<UIShopHotPropItem>().UpdateIcon(itemData[j].Icon);
                    item.GetComponent<UIShopHotPropItem>().UpdateOldPrice(itemData[j].OldPrice);
                    // NewPrice is read as a pair: index 0 is the currency object ID, index 1 the
                    // amount.
                    item.GetComponent<UIShopHotPropItem>().UpdateNewPriceIcon(itemData[j].NewPrice[0]);
                    item.GetComponent<UIShopHotPropItem>().UpdateNewPrice(itemData[j].NewPrice[1]);
                    // A plane ID of 0 leaves the buy button as the prefab set it.
                    item.GetComponent<UIShopHotPropItem>().UpdateBuyBtn(itemData[j].PlaneID);
                }
            }
        }
    }
}
