/*
 * Shows one grade row of the reward list. UIAchRewardDialog sets the level, creates one reward
 * item per ObjectData and sets the claimed state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAchReward : MonoBehaviour
{
    public Text _GradeText;

    public Transform _RewardContent;

    public GameObject _RewardPrefab;

    public GameObject[] _Stutas = new GameObject[3];

    // Use this for initialization
    void Start()
    {

    }

    public void UpdateGrade(int level)
    {
        _GradeText.text = level.ToString();
    }

    public void UpdateReward(List<ObjectData> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var _Item = GameObject.Instantiate(_RewardPrefab, _RewardContent);
            _Item.GetComponent<UIRewardItem>().UpdateObjectAttr(list[i].ObjectID, list[i].Count.ToString());
        }
    }

    /// <summary>
    /// A claimed row shows the first and third status objects and hides the second; an unclaimed
    /// row shows only the second.
    /// </summary>
    public void UpdateStutas(bool stutas)
    {
        _Stutas[0].SetActive(stutas);
        _Stutas[1].SetActive(!stutas);
        _Stutas[2].SetActive(stutas);
    }
}
