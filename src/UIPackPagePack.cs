/*
 * Table page that creates no entries. CreatePackItem only refreshes the attribute bar, and with
 * _Count at 0 the bar is hidden. Switching to this page posts its remembered selection to the
 * details panel.
 */
using UnityEngine;

public class UIPackPagePack : TablePage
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
        // No entries are created, so _Count is still 0 and this call hides the attribute bar.
        ShowAttrBar();
    }

    void PackItemSelectCallFunc(int objectid)
    {
        if (objectid == 0) 
        {
            _SelObjectID = objectid;
            NCEventArgs msg = new NCEventArgs();
            msg.IntData = _SelObjectID;
            NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr, msg);
        }
        else
        {
            _Count -= 1;
            // Selects the first entry under _Content that is still active, if there is one.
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
            ShowAttrBar();
        }
    }

    public override void TablePageChange()
    {
        base.TablePageChange();
        NCEventArgs msg = new NCEventArgs();
        msg.IntData = _SelObjectID;
        // While _SelObjectID is 0 the details panel keeps its previous item, because 0 has no
        // config entry.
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
