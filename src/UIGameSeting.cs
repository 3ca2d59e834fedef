/*
 * A button handler that opens the settings dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameSeting : MonoBehaviour
{
    public void ClickedSettingBtn()
    {
        UILayer.ShowSetingDialog();
    }
}
