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
        // A full bar is reset to start the next cooldown only while the missile count is under 5.
        if (_CDImage.GetComponent<Image>().fillAmount >= 1.0f && _TargetAttr.NowMissileCount < 5)
            _CDImage.GetComponent<Image>().fillAmount = 0.0f;
        if (_CDImage.GetComponent<Image>().fillAmount <= 0.0f)
        {
            // A 5-second fill grants one missile when it completes. When bullet type 4 is current
            // the count goes up directly; otherwise AddMissile is called.
            _CDImage.GetComponent<Image>().DOFillAmount(1.0f, 5.0f).OnStepComplete(delegate()
            {
                if(_TargetAttr.NowMissileCount < 5)
                {
                    if (_TargetAttr.NowBulletType == 4)
                        _TargetAttr.NowMissileCount++;
                    else
                        _TargetAttr.AddMissile();
                }
            }).PlayForward();
        }
	}
}
