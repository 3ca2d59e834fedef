/*
 * Hot shop prop row. The page fills its texts and icons through the update methods. The buy
 * handler looks the item up again by PropID, checks and deducts the price currency, counts the
 * spend toward daily tasks and opens the reward dialog. A row tied to a plane greys out its buy
 * button once the save data marks that plane bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShopHotPropItem : MonoBehaviour
{
    public Text _Name;
    public Image _Icon;
    public Text _OldPrice;
    public Image _NewPriceIcon;
    public Text _NewPrice;
    public Button _BuyBtn;
    int _PropID;

    public int PropID
    {
        set{_PropID=value;}
        get{return _PropID;}
    }

    public void UpdateName(string name)
    {
        _Name.text=name;
    }

    public void UpdateIcon(string icon)
    {
        Sprite s=new Sprite();
        s=Resources.Load("Icon/Big/"+icon,s.GetType())as Sprite;
        _Icon.sprite=s;

        _Icon.SetNativeSize();

    }

    public void UpdateOldPrice(int price)
    {
        _OldPrice.text=price.ToString();
    }

    /// <summary>
    /// The currency icon is left unchanged when the ID has no object config.
    /// </summary>
    public void UpdateNewPriceIcon(int id)
    {
        ObjectDataCD dc=ConfigData.GetInstance().GetObjectItemDataWithID(id);
        if(dc==null) return;

        Sprite s=new Sprite();
        s=Resources.Load("Icon/Small/"+dc.Icon,s.GetType())as Sprite;
        _NewPriceIcon.sprite=s;
        _NewPriceIcon.SetNativeSize();

    }

    /// <summary>
    /// id is a plane ID; 0 means no plane, and the button state is then left untouched. Greying
    /// needs ImageGray on the button and Gradient on a child.
    /// </summary>
    public void UpdateBuyBtn(int id)
    {
        if(id==0) return;
        PlaneSD dc=SaveData.GetInstance().GetPlaneItemDataWithID(id);
        if(dc.IsBuy)
        {
            _BuyBtn.interactable=false;
            _BuyBtn.transform.GetComponent<ImageGray>().IsGray=true;
            _BuyBtn.GetComponentInChildren<Gradient>().IsGray=true;
        }else
        {
            _BuyBtn.interactable=true;
            _BuyBtn.transform.GetComponent<ImageGray>().IsGray=false;
            _BuyBtn.GetComponentInChildren<Gradient>().IsGray=false;
        }

    }
    
    public void UpdateNewPrice(int price)
    {
        _NewPrice.text=price.ToString();
    }

    public void ClickedBuyBtn()
    {
        ShopHotItemDataCD data=ConfigData.GetInstance().GetShopHotItemDataWithID(_PropID);
        // An unknown PropID makes the click do nothing.
        if(data==null) return;

        // The saved count of the currency in NewPrice[0] is compared with the amount in
        // NewPrice[1]. For example, 80 gems against a price of 100 opens the prompt for gems
        // instead of buying.
        int num = SaveData.GetInstance().GetSpecialPropDataWithID(data.NewPrice[0]).Count;
        if(num>=data.NewPrice[1])
        {
            SaveData.GetInstance().AddSpecialPropAndSave(data.NewPrice[0],-data.NewPrice[1]);


            // Only gold, gems and badges count toward a spending task; any other currency is
            // deducted without a task update.
            if(data.NewPrice[0]==(int)ObjectsID.Objects_Gold_ID)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGolds,data.NewPrice[1]);
            }else if(data.NewPrice[0]==(int)ObjectsID.Objects_Gem_ID)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseGems,data.NewPrice[1]);
            }else if(data.NewPrice[0]==(int)ObjectsID.Objects_Badge_ID)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_UseXunzs,data.NewPrice[1]);
            }


            // Buying the Lucky Bag (Objects_CSFD_ID) also counts toward TaskID_Day_BuyFuDang, and the mission display is told to
            // refresh.
            if(data.PlaneID==(int)ObjectsID.Objects_CSFD_ID)
            {
                SaveData.GetInstance().AddTaskValueAndSave((int)TaskID.TaskID_Day_BuyFuDang,1);
                NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_TaskSuperscript);
            }

            UILayer.ShowRewardDialog(data.Reward);

            // Re-checks ownership of PlaneID after the grant and disables the button if the save
            // data now marks the plane bought.
            UpdateBuyBtn(data.PlaneID);
        }else
        {
            UILayer.ShowPromptDialog(data.NewPrice[0]);
        }
    }
}
