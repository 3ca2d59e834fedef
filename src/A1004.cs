/*
 * A timed effect that loops its "Sprite" armature animation and counts elapsed time in
 * FixedUpdate. Once three seconds have passed, it clears PlayerShield on the parent's PlayerAttr
 * and destroys itself. The timers are public properties, so other code can change the duration or
 * reset the count.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DragonBones;

public class A1004 : MonoBehaviour
{
    public int ID
    {
        get { return _ID; }
        set { _ID = value; }
    }
    public float TotaleTime
    {
        get { return _TotaleTime; }
        set { _TotaleTime = value; }
    }
    public float NowTime
    {
        get { return _NowTime; }
        set { _NowTime = value; }
    }

    private int _ID;//子碰撞框ID
    private float _TotaleTime;//碰撞存在总时间
    private float _NowTime;//碰撞存在计时

    void Awake()
    {
        _TotaleTime = 3f;
        _NowTime = 0f;
    }


    void Start()
    {
        //播放动画
        gameObject.GetComponent<DragonBones.UnityArmatureComponent>().animation.Play("Sprite", -1);
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so with 0.02 s steps the
        // 3 s total is reached after 150 steps.
        _NowTime += Time.deltaTime;
        //判断碰撞存在时间是否到
        if (_NowTime >= _TotaleTime)
        {
            transform.parent.GetComponent<PlayerAttr>().PlayerShield = false;
            Destroy(this.gameObject);

        }
    }
}
