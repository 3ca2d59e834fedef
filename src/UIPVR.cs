/*
 * Shows the player's badge grade and star progress before a ranked match and starts that match.
 * Start takes the star total from the Count of SaveData's badge data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class UIPVR : MonoBehaviour
{
    public Text _GradeText;
    public List<Text> _GradeNum;
    public List<GameObject> _GradeMode;
    public Text _StarText;
    public List<Image> _StarImg;


    void Start()
    {
        int star = SaveData.GetInstance().GetBadgeData().Count;
        BadgeDataCD bCD = ConfigData.GetInstance().GetBadgeDataWithStar(star);
        UpdateGrade(bCD.Name, bCD.Grade);
        UpdateStar(bCD.Grade, star, bCD.MinStar, bCD.MaxStar);
    }


    /// <summary>
    /// Only the label at index grade - 1 stays visible, so grade 0 hides them all.
    /// </summary>
    void UpdateGrade(string name, int grade)
    {
        _GradeText.text = name;
        for (int i = 0; i < _GradeNum.Count; i++)
        {
            if (i + 1 == grade)
            {
                _GradeNum[i].gameObject.SetActive(true);
            }
            else
            {
                _GradeNum[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// A graded badge lights 3 - (max - star) stars; with max 9 and star 8, two are lit. An
    /// ungraded badge hides _GradeMode[0] and shows a count instead, for example x1 when star
    /// equals min.
    /// </summary>
    void UpdateStar(int grade, int star, int min, int max)
    {
        if (grade > 0)
        {
            _GradeMode[1].SetActive(false);
            int curStar = 3 - (max - star);
            for (int i = 0; i < _StarImg.Count; i++)
            {
                if (i < curStar)
                {
                    _StarImg[i].gameObject.GetComponent<ImageGray>().IsGray = false;
                }
                else
                {
                    _StarImg[i].gameObject.GetComponent<ImageGray>().IsGray = true;
                }
            }
        }
        else
        {
            _GradeMode[0].SetActive(false);
            _StarText.text = "x" + (star - min + 1).ToString();
        }
    }

    public void ClickBackBtn()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// The ranked mode must be stored before the scene loads.
    /// </summary>
    public void ClickStartBtn()
    {
        GameManange.GetInstance().CurGameMode.Mode = (int)GameModel.GameMode_RankMatch;
        SceneManager.LoadScene("LoadScene");
    }
}
