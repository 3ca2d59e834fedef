/*
 * Builds the full achievement reward list when the dialog opens, with one UIAchReward row per
 * configured grade and each row's claimed flag read from save data.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAchRewardDialog : MonoBehaviour
{
    public Transform _ItemContent;

    public GameObject _ItemPrefab;

    // Use this for initialization
    void Start()
    {
        var _List = ConfigData.GetInstance().GetAchGradeData();
        for(int i = 0; i < _List.Count; i++)
        {
            // The first grade entry is skipped, so the lowest grade gets no row.
            if(i == 0)
            {
                continue;
            }
            // A reward record must exist for each listed level, because its IsReward is read
            // without a check.
            var _Data = SaveData.GetInstance().GetAchRewardDataWithLevel(_List[i].Level);
            var _Item = GameObject.Instantiate(_ItemPrefab, _ItemContent);
            _Item.GetComponent<UIAchReward>().UpdateGrade(_List[i].Level);
            _Item.GetComponent<UIAchReward>().UpdateReward(_List[i].Reward);
            _Item.GetComponent<UIAchReward>().UpdateStutas(_Data.IsReward);
        }
    }
    
    public void ClickCloseBtn()
    {
        AudioController.GetInstance().PlaySound("CloseBtn");
        Destroy(this.gameObject);
    }
}
