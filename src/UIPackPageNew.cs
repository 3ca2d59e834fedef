/*
 * Table page listing only saved pack items that are marked new and have a non-zero count. The pack
 * screen's back button clears these marks. Entries get this page's selection callback and the
 * first one is pre-selected. The entry count shows or hides the attribute bar. Selections reach
 * the details panel through the pack-attribute notification.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPackPageNew : TablePage
{
    public GameObject _Content;
    public GameObject _PackItemPrefab;

    private int _Count;
    private int _SelObjectID;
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
            // Only a count of exactly 0 is skipped here, where the all-items page skips any count
            // of 0 or less.
            if (packList[i].ObjectAttr.Count == 0) continue;
            // Only items still flagged new get an entry. ClickBackBtn on UIPack clears this flag
            // and saves.
            if (packList[i].IsNew)
            {
                GameObject packItem = Instantiate(_PackItemPrefab, _Content.transform);
                packItem.name = _SelObjectID.ToString();
                packItem.GetComponent<UIPackItem>().ObjectID = packList[i].ObjectAttr.ObjectID;
                packItem.GetComponent<UIPackItem>().SelectCallBackFunc = PackItemSelectCallFunc;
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
        if (objectid != 0)
        {
            _SelObjectID = objectid;
            NCEventArgs msg = new NCEventArgs();
            msg.IntData = _SelObjectID;
            NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr, msg);
        }
        else
        {
            // One fewer entry remains. The loop below hands the selection to the first entry still
            // active.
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
            // Runs only when every entry is gone or inactive, so the bar follows the reduced
            // count.
            ShowAttrBar();
        }
    }

    public override void TablePageChange()
    {
        base.TablePageChange();
        NCEventArgs msg = new NCEventArgs();
        msg.IntData = _SelObjectID;
        // The remembered selection is posted again on page switch, so the details panel shows this
        // page's item rather than another page's.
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
