/*
 * Controls the local player's plane. It loads the self template, colors its small plane 0 and
 * steers from the joystick each physics step. It boosts while Space is held and mirrors the boost
 * state into the SpeedUp widget, and a game pause stops movement and key handling.
 */
using UnityEngine;


public class LeaderController : PlayerController{

    public Joystick _Joystick;
    /// <summary>
    /// Widget whose Stutas is kept as the opposite of the boost state by SetNowSpeed.
    /// </summary>
    public SpeedUp _SpeadUp;

    // Use this for initialization
   public override void Init () {
        base.Init();
    }

    public override PlayerAttr InitPlayer() {
        PlayerTempData data = GameManange.GetInstance().GetPlayerTempDataWithID(Constants.Player_Self_ID, true);
        PlayerAttr attr = base.InitPlayer();
        // Identity is applied after base.InitPlayer builds the attribute component.
        attr.IntPlayerAttr(data._ID, data._Name, data._HeadID,true);
        return attr;
    }

    public override GameObject InitSmallPlane() {
        GameObject plane = base.InitSmallPlane();
        plane.GetComponent<SmallPlane>().SetColor(0);
        return plane;
    }


    private void FixedUpdate()
    {
        if (GameManange.GetInstance().GamePause)
            return;
        UpdateRotation(_Joystick.GetPosition());
        UpdatePosition(_Joystick.GetPosition());
        UpdatePlayerUIScale();
    }

    // Key presses and releases last one frame, and a frame may run no fixed step, so they are
    // read here.
    private void Update()
    {
        if (GameManange.GetInstance().GamePause)
            return;
        KeyUpdate();
    }

    public override void ShowDieAnimate() {
        base.ShowDieAnimate();
        PlayerAttr attr = gameObject.GetComponent<PlayerAttr>();
        // Respawn wait is 3 seconds per death, capped at 9: one death waits 3 and three or more
        // deaths wait 9.
        float totalTime = attr.TotalDieTimes * 3f;
        if (totalTime >= 9f)
        {
            totalTime = 9f;

        }

        // true marks the leader's wait layer, where AI planes pass false.
        transform.parent.GetComponent<PlayerManager>().ShowDieWaitLayer(totalTime, gameObject, true);
    }
    

    public override void FireMissile() {
        base.FireMissile();
    }

    public override void SetNowSpeed(bool stutas) {
        base.SetNowSpeed(stutas);
        // Boost on sets Stutas false, and boost off sets it true.
        _SpeadUp.Stutas = !stutas;
    }

    void KeyUpdate()
    {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            SetNowSpeed(true);
        }
        if (Input.GetKeyUp(KeyCode.Space))
        {
            SetNowSpeed(false);
        }
    }
}
