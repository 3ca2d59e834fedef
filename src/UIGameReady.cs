/*
 * Shows a countdown starting at 5 that other code advances through ChangeTime. The step that would
 * reach 0 destroys the object instead, so 1 is the last number shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameReady : MonoBehaviour
{
    public Text _Time;

    private int _TimeCount = 5;

    // Use this for initialization
    void Start()
    {
        UpdateTime();
        AudioController.GetInstance().PlaySound("Time");
    }

    private void UpdateTime()
    {
        _Time.text = _TimeCount.ToString();
    }

    public void ChangeTime()
    {
        _TimeCount--;
        if (_TimeCount <= 0)
        {
            _TimeCount = 0;
            Destroy(gameObject);
        }
        else
        {
            UpdateTime();
        }
    }
}
