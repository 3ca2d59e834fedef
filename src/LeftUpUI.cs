/*
 * Writes the player's level, kills and deaths into the assigned texts and sets the level progress
 * bar fill.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftUpUI : MonoBehaviour {
    public GameObject _LevelText;
    public GameObject _LevelExpImg;
    public GameObject _KillText;
    public GameObject _DieText;
    public void UpdateLevelText(int level)
    {
        _LevelText.GetComponent<Text>().text = level.ToString();
    }
    public void UpdateLevelExpImg(int exp)
    {
        // The experience is treated as a percentage: 45 fills 0.45 of the bar.
        _LevelExpImg.GetComponent<Image>().fillAmount = exp / 100.0f;
    }
    public void UpdateKillText(int kill)
    {
        _KillText.GetComponent<Text>().text = kill.ToString();
    }
    public void UpdateDieText(int die)
    {
        _DieText.GetComponent<Text>().text = die.ToString();
    }
}
