/*
 * Scales the object uniformly so a 1024x576 layout fits the screen by its tighter side. For
 * example, 1280x1024 gives ratios 1.25 and about 1.78, so the scale is 1.25.
 */
using UnityEngine;

public class UIFit : MonoBehaviour
{
    const float Design_Width = 1024f;
    const float Design_Height = 576f;
    // Use this for initialization
    void Awake()
    {
        var _tempWidth = Screen.width / Design_Width;
        var _tempHeight = Screen.height / Design_Height;

        if (_tempWidth <= _tempHeight)
            transform.localScale = new Vector3(_tempWidth, _tempWidth, _tempWidth);
        else
            transform.localScale = new Vector3(_tempHeight, _tempHeight, _tempHeight);
    }
}
