using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one player's live stats and match tallies and pushes each change to the UI as it is set.
/// Blood feeds the bar over the plane, and kills and score refresh team totals and the ranking. The
/// local player's level, kills and deaths go to the left panel. Blood and energy caps come from the
/// child plane's PlaneConfigAttr, so InitConfigAttr must run before either is set. IntPlayerAttr
/// resets identity and tallies for a new player.
/// </summary>
public class PlayerAttr : MonoBehaviour {


    /// <summary>
    /// Filled by InitConfigAttr from the child named Plane_Object_Name.
    /// </summary>
    PlaneConfigAttr _PlaneConfig;
    public PlaneConfigAttr PlaneConfig
    {
        get { return _PlaneConfig; }
        set { _PlaneConfig = value; }
    }
    #region 数据统计

    int _PlayerID;
    string _PlayerName;
    int _PlayerHeadID;

    //是否是友军
    bool _IsFriend;


    string _PlaneNalmalButtleName;

    int _NowExp = 0;
    int _NowLevel;
    int _PropCount = 0;
    //数据统计
    public int PlayerID
    {
        get { return _PlayerID; }
        set { _PlayerID = value; }
    }

    public string PlayerName
    {
        set
        {
            _PlayerName = value;

            // Setting a name needs a PlayerController with its UI on the same object.
            gameObject.GetComponent<PlayerController>().GetPlayerUI().UpdatePlayerName(_PlayerName);
        }

        get { return _PlayerName; }
    }


    public int PlayerHeadID
    {
        set
        {
            _PlayerHeadID = value;

        }

        get { return _PlayerHeadID; }
    }


    public string PlaneNalmalButtleName
    {
        get { return _PlaneNalmalButtleName; }
        set { _PlaneNalmalButtleName = value; }
    }



    public int NowExp
    {
        get { return _NowExp; }
        set
        {
            // The old level is taken before assigning, so crossing a level boundary shows the
            // level-up text. With 100 exp per level, going from 90 to 130 moves level 0 to 1 and
            // displays level 2 with 30 exp.
            int leval = _NowExp / Constants.Game_Base_Max_Exp;
            _NowExp = value;
            int nowLeval = _NowExp / Constants.Game_Base_Max_Exp;
            int nowExpValue = _NowExp % Constants.Game_Base_Max_Exp;

            if (nowLeval> leval) {
                GameWorld.Instance.GetPlayerUILayer().ShowLevelUpText(Camera.main.WorldToScreenPoint(transform.position));
            }

            // Shown levels are one-based and capped at Game_Max_Level, and at the cap the exp bar
            // shows full.
            if (nowLeval>= Constants.Game_Max_Level) {
                nowLeval = Constants.Game_Max_Level;
                nowExpValue = Constants.Game_Base_Max_Exp;
            }
            else {
                nowLeval += 1;
            }
            // _NowLevel is stored only for the local player.
            if (_PlayerID == Constants.Player_Self_ID) {
                _NowLevel = nowLeval;
                GameWorld.Instance.GetLeftUI().UpdateLevelText(nowLeval);
                GameWorld.Instance.GetLeftUI().UpdateLevelExpImg(nowExpValue);
            }
        }

    }

    public int NowLevel
    {
        get { return _NowLevel; }
        set { _NowLevel = value; }

    }

    public int PropCount
    {
        get { return _PropCount; }
        set { _PropCount = value; }

    }


    public bool IsFriend
    {
        get { return _IsFriend; }
        set { _IsFriend = value; }
    }
    //数据统计

    float _PlayerSpeed;
    float _PlayerBlood;
    float _PlayerHurt;
    float _PlayerAttackSpeed;
    float _PlayerEnergy;
    float _PlayerEnergySpeed;

    bool _PlayerShield;
    public float PlayerSpeed
    {
        get { return _PlayerSpeed; }
        set { _PlayerSpeed = value; }
    }

    public float PlayerSpeedRatio()
    {
        return _PlayerSpeed*Constants.PlaneMoveSpeedRatio;
    }

