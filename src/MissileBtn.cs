using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class MissileBtn : MonoBehaviour {
    public PlayerAttr _TargetAttr;
    public GameObject _CDImage;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
        // A full bar is reset to start the next cooldown only while the missile count is under the cap.
        if (_CDImage.GetComponent<Image>().fillAmount >= 1.0f && _TargetAttr.NowMissileCount < Constants.Max_Missile_Count)
            _CDImage.GetComponent<Image>().fillAmount = 0.0f;
        if (_CDImage.GetComponent<Image>().fillAmount <= 0.0f)
        {
            // A 5-second fill grants one missile when it completes. When the missile is the current weapon
            // the count goes up directly; otherwise AddMissile is called.
            _CDImage.GetComponent<Image>().DOFillAmount(1.0f, 5.0f).OnStepComplete(delegate()
            {
                if(_TargetAttr.NowMissileCount < Constants.Max_Missile_Count)
                {
                    if (_TargetAttr.NowBulletType == (int)PropType.PropType_Missile)
                        _TargetAttr.NowMissileCount++;
                    else
                        _TargetAttr.AddMissile();
                }
            }).PlayForward();
        }
	}
}
