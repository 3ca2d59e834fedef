/*
 * A dialog for buying one plane, whose ID must be set before Start. Start shows held against
 * required fragments and up to two prices. It then clones the buy-button template once per price
 * currency and wires each clone to BuyBtnCallBackFunc. The callback completes the purchase either
 * with fragments alone or by paying for the missing fragments in the chosen currency. It then
 * saves, posts update notifications and destroys the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBuyPlaneDailog : MonoBehaviour
{
    public UIMachine _PlaneMachine;

    public GameObject _BuyBtn;

    public Text _FragmentCount;

    public Image[] _PriceIcon = new Image[2];
    public Text[] _Price = new Text[2];
    public Text[] _NowPrice = new Text[2];

    private int _PlaneID;

    public int PlaneID
    {
        get { return _PlaneID; }
        set { _PlaneID = value; }
    }

    // Use this for initialization
    void Start()
    {
        _PlaneMachine.PlaneID = _PlaneID;
        _PlaneMachine.Scale = 100f;

        // Without shop config for the ID, nothing is filled and UpdateBuyBtn is skipped, so the
        // original template button stays in place.
        PlaneCD data = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        if (data == null)
        {
            return;
        }

        UpdateFragmentCount(data.FragmentID, data.FragmentCount);
        UpdatePrice(data);
        UpdateBuyBtn(data);
    }

    private void UpdateFragmentCount(int id, int count)
    {
        PackItemDataSD item = SaveData.GetInstance().GetPackItemWithID(id);
        // Shows held against required, for example 12 held of 30 gives "12/30". The char '/' is
        // appended as text because the left operand is already a string.
        _FragmentCount.text = item.ObjectAttr.Count.ToString() + '/' + count;
    }

    /// <summary>
    /// Fills one slot per price type, up to the two slots that exist. Price types beyond two are
    /// not shown, and unused slots have their parent hidden.
    /// </summary>
    private void UpdatePrice(PlaneCD data)
    {
        for (int i = 0; i < _PriceIcon.Length; i++)
        {
            if (i < data.PriceType.Count)
            {
                _PriceIcon[i].transform.parent.gameObject.SetActive(true);
                ObjectDataCD obj = ConfigData.GetInstance().GetObjectItemDataWithID(data.PriceType[i].ObjectID);
                if (obj != null)
                {
                    Sprite icon = new Sprite();
                    icon = Resources.Load("Icon/Small/" + obj.Icon, icon.GetType()) as Sprite;
                    _PriceIcon[i].sprite = icon;
                }

                // _Price shows the cost of all required fragments, while _NowPrice shows the cost
                // of only the missing ones, clamped at zero. For example, 30 required and 35 held
                // gives 30 - 35 = -5, shown as the cost of 0.
                int count = SaveData.GetInstance().GetPackItemWithID(data.FragmentID).ObjectAttr.Count;
                _Price[i].text = CurrencyTranslations.GetFragmentToCurrency(data.FragmentCount, data.PriceType[i].ObjectID).ToString();
                count = data.FragmentCount - count;
                if (count < 0)
                {
                    count = 0;
                }
                _NowPrice[i].text = CurrencyTranslations.GetFragmentToCurrency(count, data.PriceType[i].ObjectID).ToString();
            }
            else
            {
                _PriceIcon[i].transform.parent.gameObject.SetActive(false);
            }

        }
    }

    /// <summary>
    /// Each clone gets its ObjectID and callback before its own Start runs, and that Start reads
    /// them for its sprite and text. The template is destroyed afterwards, so with no price types
    /// the dialog has no buy button at all.
    /// </summary>
    private void UpdateBuyBtn(PlaneCD data)
    {
        for (int i = 0; i < data.PriceType.Count; i++)
        {
            GameObject btn = Object.Instantiate(_BuyBtn, _BuyBtn.transform.parent);
            btn.GetComponent<UIBuyPlaneBtn>().ObjectID = data.PriceType[i].ObjectID;
            btn.GetComponent<UIBuyPlaneBtn>().ClickCallBackFunc = BuyBtnCallBackFunc;
        }
        Object.Destroy(_BuyBtn);
    }

    /// <summary>
    /// Receives the currency ID of the clicked button and acts on the price type with that ID.
    /// </summary>
    private void BuyBtnCallBackFunc(int id)
    {
        PlaneCD data = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        if (data == null)
        {
            return;
        }

        for (int i = 0; i < data.PriceType.Count; i++)
        {
            if (data.PriceType[i].ObjectID == id)
            {
                int count = SaveData.GetInstance().GetPackItemWithID(data.FragmentID).ObjectAttr.Count;
                // With enough fragments, the plane is granted and exactly FragmentCount fragments
                // are deducted, so any surplus stays. No currency is spent and no purchase sound
                // is played.
                if (count >= data.FragmentCount)
                {
                    SaveData.GetInstance().AddPlane(_PlaneID);
                    SaveData.GetInstance().SavePlane();
                    SaveData.GetInstance().AddPackItem(data.FragmentID, -data.FragmentCount);
                    SaveData.GetInstance().SavePackData();
                    NCEventArgs e = new NCEventArgs();
                    e.IntData = _PlaneID;
                    NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_ShopPlane, e);
                    NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_HangerSuperscript);

                    ClickColseBtn();
                }
                else
                {
                    // When short of fragments, every held fragment is spent and the currency pays
                    // for the rest. For example, 30 required and 12 held charges the cost of 18
                    // fragments, and only if the balance covers it.
                    int price = CurrencyTranslations.GetFragmentToCurrency(data.FragmentCount - count, data.PriceType[i].ObjectID);
                    int balance = SaveData.GetInstance().GetSpecialPropDataWithID(data.PriceType[i].ObjectID).Count;
                    if (balance >= price)
                    {
                        SaveData.GetInstance().AddPackItem(data.FragmentID, -count);
                        SaveData.GetInstance().SavePackData();

                        SaveData.GetInstance().AddSpecialPropAndSave(data.PriceType[i].ObjectID, -price);

                        SaveData.GetInstance().AddPlane(_PlaneID);
                        SaveData.GetInstance().SavePlane();

                        // The amount spent is credited to the daily task for that currency.
                        // Currencies other than gold, gems and badges add to no task.
                        if (data.PriceType[i].ObjectID == (int)ObjectsID.Objects_Gold_ID)
                        {
                            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGolds, price);
                        }
                        else if (data.PriceType[i].ObjectID == (int)ObjectsID.Objects_Gem_ID)
                        {
                            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems, price);
                        }
                        else if (data.PriceType[i].ObjectID == (int)ObjectsID.Objects_Badge_ID)
                        {
                            SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseXunzs, price);
                        }
                       

                        NCEventArgs e = new NCEventArgs();
                        e.IntData = _PlaneID;
                        // NMT_Update_ShopPlane carries the plane ID so the matching UIShowPlane opens the
                        // upgrade dialog and closes itself. NMT_Update_HangerSuperscript is posted alongside it.
                        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_ShopPlane, e);
                        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_HangerSuperscript);
                        ClickColseBtn();

                        AudioController.GetInstance().PlaySound("PlaneLock");
                    }
                    else
                    {
                        // Returning here skips NMT_Update_PackAttr and NMT_Update_PackItem after the loop.
                        UILayer.ShowPromptDialog(data.PriceType[i].ObjectID);
                        return;
                    }

                }
            }
        }

        // Reached after either success branch, or when no price type matches id.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackAttr);
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PackItem);

    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so a callback that calls this still runs on to
    /// post the pack notifications.
    /// </summary>
    public void ClickColseBtn()
    {
        Object.Destroy(gameObject);
    }
}