    public float PlayerBlood
    {
        get { return _PlayerBlood; }
        set {
            _PlayerBlood = value;

            // Only the top is clamped. The bar receives the ratio, so 30 of 120 fills 0.25.
            if (_PlayerBlood >= _PlaneConfig.MaxBlood)
            {
                _PlayerBlood = _PlaneConfig.MaxBlood;
            }

            gameObject.GetComponent<PlayerController>().GetPlayerUI().UpdatePlayerBlood(_PlayerBlood/ _PlaneConfig.MaxBlood);
        }
    }

    public float PlayerHurt
    {
        get { return _PlayerHurt; }
        set {
            _PlayerHurt = value;
          
        }
    }

    public float GetPlayerHurtRatio() {
        return  _PlayerHurt * Constants.PlaneAttackValueRatio;
    }


    public float PlayerAttackSpeed
    {
        get { return _PlayerAttackSpeed; }
        set { _PlayerAttackSpeed = value; }
    }

    public float GetPlayerAttackSpeedRatio() {
        // Scaled attack speed plus a fixed 0.3.
        return (_PlayerAttackSpeed * Constants.PlaneAttackSpeedRatio) + 0.3f;
    }

    public float PlayerEnergy
    {
        get { return _PlayerEnergy; }
        set { _PlayerEnergy = value; 

            if(_PlayerEnergy >= _PlaneConfig.MaxEnergy) {
                _PlayerEnergy = _PlaneConfig.MaxEnergy;

            }
        }
    }

    public float PlayerEnergySpeed
    {
        get { return _PlayerEnergySpeed; }
        set { _PlayerEnergySpeed = value; }
    }

    public bool PlayerShield
    {
        get { return _PlayerShield; }
        set {
            // Turning the shield on asks PlayerManager for a shield every time, with the build
            // animation only when it was off. Turning it off changes only the flag.
            if (value) {
                bool buildAnimate = false;
                if (!_PlayerShield) {
                    buildAnimate = true;
                }
                GameWorld.Instance.GetPlayerManager().InstantiateSheild(gameObject.transform, _PlayerID, buildAnimate);
            }



            _PlayerShield = value; }
    }

    int _TotalKill;
    int _ContinuityKill;
    int _HightContinuityKill;
    int _TotalDieTimes;
    int _TotalScore;

    bool _PlaneHitPlane;

    int _NowBulletType;
    int _OtherBulletCount;
    int _NowMissileCount;

    bool _IsMagnet;

    public int TotalKill
    {
        get { return _TotalKill; }
        set { _TotalKill = value;

            // The team total is queried after this player's value is stored, so it includes the
            // change.
            int team = GameWorld.Instance.GetPlayerManager().GetTeamTotalKill(_IsFriend);

            GameWorld.Instance.GetVSModeUI().UpdateTeamKillText(_IsFriend, team);
            if (_PlayerID == Constants.Player_Self_ID) {
                GameWorld.Instance.GetLeftUI().UpdateKillText(_TotalKill);
            }
        }
    }

    public int ContinuityKill
    {
        get { return _ContinuityKill; }
        set { _ContinuityKill = value;
            // The best streak only ever rises with the current streak.
            if(_ContinuityKill> _HightContinuityKill) {
                _HightContinuityKill = _ContinuityKill;
            }
        }
    }

    public int HightContinuityKill
    {
        get { return _HightContinuityKill; }
        set { _HightContinuityKill = value ; }
    }

    public int TotalDieTimes
    {
        get { return _TotalDieTimes; }
        set { _TotalDieTimes = value;
            if (_PlayerID == Constants.Player_Self_ID) {
                GameWorld.Instance.GetLeftUI().UpdateDieText(_TotalDieTimes);
            }
        }
    }

    public int TotalScore
    {
        get { return _TotalScore; }
        set { _TotalScore = value;
            // Negative totals are clamped to 0.
            if(_TotalScore<=0) {
                _TotalScore = 0;
            }
            int team = GameWorld.Instance.GetPlayerManager().GetTeamTotalScore(_IsFriend);

            GameWorld.Instance.GetVSModeUI().UpdateTeamScoreText(_IsFriend,team);

            // Every score change re-sorts the ranking.
            GameWorld.Instance.GameRankLayer.GetComponent<RankManager>().UpdateRank();
        }
    }

