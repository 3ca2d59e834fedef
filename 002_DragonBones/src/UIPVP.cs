using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPVP : MonoBehaviour
{

    public void ClickDldBtn()
    {
        GameManange.GetInstance().CurGameMode.Mode = 3;
        SceneManager.LoadScene("LoadScene");
    }

    /// <summary>
    /// Team modes open the ready lobby with the team size per side instead of loading the scene
    /// directly.
    /// </summary>
    public void Click5V5Btn()
    {
        GameManange.GetInstance().CurGameMode.Mode = 4;
        UILayer.ShowTeamReadyDialog(5);
    }

    public void Click3V3Btn()
    {
        GameManange.GetInstance().CurGameMode.Mode = 5;
        UILayer.ShowTeamReadyDialog(3);
    }

    public void ClickBackBtn()
    {
        Destroy(gameObject);
    }
}
