/*
 * A reward popup that shows one of three box-reward prefabs chosen by Grade. Start reads Grade, so
 * it must be set first, and Start clears any existing icons before adding the new one. Grades 0
 * and 1 have their own prefabs, and any other value gets the third. ClickUI closes the popup.
 */
using UnityEngine;

public class UISupplyReward : MonoBehaviour
{
    public Transform _IconBox;

    private int _Grade;

    public int Grade
    {
        get { return _Grade; }
        set { _Grade = value; }
    }

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < _IconBox.childCount; i++)
        {
            Object.Destroy(_IconBox.GetChild(i).gameObject);
        }

        if (_Grade == 0)
        {
            GameObject icon = (GameObject)Resources.Load("Supply/TongBoxReward");
            Object.Instantiate(icon, _IconBox);
        }
        else if (_Grade == 1)
        {
            GameObject icon = (GameObject)Resources.Load("Supply/YinBoxReward");
            Object.Instantiate(icon, _IconBox);
        }
        else
        {
            GameObject icon = (GameObject)Resources.Load("Supply/JinBoxReward");
            Object.Instantiate(icon, _IconBox);
        }
    }

    public void ClickUI()
    {
        Object.Destroy(gameObject);
    }
}
