/*
 * Keeps a currency bar in step with saved data through the notification center. Awake subscribes
 * and OnDestroy unsubscribes the handler. Start posts NMT_Update_Currency once, so the first fill
 * goes through the same handler that later posts use.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Currency bar that shows the counts for Objects_Gold_ID, Objects_Gem_ID and Objects_Badge_ID in the gold, gems and badge
/// fields.
/// </summary>
public class UICurrencyTools : MonoBehaviour
{
    public GameObject _Gold;
    public GameObject _Gems;
    public GameObject _Badge;

    // Use this for initialization
    void Awake()
    {
        // Any post of NMT_Update_Currency refreshes all counts.
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_Currency, NMT_UpdateCurrency);

    }

    void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_Currency, NMT_UpdateCurrency);
    }

    // Use this for initialization
    void Start()
    {
        // The first fill is triggered by a notification rather than by calling UpdateCurrency
        // directly.
        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_Currency);
    }

    private void UpdateCurrency()
    {
        UpdateGems();
        UpdateGold();
        UpdateBadge();

    }

    private void UpdateGold()
    {
        // When no saved entry exists, the text keeps its previous value rather than showing zero.
        // The gems and badge fields behave the same way.
        ObjectData obj = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Gold_ID);
        if (obj != null)
            _Gold.GetComponent<Text>().text = obj.Count.ToString();
    }

    private void UpdateGems()
    {
        ObjectData obj = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Gem_ID);
        if (obj != null)
            _Gems.GetComponent<Text>().text = obj.Count.ToString();
    }

    private void UpdateBadge()
    {
        ObjectData obj = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Badge_ID);
        if (obj != null)
            _Badge.GetComponent<Text>().text = obj.Count.ToString();
    }

    private void NMT_UpdateCurrency(Notification msg)
    {
        UpdateCurrency();
    }

    /// <summary>
    /// Bound to the bar's shop button. It opens the shop dialog with argument 0.
    /// </summary>
    public void ClickedShopBtn()
    {
        AudioController.GetInstance().PlaySound("UIShop");
        UILayer.ShowShopDialog(0);
    }


}
