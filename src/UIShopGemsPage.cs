/*
 * Gem shop tab that at start instantiates one row per configured gem item under the content
 * object, names each row by its config ID and passes it its entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShopGemsPage : TablePage
{
    public GameObject _Content;
    public GameObject _ItemPrefab;

    private void Start()
    {
        List<ShopGemsItemCD> info=ConfigData.GetInstance().GetShopGemsItemData();
        Debug.Log(info.Count);
        for(int i=0;i<info.Count;i++)
        {
            GameObject item=Instantiate(_ItemPrefab,_Content.transform);
            item.name=info[i].ID.ToString();
            item.GetComponent<UIShopGemsItem>().SetItemData(info[i]);
        }
    }
}
