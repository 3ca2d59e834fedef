/*
 * Fills the lobby player panel: level, experience bar, player name, and badge with its grade and
 * stars. The name and experience refresh on notifications added in Awake and removed in OnDestroy.
 * The badge is drawn only once in Start, using the Count of SaveData's badge data as the star
 * total.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class UILobbyPlayerAttr : MonoBehaviour
{
    public Text _LevelText;
    public Image _ExpImg;
    public Text _PlayerName;
    public Image _BadgeGrade;
    public Image _BadgeImg;
    public Text _BadgeText;
    public Text _StarText;
    public List<Image> _StartImg;
    public List<Sprite> _GradeSprite;
    public List<GameObject> _StarMode;

    void Awake()
    {
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_PlayerName, UpdatePlayerName);
        NotificationCenter.GetInstance().AddEventListener((uint)NotificationMsgType.NMT_Update_Exp, UpdateExp);
    }

    void OnDestroy()
    {
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_PlayerName, UpdatePlayerName);
        NotificationCenter.GetInstance().RemoveEventListener((uint)NotificationMsgType.NMT_Update_Exp, UpdateExp);
    }

    void Start()
    {
        // Both handlers ignore msg, so passing null just draws the starting values.
        // UpdateExp(null) calls the Notification overload because null cannot convert to float.
        UpdateExp(null);
        UpdatePlayerName(null);

        int star = SaveData.GetInstance().GetBadgeData().Count;
        BadgeDataCD bCD = ConfigData.GetInstance().GetBadgeDataWithStar(star);
        UpdateBadgeImg(bCD.Icon);
        UpdateBadgeText(bCD.Name);
        UpdateStar(star, bCD.MinStar, bCD.MaxStar, bCD.Grade);
        UpdateBadgeGrade(bCD.Grade);
    }

    /// <summary>
    /// The level and the bar fill both come from ConfigData, worked out from the total experience
    /// item count; the float overload sets the bar.
    /// </summary>
    void UpdateExp(Notification msg)
    {
        ObjectData expCount = SaveData.GetInstance().GetSpecialPropDataWithID((int)ObjectsID.Objects_Exp_ID);
        UpdateLevel(ConfigData.GetInstance().GetNowLevel(expCount.Count));
        UpdateExp(ConfigData.GetInstance().GetExpFill(expCount.Count));
    }

    void UpdateLevel(int level)
    {
        _LevelText.text = level.ToString();
    }

    void UpdateExp(float fill)
    {
        _ExpImg.fillAmount = fill;
    }

    void UpdatePlayerName(Notification msg)
    {
        // A null name leaves the current text as it is.
        if (SaveData.GetInstance().GetGameOtherData().PlayerName != null)
        {
            _PlayerName.text = SaveData.GetInstance().GetGameOtherData().PlayerName;
        }
    }

    void UpdateBadgeImg(string name)
    {
        Sprite t = new Sprite();
        t = Resources.Load("Badge/Small/" + name, t.GetType()) as Sprite;
        _BadgeImg.sprite = t;
    }

    /// <summary>
    /// Grade 1 uses _GradeSprite[0]. A grade of 0 or below leaves the sprite unchanged.
    /// </summary>
    void UpdateBadgeGrade(int grade)
    {
        if (grade > 0)
        {
            _BadgeGrade.sprite = _GradeSprite[grade - 1];
        }
    }

    /// <summary>
    /// A graded badge lights 3 minus the stars still missing to max. With max 12 and star 10,
    /// curStar is 1, so only the first star is not grayed. Grade 0 hides the stars and shows a
    /// counter instead: star 4 with min 2 reads x 3.
    /// </summary>
    void UpdateStar(int star, int min, int max, int grade)
    {
        if (grade > 0)
        {
            _StarMode[1].SetActive(false);
            int curStar = 3 - (max - star);
            for (int i = 0; i < _StartImg.Count; i++)
            {
                if (i < curStar)
                {
                    _StartImg[i].gameObject.GetComponent<ImageGray>().IsGray = false;
                }
                else
                {
                    _StartImg[i].gameObject.GetComponent<ImageGray>().IsGray = true;
                }
            }
        }
        else
        {
            _StarMode[0].SetActive(false);
            _StarText.text = "x " + (star - min + 1).ToString();
        }
    }

    void UpdateBadgeText(string name)
    {
        _BadgeText.text = name;
    }
}
