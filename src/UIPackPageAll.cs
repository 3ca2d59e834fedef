/*
 * Table page listing every saved pack item with a positive count. CreatePackItem spawns one entry
 * per item, hands each entry this page's selection callback, pre-selects the first, and counts the
 * entries. That count decides whether the pack screen's attribute bar is visible. A selection
 * posts the pack-attribute notification so the details panel follows it. When an entry runs out it
 * reports 0, and the first entry still active takes the selection.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIPackPageAll : TablePage
{
    public GameObject _Content;
    public GameObject _PackItemPrefab;

    /// <summary>
    /// 0 means nothing is selected yet. Entries also use 0 to signal that they ran out.
    /// </summary>
    private int _SelObjectID;
    /// <summary>
    /// Number of entries still listed. It drives whether the attribute bar is shown.
    /// </summary>
    private int _Count;

    // Start is called before the first frame update
    void Start()
    {
        CreatePackItem();
    }

    void CreatePackItem()
    {
        _Count = 0;
        List<PackItemDataSD> packList = SaveData.GetInstance().GetPackItemList();
        for (int i = 0; i < packList.Count; i++)
        {
            if (packList[i].ObjectAttr.Count <= 0) continue;
            GameObject packItem = Instantiate(_PackItemPrefab, _Content.transform);
            packItem.name = packList[i].ObjectAttr.ObjectID.ToString();
            packItem.GetComponent<UIPackItem>().ObjectID = packList[i].ObjectAttr.ObjectID;
            packItem.GetComponent<UIPackItem>().SelectCallBackFunc = PackItemSelectCallFunc;
            // Only the first qualifying item is pre-selected.
            if (_SelObjectID == 0)
            {
                _SelObjectID = packList[i].ObjectAttr.ObjectID;
                packItem.GetComponent<UIPackItem>().SetSelectStutas(true);
            }
            _Count++;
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
            _Count -= 1;
            // Entries are scanned in sibling order. The emptied entry is already inactive, so with
            // A emptied out of A, B, C, entry B is selected.
            for (int i = 0; i < _Content.transform.childCount; i++)
            {
                var child = _Content.transform.GetChild(i);
                if (child.gameObject.activeSelf==true)
                {
                    child.GetComponent<UIPackItem>().SetSelectStutas(true);
                    _SelObjectID = child.GetComponent<UIPackItem>().ObjectID;
                    return;
                }
            }
            // Reached only when no active entry remains. The bar then hides if _Count has dropped
            // to 0.
            ShowAttrBar();
        }
    }

    public override void TablePageChange()
    {
        base.TablePageChange();
        NCEventArgs msg = new NCEventArgs();
        msg.IntData = _SelObjectID;
        // Each page keeps its own selection, so posting it again makes the shared details panel
        // match this page.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr, msg);
        ShowAttrBar();
    }


    void ShowAttrBar()
    {
        if (_Count!=0)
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
