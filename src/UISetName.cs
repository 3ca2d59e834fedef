using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialog for entering the player name.
/// </summary>
public class UISetName : MonoBehaviour
{
    public GameObject _InputName;
    public GameObject _Tips;

    string[] _Text;
    /// <summary>
    /// Loads the shielded-word list, split on ';' into separate entries.
    /// </summary>
    void Start()
    {
        TextAsset cfg=Resources.Load(FilePathName.Config_Path+FilePathName.ShieldedWord_Config_File_Name) as TextAsset;
        _Text=cfg.text.Split(';');
    }

    public void ClickCloseBtn()
    {
        Destroy(gameObject);
    }

    public void ClickCancelBtn()
    {
        Destroy(gameObject);
    }

    bool IsUsed()
    {
        string input=_InputName.GetComponent<InputField>().text;

        return ToolsHelper.FilterWord(input,_Text,1,false,false,"*");
    }

    /// <summary>
    /// Empty input is ignored and the dialog stays open; a name with a shielded word shows the tip
    /// and stays open too. Otherwise the name is saved, listeners are
    /// notified, and the guide dialog is shown before this dialog goes away.
    /// </summary>
    public void ClickOKBtn()
    {
        string input=_InputName.GetComponent<InputField>().text;
        if(input.Length==0) return;
        if(IsUsed())
        {
            StartCoroutine(ShowTips());
            return;
        }

        SaveData.GetInstance().GetGameOtherData().PlayerName=input;
        SaveData.GetInstance().SaveGameOtherData();

        NotificationCenter.GetInstance().PostDispatchEvent((uint)NotificationMsgType.NMT_Update_PlayerName);

        UILayer.ShowGuideDialog();

        Destroy(gameObject);
    }

    IEnumerator ShowTips()
    {
        _Tips.SetActive(true);
        yield return new WaitForSeconds(3);
        _Tips.SetActive(false);
    }
}
