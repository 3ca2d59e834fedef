/*
 * Dialog for selling part or all of one pack item. ObjectID must be set before Start, which takes
 * the saved count as the maximum and starts the chosen amount there. Buttons step the amount down
 * or up, or jump to 1 or to the maximum. OK removes the amount from the pack and saves. It pays
 * out unit price times amount through the reward dialog and posts notifications so the details
 * panel and the list entries refresh. Then it closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UISoldDialog : MonoBehaviour
{
    public Image _Icon;
    public Text _Count;

    private int _MaxCount;
    private int _CurCount;
    private int _ObjectID;

    // Start is called before the first frame update
    void Start()
    {
        PackItemDataSD packItem = SaveData.GetInstance().GetPackItemWithID(_ObjectID);
        _MaxCount = packItem.ObjectAttr.Count;
        // Defaults to selling everything held.
        _CurCount = _MaxCount;
        UpdateIcon();

        UpdateCount();
    }


    void UpdateIcon()
    {
        ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID);
        if (objectData == null) return;
        Sprite sp = new Sprite();
        sp = Resources.Load($"Icon/Big/{objectData.Icon}", sp.GetType()) as Sprite;
        _Icon.sprite = sp;
        _Icon.SetNativeSize();
    }


    void UpdateCount()
    {
        _Count.text = _CurCount.ToString();
    }


    public void ClickedSubBtn()
    {
        // Clamped at 0, so with 1 selected a subtract gives 0.
        if (--_CurCount <= 0)
        {
            _CurCount = 0;
        }
        UpdateCount();
        AudioController.GetInstance().PlaySound("AddSubBtn");
    }
    public void ClickedAddBtn()
    {
        // Clamped at the held count, so with 5 held an add at 5 stays at 5.
        if (++_CurCount >= _MaxCount)
        {
            _CurCount = _MaxCount;
        }
        UpdateCount();
        AudioController.GetInstance().PlaySound("AddSubBtn");
    }
    public void ClickedMinBtn()
    {
        // The minimum button jumps to 1, not 0.
        _CurCount = 1;
        UpdateCount();
        AudioController.GetInstance().PlaySound("AddSubBtn");
    }
    public void ClickedMaxBtn()
    {
        _CurCount = _MaxCount;
        UpdateCount();
        AudioController.GetInstance().PlaySound("AddSubBtn");
    }


    public void ClickedOKBtn()
    {
        AudioController.GetInstance().PlaySound("UISoldProp");
        ObjectDataCD objectdata = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID);
        if (objectdata == null) return;
        // For example, 3 units at 20 each pay 60 of the currency named by TypePrice.
        int price = objectdata.SoldPrice * _CurCount;
        List<ObjectData> result = new List<ObjectData>();
        ObjectData reward = new ObjectData();
        // The reward's object ID is the currency item, so the reward dialog shows that currency.
        reward.ObjectID = objectdata.TypePrice;
        reward.Count = price;
        result.Add(reward);

        // The sold amount is taken from the pack by adding a negative count.
        SaveData.GetInstance().AddPackItem(_ObjectID,-_CurCount);
        SaveData.GetInstance().SavePackData();

        UILayer.ShowRewardDialog(result);

        NCEventArgs pakcmsg = new NCEventArgs();
        pakcmsg.IntData = _ObjectID;
        // The attribute update redraws the details panel's count. The pack-item update makes every
        // list entry read its count again and remove itself if that count reached zero.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr, pakcmsg);
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackItem, pakcmsg);

        ClickedCloseBtn();
    }
    public void ClickedCloseBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        Destroy(this.gameObject);
    }

    public int ObjectID
    {
        get { return _ObjectID; }
        set { _ObjectID = value; }
    }
}
