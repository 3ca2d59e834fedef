/*
 * A supply page that numbers the children of _BoxBar 0, 1, 2 and so on as box slot IDs. Child
 * order therefore decides which saved box each slot shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISupply : MonoBehaviour
{
    public GameObject _BoxBar;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    private void Init()
    {
        for (int i = 0; i < _BoxBar.transform.childCount; i++)
        {
            Transform child = _BoxBar.transform.GetChild(i);
            child.GetComponent<UISupplyBox>().BoxID = i;
        }
    }

    public void ClickBackBtn()
    {
        AudioController.GetInstance().PlaySound("BackBtn");
        Object.Destroy(gameObject);
    }
}
