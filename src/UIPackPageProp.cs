/*
 * Table page listing saved pack items that have a non-zero count and a config entry.
 * CreatePackItem spawns an entry for each such item, gives it this page's selection callback,
 * pre-selects the first and counts them. The count decides whether the pack screen's attribute bar
 * is visible. Selecting an entry posts the pack-attribute notification. When an entry runs out and
 * reports 0, the first entry still active is selected instead.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPackPageProp : TablePage
{
    public GameObject _Content;
    public GameObject _PackItemPrefab;

    private int _SelObjectID;
    private int _Count;
    // Start is called before the first frame update
    void Start()
    {
        CreatePackItem();
    }

    void CreatePackItem()
    {
        List<PackItemDataSD> packList = SaveData.GetInstance().GetPackItemList();
        for (int i = 0; i < packList.Count; i++)
        {
            if (packList[i].ObjectAttr.Count == 0) continue;
            // Items with no config data are left out, so every listed entry has an icon and
            // details to show.
            var objectData = ConfigData.GetInstance().GetObjectItemDataWithID(packList[i].ObjectAttr.ObjectID);
            if (objectData!=null)
            {
                GameObject packItem = Instantiate(_PackItemPrefab, _Content.transform);
                packItem.name = _SelObjectID.ToString();
                packItem.GetComponent<UIPackItem>().ObjectID = packList[i].ObjectAttr.ObjectID;
                packItem.GetComponent<UIPackItem>().SelectCallBackFunc = PackItemSelectCallFunc;
                // The first item that passes both checks becomes the initial selection.
                if (_SelObjectID == 0)
                {
                    _SelObjectID = packList[i].ObjectAttr.ObjectID;
                    packItem.GetComponent<UIPackItem>().SetSelectStutas(true);
                }
                _Count++;
            }
        }
        ShowAttrBar();

    }

    void PackItemSelectCallFunc(int objectid)
    {
        if (objectid!=0)
        {
            _SelObjectID = objectid;
            NCEventArgs msg = new NCEventArgs();
            msg.IntData = _SelObjectID;
            NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr, msg);
        }
        else
        {
            // The emptied entry reported 0. It has already deactivated itself, so the scan below
            // skips it.
            _Count -= 1;
            for (int i = 0; i < _Content.transform.childCount; i++)
            {
                var child = _Content.transform.GetChild(i);
                if (child.gameObject.activeSelf == true)
                {
                    child.GetComponent<UIPackItem>().SetSelectStutas(true);
                    _SelObjectID = child.GetComponent<UIPackItem>().ObjectID;
                    return;
                }
            }
            // Reached only when no active entry is left. If the count has reached 0, the bar is
            // hidden.
            ShowAttrBar();
        }
    }

    public override void TablePageChange()
    {
        base.TablePageChange();
        NCEventArgs msg = new NCEventArgs();
        msg.IntData = _SelObjectID;
        // Posting the page's own selection again keeps the shared details panel in step when tabs
        // switch.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr, msg);
        ShowAttrBar();
    }


    void ShowAttrBar()
    {
        if (_Count != 0)
        {
            // Needs the UIPack component on the transform three levels above this page.
            transform.parent.parent.parent.gameObject.GetComponent<UIPack>().SetAttrBarActive(true);
        }
        else
        {
            transform.parent.parent.parent.gameObject.GetComponent<UIPack>().SetAttrBarActive(false);
        }
    }
}
