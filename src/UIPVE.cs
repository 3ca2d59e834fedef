/*
 * Buttons of the PVE dialog. Each start button stores a difficulty as the current game mode and
 * then loads LoadScene; the back button destroys the dialog.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPVE : MonoBehaviour
{

    public void ClickStartGame0()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameModel_PVE_Simple;
        SceneManager.LoadScene("LoadScene");
    }

    public void ClickStartGame1()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameModel_PVE_Normal;
        SceneManager.LoadScene("LoadScene");
    }

    public void ClickStartGame2()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameModel_PVE_Hard;
        SceneManager.LoadScene("LoadScene");
    }

    public void ClickBackBtn()
    {
        Destroy(gameObject);
    }

}
