/*
 * Shows one reward entry: the icon is looked up by ID in the config and loaded from Resources
 * under "Icon/Small/", and the count is shown as "X" followed by the number.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDailyTaskReward : MonoBehaviour
{
    public Image _Icon;
    public Text _Count;

    public void UpdateIcon(int id)
    {
        var icon = ConfigData.GetInstance().GetObjectItemDataWithID(id).Icon;
        Sprite iconSprite = new Sprite();
        iconSprite = Resources.Load("Icon/Small/"+icon, iconSprite.GetType()) as Sprite;
        _Icon.sprite = iconSprite;
    }

    public void UpdateCount(int count)
    {
        _Count.text = "X" + count.ToString();
    }
}
