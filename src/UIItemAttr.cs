/*
 * Shows the details panel for one pack item and offers sell and use actions for it. It listens for
 * the pack-attribute notification, whose integer payload is an object ID. UpdateAttr looks that ID
 * up in the config data and fills in the big icon, the name, the owned count from the save data,
 * the description, the currency icon and the unit sale price. The listener is added in Awake and
 * removed in OnDestroy, so it lives as long as the component.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIItemAttr : MonoBehaviour
{
    public Image _ObjectIcon;
    public Text _ObjectName;
    public Text _ObjectCount;
    public Text _ObjectTips;
    public Image _SoldImg;
    public Text _SoldPrice;

    /// <summary>
    /// Holds the last ID that had a config entry. It is 0 until the first successful update.
    /// </summary>
    private int _ObjectID;


    private void Awake()
    {
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_PackAttr, NMTUpdate);
    }


    private void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_PackAttr, NMTUpdate);
    }


    private void NMTUpdate(Notification msg)
    {
        // A message whose payload is not an NCEventArgs is ignored.
        NCEventArgs ncmsg = msg.param as NCEventArgs;
        if (ncmsg != null)
        {
            UpdateAttr(ncmsg.IntData);
        }
    }

    void UpdateAttr(int objectid)
    {
        ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(objectid);
        // An ID with no config entry, including 0, leaves the previous item's details and ID, so
        // sell and use act on the item shown.
        if (objectData == null) return;
        _ObjectID = objectid;

        UpdateIcon(objectData.Icon);
        UpdateName(objectData.Name);
        UpdateCount(objectid);
        UpdateTips(objectData.Content);
        // TypePrice is itself an object ID, the currency the item sells for, so UpdateSoldImg
        // looks up that object's icon.
        UpdateSoldImg(objectData.TypePrice);
        UpdateSoldPrice(objectData.SoldPrice);
    }


    void UpdateIcon(string icon)
    {
        Sprite sp = new Sprite();
        sp = Resources.Load($"Icon/Big/{icon}", sp.GetType()) as Sprite;
        _ObjectIcon.sprite = sp;
    }


    void UpdateName(string name)
    {
        _ObjectName.text = name;
    }


    void UpdateCount(int objectid)
    {
        PackItemDataSD packItemData = SaveData.GetInstance().GetPackItemWithID(objectid);
        // The count comes from the saved pack data, not from config, so it reflects what the
        // player holds now.
        _ObjectCount.text = packItemData.ObjectAttr.Count.ToString();
    }


    void UpdateTips(string tips)
    {
        _ObjectTips.text = tips;
    }


    void UpdateSoldImg(int id)
    {
        ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(id);
        // A currency ID with no config entry keeps whatever currency icon was shown before.
        if (objectData == null) return;
        Sprite sp = new Sprite();
        sp = Resources.Load($"Icon/Small/{objectData.Icon}", sp.GetType()) as Sprite;
        _SoldImg.sprite = sp;
        // Resizes the image to the sprite's pixel size, so currency icons of different sizes show
        // at their own size.
        _SoldImg.SetNativeSize();
    }


    void UpdateSoldPrice(int price)
    {
        _SoldPrice.text = price.ToString();
    }


    public void ClickedSlodBtn()
    {
        AudioController.GetInstance().PlaySound("UISoldProp");
        UILayer.ShowSoldDialog(_ObjectID);
    }


    public void ClickedUseBtn()
    {
        AudioController.GetInstance().PlaySound("UITabPage");
        // Config is read again here so that the plane dialog gets the Goto value of the item
        // currently shown.
        ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID);
        if (objectData == null) return;
        UILayer.ShowPlaneDialog(objectData.Goto);
    }
}
