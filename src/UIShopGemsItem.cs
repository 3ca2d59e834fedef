/*
 * Gem shop row that stores the purchase code, name, count and price from its config entry. It
 * fills the title, icon and price text only when the object ID resolves in the object config.
 * Buying calls the local pay result in the Windows or macOS editor and the platform payment
 * elsewhere, both keyed by the stored code.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopGemsItem : MonoBehaviour
{
    public Text _ObjNameText;
    public Image _IconImg;
    public Text _PriceText;

    string m_Code;
    string m_Name;
    int m_Count;
    string m_Price;

    public void SetItemData(ShopGemsItemCD data)
    {
        m_Code=data.Code;
        m_Name=data.Name;
        m_Count=data.Count;
        m_Price=data.Price;

        ObjectDataCD dc=ConfigData.GetInstance().GetObjectItemDataWithID(data.ObjectID);

        if(dc==null)
        {
            return;
        }

        _ObjNameText.text=data.Title;

        Sprite icon=new Sprite();
        icon=Resources.Load("Gems/"+data.Icon,icon.GetType())as Sprite;
        _IconImg.sprite=icon;
        _IconImg.SetNativeSize();

        _PriceText.text=data.PriceStr;
    }

    public void ClickBuyBtn()
    {
        if(Application.platform==RuntimePlatform.WindowsEditor||Application.platform==RuntimePlatform.OSXEditor)
        {
            Platform.LocalPayResult(m_Code);
        }else
        {
            Platform.Pay(m_Code,m_Price);
        }
    }
}
