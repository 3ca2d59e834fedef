/*
 * Shows one plane row in the hangar list. The owner sets PlaneID, and Start then fills in the
 * grade, name, icon, buy and look buttons and fragment count from ConfigData and SaveData. While
 * the row exists it listens for NMT_Update_ShopPlane and refreshes its buttons and fragment count
 * only when the message's IntData equals its own plane ID. Clicking the row opens the plane dialog
 * if the plane is not bought, or ShowPlaneUpDialog if it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIHangarPlaneItem : MonoBehaviour
{
    public Text _GradeText;
    public Image _IconImg;
    public Text _NameText;
    public Text _PicCountText;
    public GameObject _Flag;
    public GameObject _BuyBtn;
    public GameObject _LookBtn;
    int _PlaneID;

    /// <summary>
    /// Set this before Start runs, since Start looks the plane up by this ID only once.
    /// </summary>
    public int PlaneID
    {
        get { return _PlaneID; }
        set { _PlaneID = value; }
    }

    /// <summary>
    /// Added in Awake and removed in OnDestroy, so a destroyed row is no longer called.
    /// </summary>
    void Awake()
    {
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_ShopPlane, NMTUpdateUI);
    }

    void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_ShopPlane, NMTUpdateUI);
    }

    void Start()
    {
        PlaneCD planeCD = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        // With an unknown ID the row keeps its prefab contents unchanged.
        if (planeCD == null)
        {
            return;
        }
        UpdateGradeText(planeCD.Grade);
        UpdateName(planeCD.Name);
        UpdatePlane(planeCD.Icon);
        UpdateBuyBtn(planeCD.ID);
        UpdatePicCount(planeCD.FragmentID, planeCD.FragmentCount);
    }

    void NMTUpdateUI(Notification msg)
    {
        NCEventArgs arg = msg.param as NCEventArgs;
        if (arg != null)
        {
            // Every row gets every update message; only the row for the matching plane refreshes.
            if (_PlaneID == arg.IntData)
            {
                UpdateBuyBtn(_PlaneID);
                PlaneCD planeCD = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
                if (planeCD == null)
                {
                    return;
                }
                UpdatePicCount(planeCD.FragmentID, planeCD.FragmentCount);
            }
        }
    }

    /// <summary>
    /// Shows owned and required fragments, for example 3/10. _Flag appears once the owned count
    /// reaches max, as in 10/10 or more.
    /// </summary>
    void UpdatePicCount(int id, int max)
    {
        PackItemDataSD objData = SaveData.GetInstance().GetPackItemWithID(id);
        _PicCountText.text = objData.ObjectAttr.Count + "/" + max.ToString();
        if (objData.ObjectAttr.Count >= max)
        {
            _Flag.SetActive(true);
        }
        else
        {
            _Flag.SetActive(false);
        }
    }

    void UpdateGradeText(string grade)
    {
        GradientColorCD colorCD = ConfigData.GetInstance().GetGradientColorWithKey(grade);
        _GradeText.text = grade;
        // The grade text uses a two-color gradient whose top and bottom colors come from the
        // grade's config entry.
        _GradeText.transform.GetComponent<Gradient>().TopColor = ToolsHelper.Color16ToRGBA(colorCD.Top);
        _GradeText.transform.GetComponent<Gradient>().BottomColor = ToolsHelper.Color16ToRGBA(colorCD.Bottom);
    }

    void UpdatePlane(string icon)
    {
        Sprite t = new Sprite();
        t = Resources.Load("Plane/Small/" + icon, t.GetType()) as Sprite;
        _IconImg.sprite = t;
    }

    void UpdateName(string name)
    {
        _NameText.text = name;
    }

    /// <summary>
    /// Exactly one of the buy and look buttons is visible, depending on whether the plane is
    /// bought.
    /// </summary>
    void UpdateBuyBtn(int id)
    {
        PlaneSD planeSD = SaveData.GetInstance().GetPlaneItemDataWithID(id);
        _BuyBtn.SetActive(!planeSD.IsBuy);
        _LookBtn.SetActive(planeSD.IsBuy);
    }

    /// <summary>
    /// Re-reads the bought state when clicked and picks the same action as the visible button.
    /// </summary>
    public void ClickItemBtn()
    {
        PlaneSD planeSD = SaveData.GetInstance().GetPlaneItemDataWithID(_PlaneID);
        if (planeSD.IsBuy)
        {
            ClickLookBtn();
        }
        else
        {
            ClickBuyBtn();
        }
    }

    public void ClickBuyBtn()
    {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowPlaneDialog(_PlaneID);
    }

    public void ClickLookBtn()
    {
        AudioController.GetInstance().PlaySound("Button");
        UILayer.ShowPlaneUpDialog(_PlaneID);
    }


}
