/*
 * One selectable entry in a pack page list, showing an item's big icon and owned count. The page
 * that creates it sets ObjectID and SelectCallBackFunc right after instantiating, before Start
 * reads them. Start also joins the Toggle to its parent's ToggleGroup. A click reports the ID to
 * the page. On the pack-item notification the entry reads its saved count again. If the count is
 * zero or less, it reports 0 to the page and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPackItem : MonoBehaviour
{
    /// <summary>
    /// Receives the chosen object ID, or 0 when this entry has run out.
    /// </summary>
    public delegate void SelectCallBack(int objectid);

    public GameObject _Icon;
    public GameObject _Count;


    private int _ObjectID;
    private SelectCallBack _SelectCallBackFunc;

    void Awake()
    {
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_PackItem, UpdatePackItem);
    }

    void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_PackItem, UpdatePackItem);
    }


    void Start()
    {
        InitGroup();
        ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID);
        PackItemDataSD packItemData = SaveData.GetInstance().GetPackItemWithID(_ObjectID);
        // An item missing from config keeps the prefab's default icon and count.
        if (objectData == null) return;
        UpdateItemIcon(objectData.Icon);
        UpdateItemCount(packItemData.ObjectAttr.Count);
    }


    void UpdatePackItem(Notification msg)
    {
        NCEventArgs ncmsg = msg.param as NCEventArgs;
        PackItemDataSD packItemData = SaveData.GetInstance().GetPackItemWithID(_ObjectID);
        if (packItemData.ObjectAttr.Count <= 0)
        {
            // The entry is deactivated before the callback runs because the page then selects the
            // first active child. Destroy takes effect only at the end of the frame, so without
            // this step the emptied entry could be picked again.
            gameObject.SetActive(false);
            if (_SelectCallBackFunc != null)
            {
                _SelectCallBackFunc(0);
            }
            Destroy(this.gameObject);
            return;
        }
        ObjectDataCD objectData = ConfigData.GetInstance().GetObjectItemDataWithID(_ObjectID);
        // An ID with no config entry keeps the old icon and count, even though the saved count is
        // positive.
        if (objectData == null) return;
        UpdateItemIcon(objectData.Icon);
        UpdateItemCount(packItemData.ObjectAttr.Count);
    }


    void UpdateItemIcon(string icon)
    {
        Sprite sp = new Sprite();
        sp = Resources.Load($"Icon/Big/{icon}", sp.GetType()) as Sprite;
        _Icon.GetComponent<Image>().sprite = sp;
    }


    public void UpdateItemCount(int count)
    {
        _Count.GetComponent<Text>().text = count.ToString();
    }


    public void SetSelectStutas(bool stutas)
    {
        this.gameObject.GetComponent<Toggle>().isOn = stutas;
    }


    void InitGroup()
    {
        // The parent is the page's content container. Its ToggleGroup keeps only one entry
        // switched on.
        this.gameObject.GetComponent<Toggle>().group = this.transform.parent.GetComponent<ToggleGroup>();
    }

    public void ClickItem()
    {
        if (_SelectCallBackFunc!=null)
        {
            _SelectCallBackFunc(_ObjectID);
        }
    }


    public int ObjectID
    {
        get { return _ObjectID; }
        set { _ObjectID = value; }
    }


    public SelectCallBack SelectCallBackFunc
    {
        get { return _SelectCallBackFunc; }
        set { _SelectCallBackFunc = value; }
    }


}
