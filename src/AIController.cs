/*
 * Drives a computer-controlled plane on top of PlayerController. Each physics step it updates
 * rotation, position and UI scale with zero stick input. A coroutine re-aims MorenSpeed every 3 to
 * 8 seconds, and each frame a countdown fires the current weapon while special ammo or missiles
 * remain. Subclasses supply the attributes, the target choice and the IsTrueAI roll, and the base
 * versions supply none and return false. A game pause stops both movement and firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIController : PlayerController {
    PlayerAttr _PlayerAttr;
    protected int _AIGrade = 1;
    /// <summary>
    /// Seconds until the next shot: reset to 1 after most shots and to 0.5 for the electric ball.
    /// </summary>
    float _TimeDelay = 1.0f;

    public override void Init()
    {
        base.Init();


        // GetNewMoren restarts itself, so each StartCoroutine call here begins a loop that keeps
        // running. Enemy and Friend Init start it again after base.Init.
        StartCoroutine(GetNewMoren());
    }


    public override PlayerAttr InitPlayer()
    {
        // Cached for Update, so InitPlayer must run before the first frame that fires.
        _PlayerAttr = base.InitPlayer();
        InitAIPlayer(_PlayerAttr);
        return _PlayerAttr;
    }

    public virtual void InitAIPlayer(PlayerAttr attr)
    {
        
    }

    public void SetAIGrade(int grade)
    {
        _AIGrade = grade;
        // The trigger radius grows with grade: grade 1 gives 1.5 and grade 3 gives 2.5.
        gameObject.GetComponent<CircleCollider2D>().radius = _AIGrade * 0.5f + 1.0f;
    }

    private void FixedUpdate() {
        if (GameManange.GetInstance().GamePause)
            return;
        UpdateRotation(new Vector3(0, 0, 0));
        UpdatePosition(new Vector3(0, 0, 0));
        UpdatePlayerUIScale();

    }


    public void SetAISpeedUp(float t)
    {
        SetNowSpeed(true);
        // Invoke looks the method up by name, so SetAINormalSpeed must keep that name. A second
        // call before expiry schedules another reset, and the earliest one ends the boost.
        Invoke("SetAINormalSpeed", t);
    }
    public void SetAINormalSpeed() {

        SetNowSpeed(false);
        
    }

    public override void ShowDieAnimate() {
        base.ShowDieAnimate();
        PlayerAttr attr = gameObject.GetComponent<PlayerAttr>();
        // Respawn wait is 3 seconds per death, capped at 6: one death waits 3 and any later death
        // waits 6.
        float totalTime = attr.TotalDieTimes * 3f;

        if(totalTime>=6f)
        {
            totalTime = 6f;
        }

        transform.parent.GetComponent<PlayerManager>().ShowDieWaitLayer(totalTime, gameObject, false);
    }



    public IEnumerator GetNewMoren() {

        yield return new WaitForSeconds(Random.Range(3f, 8f));

        GameObject target = GetTargetPlayer();

        //没有目标不写就随机偏移
        if (target==null)
        {
            MorenSpeed = GetNewPosition(Vector2.zero);
        }
        else
        {
            // Self-to-target offset in local coordinates, not normalised, so its length is the
            // current distance.
            MorenSpeed = (target.transform.localPosition - gameObject.transform.localPosition);

        }


        StartCoroutine(GetNewMoren());
    }

    public virtual GameObject GetTargetPlayer()
    {
        return null;
    }

    public virtual bool IsTrueAI()
    {
        return false;
    }

    void Update()
    {
        if (GameManange.GetInstance().GamePause)
            return;
        _TimeDelay -= Time.deltaTime;
        // When the countdown has expired but both counts are 0, _TimeDelay keeps falling below
        // zero, so a shot goes off on the first frame that ammo returns.
        if ((_TimeDelay <= 0 && _PlayerAttr.OtherBulletCount!=0)|| (_TimeDelay <= 0 && _PlayerAttr.NowMissileCount!=0)) {
            _TimeDelay = 1.0f;
                        
            // A bullet type not listed here fires nothing, but the delay has already been reset to
            // 1.
            switch ((PropType)(_PlayerAttr.NowBulletType))
            {
                case PropType.PropType_Missile:
                    _TimeDelay = 1.0f;
                    FireMissile();
                    break;
                case PropType.PropType_ThreeMissile:
                    _TimeDelay = 1.0f;

                    FireThreeMissile();
                    break;
                case PropType.PropType_LineGun:
                    _TimeDelay = 1.0f;
                    // The line gun is told whether special ammo remains or it is firing on missile
                    // stock.
                    if(_PlayerAttr.OtherBulletCount!=0)
                    {
                        FireLineGun(true);

                    }
                    else
                    {

                        FireLineGun(false);
                    }
                    break;

                case PropType.PropType_FiveGun:
                    _TimeDelay = 1.0f;
                    FireFiveGun();
                    break;

                case PropType.PropType_ElectricBall:
                    _TimeDelay = 0.5f;
                    FireElectricBall();
                    break;
                default:
                    break;
            }
                 
        }


    }
}
