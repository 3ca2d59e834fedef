/*
 * Buttons of the PVP menu. Dld sets its mode and loads LoadScene directly. 5v5 and 3v3 set their
 * mode and open the team ready dialog, passing 5 or 3. Back destroys the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPVP : MonoBehaviour
{

    public void ClickDldBtn()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameMode_Dld;
        SceneManager.LoadScene("LoadScene");
    }

    public void Click5V5Btn()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameMode_5Vs5;
        UILayer.ShowTeamReadyDialog(5);
    }

    public void Click3V3Btn()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameMode_3Vs3;
        UILayer.ShowTeamReadyDialog(3);
    }

    public void ClickBackBtn()
    {
        Destroy(gameObject);
    }
}
