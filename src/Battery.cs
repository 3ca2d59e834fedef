/*
 * Fires a plane's bullets from this muzzle object, whose grandparent holds the plane's PlayerAttr.
 * Update counts down a timer while the game is unpaused and fires a normal shot each time it runs
 * out. The special-weapon methods are public and fire at once when called. Every shot takes a
 * pooled bullet from the BulletManager fetched in Start and aims it along the vector from the
 * parent to this object. Its speed is the plane's speed ratio plus a per-weapon constant, and its
 * icon comes from the shooter's relation to the local player.
 */
using UnityEngine;
using DG.Tweening;

public class Battery : MonoBehaviour {

    private BulletManager _BulletLayer;
    /// <summary>
    /// Length of the direction vector given to each bullet: the unit aim direction times 10.
    /// </summary>
    private float _AttackArea = 10.0f;
    private float _TimeDelay = 0.5f;
    /// <summary>
    /// Interval between normal shots. ShowNormalBullet replaces it with the plane's attack speed
    /// ratio on every shot, so 0.5 only sets the wait before the first one.
    /// </summary>
    private float _MaxTimeDelay = 0.5f;
	// Use this for initialization
	void Start () {
        Init();
	}
    private void Init()
    {
        _BulletLayer = GameWorld.Instance.GetBulletManager();
    }
	// Update is called once per frame
	void Update () {
        // While the game is paused the timer does not run, so the next shot is delayed rather than
        // skipped.
        if (GameManange.GetInstance().GamePause)
            return;
        _TimeDelay -= Time.deltaTime;
        if(_TimeDelay <= 0)
        {
            // This reset is overwritten straight away by ShowNormalBullet, which reloads both
            // values from the attack speed ratio.
            _TimeDelay = _MaxTimeDelay;
            ShowNormalBullet();
        }
	}
    private void ShowNormalBullet()
    {
        // The code expects the battery two levels below the plane object that carries PlayerAttr.
        GameObject TargetPlane = transform.parent.parent.gameObject;
        PlayerAttr TargetAttr = TargetPlane.GetComponent<PlayerAttr>();
        if(TargetAttr.PlayerID == Constants.Player_Self_ID)
        {
            // Only the local player's shots play a sound.
            AudioController.GetInstance().PlaySound("shot");
        }
        _MaxTimeDelay = TargetAttr.GetPlayerAttackSpeedRatio();
        _TimeDelay = _MaxTimeDelay;
        int iIconIndex = GetBulletIconIndex(TargetAttr);
        GameObject bullet = _BulletLayer.GetCanUsedBullet(BulletType.Bullet_Type_Normal);
        bullet.GetComponent<BulletController>().SetNalmalBulletType(TargetAttr.PlaneNalmalButtleName);
        // Direction is battery minus parent, normalized and scaled by 10, so the muzzle offset
        // sets the aim. Speed is the plane's speed ratio plus 5. The last argument is the
        // bullet type.
        bullet.GetComponent<BulletController>().Show(TargetAttr.PlayerID, transform.position, (transform.position - transform.parent.position).normalized * _AttackArea, TargetAttr.PlayerSpeedRatio() + 5.0f, TargetPlane.transform.localEulerAngles, iIconIndex, (int)BulletType.Bullet_Type_Normal);
    }
    public void ShowMissileBullet()
    {
        GameObject TargetPlane = transform.parent.parent.gameObject;
        PlayerAttr TargetAttr = TargetPlane.GetComponent<PlayerAttr>();
        if (TargetAttr.PlayerID == Constants.Player_Self_ID)
        {
            AudioController.GetInstance().PlaySound("daodan0");
        }
        int iIconIndex = GetBulletIconIndex(TargetAttr);
        GameObject bullet = _BulletLayer.GetCanUsedBullet(BulletType.Bullet_Type_Missile);
        // Same aim as the normal shot, speed ratio plus 10.
        bullet.GetComponent<BulletController>().Show(TargetAttr.PlayerID, transform.position, (transform.position - transform.parent.position).normalized * _AttackArea, TargetAttr.PlayerSpeedRatio() + 10.0f, TargetPlane.transform.localEulerAngles, iIconIndex, (int)BulletType.Bullet_Type_Missile);
    }
    public void ShowThreeMissileBullet()
    {
        GameObject TargetPlane = transform.parent.parent.gameObject;
        PlayerAttr TargetAttr = TargetPlane.GetComponent<PlayerAttr>();
        if (TargetAttr.PlayerID == Constants.Player_Self_ID)
        {
            AudioController.GetInstance().PlaySound("daodan1");
        }
        int iIconIndex = GetBulletIconIndex(TargetAttr);
        for (int iIndex = 0; iIndex < 3; iIndex++)
        {
            GameObject bullet = _BulletLayer.GetCanUsedBullet(BulletType.Bullet_Type_ThreeMissile);
            // Spread of 20 degrees: indexes 0, 1 and 2 give -20, 0 and 20. The direction is
            // rotated about Z so the fan stays in the 2D plane, and the same angle is added to the
            // plane's Z rotation so each sprite faces along its own path.
            float Angle = (iIndex - 1) * 20.0f;
            Vector3 ShowPos = (transform.position - transform.parent.position).normalized;
            ShowPos = Quaternion.Euler(0.0f, 0.0f, Angle) * ShowPos;
            bullet.GetComponent<BulletController>().Show(TargetAttr.PlayerID, transform.position, ShowPos * _AttackArea, TargetAttr.PlayerSpeedRatio() + 10.0f, new Vector3(0.0f, 0.0f, TargetPlane.transform.localEulerAngles.z + Angle), iIconIndex, (int)BulletType.Bullet_Type_ThreeMissile);
        }
    }
    public void ShowLineGunBullet()
    {
        GameObject TargetPlane = transform.parent.parent.gameObject;
        PlayerAttr TargetAttr = TargetPlane.GetComponent<PlayerAttr>();
        if (TargetAttr.PlayerID == Constants.Player_Self_ID)
        {
            AudioController.GetInstance().PlaySound("jiqiang");
        }
        int iIconIndex = GetBulletIconIndex(TargetAttr);
        GameObject bullet = _BulletLayer.GetCanUsedBullet(BulletType.Bullet_Type_LineGun);
        // The line gun shares the missile speed, speed ratio plus 10.
        bullet.GetComponent<BulletController>().Show(TargetAttr.PlayerID, transform.position, (transform.position - transform.parent.position).normalized * _AttackArea, TargetAttr.PlayerSpeedRatio() + 10.0f, TargetPlane.transform.localEulerAngles, iIconIndex, (int)BulletType.Bullet_Type_LineGun);
    }
    public void ShowFiveGunBullet()
    {
        GameObject TargetPlane = transform.parent.parent.gameObject;
        PlayerAttr TargetAttr = TargetPlane.GetComponent<PlayerAttr>();
        if (TargetAttr.PlayerID == Constants.Player_Self_ID)
        {
            AudioController.GetInstance().PlaySound("sandan");
        }
        int iIconIndex = GetBulletIconIndex(TargetAttr);
        for (int iIndex = 0; iIndex < 5; iIndex++)
        {
            GameObject bullet = _BulletLayer.GetCanUsedBullet(BulletType.Bullet_Type_FiveGun);
            // Spread of 10 degrees: indexes 0 to 4 give -20, -10, 0, 10 and 20 degrees.
            float Angle = (iIndex - 2) * 10.0f;
            Vector3 ShowPos = (transform.position - transform.parent.position).normalized;
            ShowPos = Quaternion.Euler(0.0f, 0.0f, Angle) * ShowPos;
            bullet.GetComponent<BulletController>().Show(TargetAttr.PlayerID, transform.position, ShowPos * _AttackArea, TargetAttr.PlayerSpeedRatio() + 10.0f, new Vector3(0.0f, 0.0f, TargetPlane.transform.localEulerAngles.z + Angle), iIconIndex, (int)BulletType.Bullet_Type_FiveGun);
        }
    }
    public void ShowElectricBallBullet()
    {
        GameObject TargetPlane = transform.parent.parent.gameObject;
        PlayerAttr TargetAttr = TargetPlane.GetComponent<PlayerAttr>();
        if (TargetAttr.PlayerID == Constants.Player_Self_ID)
        {
            AudioController.GetInstance().PlaySound("shandian");
        }
        int iIconIndex = GetBulletIconIndex(TargetAttr);
        GameObject bullet = _BulletLayer.GetCanUsedBullet(BulletType.Bullet_Type_ElectricBall);
        // The electric ball is the slowest shot, at speed ratio plus 2.5.
        bullet.GetComponent<BulletController>().Show(TargetAttr.PlayerID, transform.position, (transform.position - transform.parent.position).normalized * _AttackArea, TargetAttr.PlayerSpeedRatio() + 2.5f, TargetPlane.transform.localEulerAngles, iIconIndex, (int)BulletType.Bullet_Type_ElectricBall);
    }
    /// <summary>
    /// Icon 0 is player 100, 1 is a friend, 2 is anyone else; the index is handed to
    /// BulletController.Show.
    /// </summary>
    private int GetBulletIconIndex(PlayerAttr attr)
    {
        // The local player is checked first, so its own bullets get icon 0 even if IsFriend is set
        // on it.
        if (attr.PlayerID == Constants.Player_Self_ID)
            return 0;
        else if(attr.IsFriend)
            return 1;
        return 2;
    }
}
