/*
 * Settings dialog that copies the saved music and sound flags onto its toggles and the audio
 * controller at start, and writes each toggle change back to the save data at once. The quit and
 * logout buttons are switched by the active scene name. Each button plays a sound; close and quit
 * destroy the dialog, while logout loads another scene instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UISetting : MonoBehaviour
{
    public Toggle _Music;
    public Toggle _Sound;

    public GameObject m_QuitGameBtn;
    public GameObject m_LogoutBtn;


    void Start()
    {
        bool flag=SaveData.GetInstance().GetGameOtherData().MusicStutas;
        _Music.isOn=flag;
        AudioController.GetInstance().SetMusicStutas(flag);

        flag=SaveData.GetInstance().GetGameOtherData().SoundStutas;
        _Sound.isOn=flag;
        AudioController.GetInstance().SetSoundStutas(flag);

        // In a scene other than HomeScene or GameScene neither branch runs, so both buttons keep
        // their prefab state.
        UpdateBtn();
    }

    void UpdateBtn()
    {
        string name=SceneManager.GetActiveScene().name;

        if(name=="HomeScene") 
        {
            m_QuitGameBtn.SetActive(false);
            m_LogoutBtn.SetActive(true);
        }

        if(name=="GameScene") 
        {
            m_QuitGameBtn.SetActive(true);
            m_LogoutBtn.SetActive(false);
        }
    }

    public void ClickMusicBtn(Transform tag)
    {
        // The passed transform must carry the Toggle; its state goes both to the save data and to
        // the audio controller, then is saved immediately.
        SaveData.GetInstance().GetGameOtherData().MusicStutas=tag.GetComponent<Toggle>().isOn;
        AudioController.GetInstance().SetMusicStutas(tag.GetComponent<Toggle>().isOn);

        SaveData.GetInstance().SaveGameOtherData();
    }

    public void ClickSoundBtn(Transform tag)
    {
        SaveData.GetInstance().GetGameOtherData().SoundStutas=tag.GetComponent<Toggle>().isOn;
        AudioController.GetInstance().SetSoundStutas(tag.GetComponent<Toggle>().isOn);

        SaveData.GetInstance().SaveGameOtherData();
    }

    public void ClickClose()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        Destroy(gameObject);
    }

    public void ClickedQuitBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        // The quit dialog is shown before this one is destroyed.
        UILayer.ShowQuitGameDialog();
        Destroy(gameObject);
    }

    public void ClickedLogoutBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        SceneManager.LoadScene("LandScene");
    }
}
