/*
 * Rank screen that opens its table on page 0 at start, and plays a sound and destroys itself when
 * back is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRank : MonoBehaviour
{
    public TableView _Table;

    private void Start()
    {
        SetPageIndex(0);
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Destroy(gameObject);
    }

    public void SetPageIndex(int index)
    {
        _Table.PageIndex = index;
    }
}