    public bool PlaneHitPlane {
        get { return _PlaneHitPlane; }
        set { _PlaneHitPlane = value; }
    }

    public int NowBulletType {
        get { return _NowBulletType; }
        set { _NowBulletType = value; }
    }

    public int OtherBulletCount
    {
        get { return _OtherBulletCount; }
        set { _OtherBulletCount =value;

            if(_OtherBulletCount != 0) {
                GameWorld.Instance.GetAttackBtn().UpdateBtn(_PlayerID, _NowBulletType, _OtherBulletCount);
            }else {
                // When the special ammo runs out, the missile type is used and the button shows the missile
                // count.
                _NowBulletType = (int)PropType.PropType_Missile;
                GameWorld.Instance.GetAttackBtn().UpdateBtn(_PlayerID, _NowBulletType, _NowMissileCount);
            }
        }
    }

    public int NowMissileCount
    {
        get { return _NowMissileCount; }
        set {
            _NowMissileCount = value;
            // The button shows the current bullet type with the missile count.
            GameWorld.Instance.GetAttackBtn().UpdateBtn(_PlayerID, _NowBulletType, _NowMissileCount);

        }
    }


    public void AddMissile() {
        // This bypasses the setter, so the attack button is not refreshed.
        _NowMissileCount += 1;
        
    }

    public bool IsMagnet
    {
        get { return _IsMagnet; }
        set {
            _IsMagnet = value;

            Transform trans = transform.Find(Constants.Magnet_Area_Name);
            if (trans) {
                trans.gameObject.SetActive(_IsMagnet);
                if (_IsMagnet) {
                    // A magnet lasts 5 seconds and then turns itself off. It only works if a
                    // MagnetArea child exists. An earlier magnet's timer is stopped first.
                    StopAllCoroutines();
                    StartCoroutine(ClearMagnet());

                }
            }


        }
    }

    IEnumerator ClearMagnet() {
        yield return new WaitForSeconds(5f);
        
        // Going through the property also hides MagnetArea again.
        IsMagnet = false;




    }

    public void IntPlayerAttr(int id, string name, int headid, bool isfriend)
    {
        // PlayerID is set first because later setters compare it with Player_Self_ID.
        PlayerID = id;
        PlayerName = name;
        PlayerHeadID = headid;

        PlayerShield = false;
        IsMagnet = false;

        // IsFriend is assigned after these resets, so the team totals they refresh use the
        // previous side.
        TotalScore = 0;
        TotalKill = 0;
        TotalDieTimes = 0;
        ContinuityKill = 0;
        HightContinuityKill = 0;
        PropCount = 0;

        IsFriend = isfriend;

    
        // With OtherBulletCount at 0, its setter also selects missiles and shows the full missile
        // count.
        NowBulletType = (int)PropType.PropType_Missile;
        NowMissileCount = Constants.Max_Missile_Count;
        OtherBulletCount = 0;

    }

    public void InitConfigAttr()
    {
        _PlaneConfig = transform.Find(Constants.Plane_Object_Name).GetComponent<PlaneConfigAttr>();

        PlayerSpeed = _PlaneConfig.BaseSpeed;
        // Starting blood is half of MaxBlood + MaxEnergy + EnergySpeed: 100, 60 and 20 give 90,
        // and the setter clamps it to MaxBlood.
        PlayerBlood = (_PlaneConfig.MaxBlood + _PlaneConfig.MaxEnergy + _PlaneConfig.EnergySpeed) * 0.5f;
        PlayerEnergy = _PlaneConfig.MaxEnergy;
        PlayerAttackSpeed = _PlaneConfig.AttackSpeed;
        PlayerHurt = _PlaneConfig.AttackValue;
        PlayerEnergySpeed = _PlaneConfig.EnergySpeed * 0.33f;

        // Players start shielded, and the shield is built with its animation when it was off
        // before.
        PlayerShield = true;
        IsMagnet = false;


    }

    #endregion
}
