/*
 * Recharges or drains the target player's energy each frame and mirrors it on a fill image: while
 * Stutas is true energy rises to MaxEnergy, while false it falls toward zero, and once it is 1 or
 * less the drain stops and PlayerSpeed returns to the plane's BaseSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpeedUp : MonoBehaviour {
    public PlayerAttr _TargetAttr;

    public GameObject _EnergyImg;
    private bool _Stutas;

    public bool Stutas
    {
        get
        {
            return _Stutas;
        }

        set
        {
            _Stutas = value;
        }
    }

    void Start () {
        _Stutas = true;
    }
	
	void Update () {
        float maxvalue= _TargetAttr.PlaneConfig.MaxEnergy;
        if (_Stutas)
        {
            // The change is per second: with PlayerEnergySpeed 20 and a 0.02 s frame, energy moves
            // by 0.4.
            _TargetAttr.PlayerEnergy += _TargetAttr.PlayerEnergySpeed*Time.deltaTime;
            if (_TargetAttr.PlayerEnergy >= maxvalue)
            {
                _TargetAttr.PlayerEnergy = maxvalue;
            }
        }
        else
        {
            _TargetAttr.PlayerEnergy -= _TargetAttr.PlayerEnergySpeed * Time.deltaTime;
            if(_TargetAttr.PlayerEnergy <= 0)
            {
                _TargetAttr.PlayerEnergy = 0;
            }
        }
        _EnergyImg.GetComponent<Image>().fillAmount= _TargetAttr.PlayerEnergy/maxvalue;
        if(_TargetAttr.PlayerEnergy<=1)
        {
            _Stutas = true;
            _TargetAttr.PlayerSpeed = _TargetAttr.PlaneConfig.BaseSpeed;
        }
    }
}
