/*
 * A detail page for one plane, whose ID must be set before Start. Start fills the grade text with
 * its config gradient colours, the name and an animated attribute chart. For a plane not yet
 * owned, it also shows the price in up to two currencies. The buy button opens the buy dialog.
 * When the bought plane's ID arrives on NMT_Update_ShopPlane, the page opens the upgrade dialog in
 * its place.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShowPlane : MonoBehaviour
{
    public UIMachine _PlaneMachine;
    public Text _GradeText;
    public Text _PlaneName;
    public UIPolygon _PlaneAttrStar;
    public List<Image> _AttrImage = new List<Image>();
    public Image[] _PriceIcon = new Image[2];
    public Text[] _Price = new Text[2];
    public Text _Or;
    public Text _Tips;

    private int _PlaneID;

    public int PlaneID
    {
        get { return _PlaneID; }
        set { _PlaneID = value; }
    }

    // Use this for initialization
    void Awake()
    {
        // Listens on NMT_Update_ShopPlane, which UIBuyPlaneDailog posts with the bought plane's ID. OnDestroy
        // removes the listener so a destroyed page is not called.
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_ShopPlane, NMTUpdateUI);
    }

    void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_ShopPlane, NMTUpdateUI);
    }

    // Use this for initialization
    void Start()
    {
        _PlaneMachine.PlaneID = _PlaneID;

        PlaneCD data = ConfigData.GetInstance().GetShopPlaneItemDataWithID(_PlaneID);
        if (data == null)
        {
            return;
        }

        UpdateGradeText(data.Grade);
        UpdatePlaneName(data.Name);
        UpdatePlaneAttrStar(data.Attr);
        UpdatePlanePrice(data);
    }

    /// <summary>
    /// Posts without NCEventArgs, or for a different plane ID, are ignored, so several pages can
    /// listen at once.
    /// </summary>
    private void NMTUpdateUI(Notification msg)
    {
        NCEventArgs e = msg.param as NCEventArgs;
        if (e != null && _PlaneID == e.IntData)
        {
            UILayer.ShowPlaneUpDialog(_PlaneID);
            Object.Destroy(gameObject);
        }
    }

    private void UpdateGradeText(string grade)
    {
        // The grade string is both the displayed text and the key into the gradient colour config.
        GradientColorCD data = ConfigData.GetInstance().GetGradientColorWithKey(grade);

        _GradeText.text = grade;
        _GradeText.transform.GetComponent<Gradient>().TopColor = ToolsHelper.Color16ToRGBA(data.Top);
        _GradeText.transform.GetComponent<Gradient>().BottomColor = ToolsHelper.Color16ToRGBA(data.Bottom);
    }

    private void UpdatePlaneAttrStar(float[] attr)
    {
        // Attribute i drives chart vertex i and attribute image i. The attr array must therefore
        // not be longer than either of them.
        for (int i = 0; i < attr.Length; i++)
        {
            UpdatePlaneAttrStarValue(i, attr[i]);
        }
    }

    private void UpdatePlaneAttrStarValue(int i, float value)
    {
        // Normalises to the configured maximum, so a value of half Plane_Attr_Value_Max gives 0.5.
        // The vertex and the fill are each reset to 0 and tweened to that value over 0.5 seconds.
        float v = value / Constants.Plane_Attr_Value_Max;
        _PlaneAttrStar.VerticesDistances[i] = 0f;
        // The lambdas capture the parameter i, so each tween keeps its own index.
        DOTween.To(() => _PlaneAttrStar.VerticesDistances[i], x => _PlaneAttrStar.VerticesDistances[i] = x,
            v, 0.5f);
        _AttrImage[i].fillAmount = 0f;
        DOTween.To(() => _AttrImage[i].fillAmount, x => _AttrImage[i].fillAmount = x,
            v, 0.5f);
    }

    private void UpdatePlaneName(string name)
    {
        _PlaneName.text = name;
    }

    private void UpdatePlanePrice(PlaneCD data)
    {
        PlaneSD planedata = SaveData.GetInstance().GetPlaneItemDataWithID(data.ID);
        // The price row and tips are shown only for unowned planes. An owned plane stops here with
        // both hidden.
        _Or.transform.parent.gameObject.SetActive(!planedata.IsBuy);
        _Tips.transform.gameObject.SetActive(!planedata.IsBuy);

        if (planedata.IsBuy)
        {
            return;
        }

        // With no price types, the config's RewardTips text replaces the price row.
        if (data.PriceType.Count == 0)
        {
            _Or.transform.parent.gameObject.SetActive(false);
            _Tips.transform.gameObject.SetActive(true);
            _Tips.text = data.RewardTips;
        }
        else
        {
            _Tips.transform.gameObject.SetActive(false);
            for (int i = 0; i < _Price.Length; i++)
            {

                if (i < data.PriceType.Count)
                {
                    ObjectDataCD obj = ConfigData.GetInstance().GetObjectItemDataWithID(data.PriceType[i].ObjectID);
                    if (obj != null)
                    {
                        Sprite icon = new Sprite();
                        icon = Resources.Load("Icon/Small/" + obj.Icon, icon.GetType()) as Sprite;
                        _PriceIcon[i].sprite = icon;
                        // This is the cost of all FragmentCount fragments, ignoring fragments
                        // already held, unlike the buy dialog's current price.
                        _Price[i].text = CurrencyTranslations.GetFragmentToCurrency(data.FragmentCount, data.PriceType[i].ObjectID).ToString();
                    }
                }
                else
                {
                    // A missing second price also hides the _Or text, leaving a single price.
                    _Or.transform.gameObject.SetActive(false);
                    _PriceIcon[i].transform.gameObject.SetActive(false);
                    _Price[i].transform.gameObject.SetActive(false);
                }

            }
        }
    }

    public void ClickBuyBtn()
    {
        UILayer.ShowBuyPlaneDialog(_PlaneID);
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Object.Destroy(gameObject);
    }
}
