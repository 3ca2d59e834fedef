/*
 * Plane shop row. The page sets PlaneID right after instantiation, and Start, which runs later,
 * fills the grade, name, icon, price and buy state from the plane config and the save data. The
 * row listens for NMT_Update_ShopPlane and refreshes only the price and buy state when the
 * notification's integer matches its own plane ID. Clicking opens the plane dialog for that ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopPlaneItem : MonoBehaviour
{
    public Text _GradeText;
    public Image _IconImg;
    public Text _NameText;
    public Text _Or;
    public Text _Tips;

    public Image[] _PriceIcon=new Image[2];
    public Text[] _Price=new Text[2];

    public Text[] _BuyBtnText=new Text[2];

    int _PlaneID;

    public int PlaneID
    {
        set{_PlaneID=value;}
        get{return _PlaneID;}
    }

    /// <summary>
    /// Subscribed in Awake and removed in OnDestroy, so a destroyed row never receives
    /// NMT_Update_ShopPlane.
    /// </summary>
    void Awake()
    {
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_ShopPlane,NMTUpdateUI);
    }

    void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_ShopPlane,NMTUpdateUI);
    }

    void Start()
    {
        // Relies on PlaneID being set between Instantiate and the first frame. An ID with no
        // config entry leaves the prefab content in place.
        PlaneCD data=ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        if(data==null) return;

        UpdateGradeText(data.Grade);
        UpdateName(data.Name);
        UpdatePlane(data.Icon);
        UpdatePrice(data);
        UpdateBuyBtn(data.ID);
    }

    void NMTUpdateUI(Notification msg)
    {
        NCEventArgs ncEArgs=msg.param as NCEventArgs;

        // Notifications for other planes, or without NCEventArgs, are ignored.
        if(ncEArgs!=null && _PlaneID==ncEArgs.IntData)
        {
            PlaneCD data=ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
            if(data==null) return;
            UpdatePrice(data);
            UpdateBuyBtn(data.ID);
        }
    }

    void UpdateGradeText(string grade)
    {
        GradientColorCD data=ConfigData.GetInstance().GetGradientColorWithKey(grade);

        _GradeText.text=grade;
        // The grade string is also the key for its gradient colors, and UIShopPlanePage compares
        // this text to filter rows.
        _GradeText.transform.GetComponent<Gradient>().TopColor=ToolsHelper.Color16ToRGBA(data.Top);
        _GradeText.transform.GetComponent<Gradient>().BottomColor=ToolsHelper.Color16ToRGBA(data.Bottom);
    }
    void UpdatePlane(string icon)
    {
        Sprite s=new Sprite();
        s=Resources.Load("Plane/Small/"+icon,s.GetType())as Sprite;

        _IconImg.sprite=s;
    }
    void UpdateName(string name)
    {
        _NameText.text=name;
    }

    void UpdatePrice(PlaneCD data)
    {
        // With no price types, the whole price area (the parent of _Or) is hidden and the reward
        // tip is shown instead.
        if(data.PriceType.Count==0)
        {
            _Or.transform.parent.gameObject.SetActive(false);

            _Tips.transform.gameObject.SetActive(true);
            _Tips.text=data.RewardTips;
        }else
        {
            _Tips.transform.gameObject.SetActive(false);

            // There are two price slots. With one price type, slot 0 shows it and slot 1 and the
            // 'or' text are hidden. The shown amount is the plane's fragment count converted to
            // that currency.
            for(int i=0;i<_Price.Length;i++)
            {
                if(i<data.PriceType.Count)
                {
                    ObjectDataCD dc=ConfigData.GetInstance().GetObjectItemDataWithID(data.PriceType[i].ObjectID);

                    if(dc!=null)
                    {
                        Sprite s=new Sprite();
                        s=Resources.Load("Icon/Small/"+dc.Icon,s.GetType())as Sprite;
                        _PriceIcon[i].sprite=s;

                        _Price[i].text=CurrencyTranslations.GetFragmentToCurrency(data.FragmentCount,data.PriceType[i].ObjectID).ToString();
                    }
                }else
                {
                    _Or.transform.gameObject.SetActive(false);
                    _PriceIcon[i].transform.gameObject.SetActive(false);
                    _Price[i].transform.gameObject.SetActive(false);
                }
            }
        } 
    }

    void UpdateBuyBtn(int id)
    {

        PlaneSD dc=SaveData.GetInstance().GetPlaneItemDataWithID(id);
        // Text 0 shows while the plane is not bought, text 1 once it is.
        _BuyBtnText[0].transform.gameObject.SetActive(!dc.IsBuy);
        _BuyBtnText[1].transform.gameObject.SetActive(dc.IsBuy);
    }

    public void ClickItemBtn()
    {
        AudioController.GetInstance().PlaySound("Button");

        UILayer.ShowPlaneDialog(_PlaneID);
    }
}
