/*
 * Drives one plane, the player's or an AI's: it spawns its attribute UI and its small-map marker,
 * places it at random on the map, and moves and turns it from a direction vector. Init, run from
 * Start, needs the map size before ResetPos can pick a position. It also needs SetPlane to have
 * run already, because Reset touches _NowPlane. The fire methods draw from ammo counts kept in the
 * PlayerAttr on the same GameObject and call the Battery child of the current plane.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public GameObject _PlayerAttrUIPrefab;
	private GameObject _PlayerAttrUI;
	public GameObject _SmallPlanePrefab;
	private GameObject _NowPlane;
	private Vector3 _MorenSpeed;
	private Vector2 _MapSize ;

	public GameObject _Animate1001;

	public Vector3 MorenSpeed{ get{ return _MorenSpeed; } set{ _MorenSpeed = value;}}

	protected Vector2 _InitAreaOffset = Vector2.zero;

	// Use this for initialization
	void Start () {
		Init ();
	}

	/// <summary>
	/// The order matters: GetNewPosition reads _MapSize, so InitMapSize must come first. Reset
	/// resets attributes and the plane's colour, so the plane must already be set.
	/// </summary>
	public virtual void Init()
	{
		InitMapSize ();
		InitPlayer ();
		InitSmallPlane ();
		ResetPos ();
		Reset ();
	}

	private void InitMapSize()
	{
		_MapSize = GameWorld.Instance.GameMapLayer.GetComponent<GameMap>().Size;
	}

	/// <summary>
	/// The fixed name lets collider scripts recognise the plane by name, through
	/// Contains(Constants.Plane_Object_Name).
	/// </summary>
	public void SetPlane(GameObject prefab, Transform transform)
	{
		_NowPlane = Instantiate (prefab, transform);
		_NowPlane.name = Constants.Plane_Object_Name;
		_NowPlane.GetComponent<Plane> ().SetNormalColor ();
	}

	public virtual PlayerAttr InitPlayer()
	{
		GameObject nowLayer = GameWorld.Instance.PlaneUILayer;
		_PlayerAttrUI = Instantiate (_PlayerAttrUIPrefab, nowLayer.transform);
		_PlayerAttrUI.GetComponent<PlayerAttrUI> ().SetTargetPlayer (this.gameObject);
		return this.gameObject.GetComponent<PlayerAttr> ();
	}

	public virtual GameObject InitSmallPlane()
	{
		GameObject smallPlane = Instantiate (_SmallPlanePrefab, GameWorld.Instance.SmallMapLayer.transform);
		smallPlane.GetComponent<SmallPlane> ().SetTarget (this.transform);
		return smallPlane;
	}


	public PlayerAttrUI GetPlayerUI()
	{
		return _PlayerAttrUI.GetComponent<PlayerAttrUI> ();
	}

	public virtual void ShowDieAnimate()
	{
		GameObject nowLayer = GameWorld.Instance.GameMapLayer;
		Instantiate (_Animate1001, this.gameObject.transform.position, Quaternion.identity,nowLayer.transform);
		GameWorld.Instance.ExpLayer.GetComponent<ExpManager> ().CreateExpGroup (10, this.transform.localPosition);
		Reset ();
	}

	public void ResetPos()
	{
		// The 5-unit inset keeps spawns away from the map edge. Passing zero for the heading lets
		// the random direction span the whole map; only its direction is used later, once it is
		// normalised in UpdatePosition.
		_InitAreaOffset = new Vector2 (5, 5);
		this.transform.position = GetNewPosition (_InitAreaOffset);
		MorenSpeed = GetNewPosition (Vector3.zero);
	}

	public void  Reset()
	{
		this.gameObject.GetComponent<PlayerAttr> ().InitConfigAttr ();
		_NowPlane.GetComponent<Plane> ().SetNormalColor ();
		_NowPlane.GetComponent<Plane> ().ShowFire (true);
	}

	/// <summary>
	/// 设置速度,true:冲刺，false:正常
	/// </summary>
	/// <param name="stutas">If set to <c>true</c> stutas.</param>
	public virtual void SetNowSpeed(bool stutas)
	{
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		if (!stutas) {
			playerAttr.PlayerSpeed = playerAttr.PlaneConfig.BaseSpeed;
		} else {
			playerAttr.PlayerSpeed = playerAttr.PlaneConfig.BaseSpeed + playerAttr.PlaneConfig.BaseSpeedUp;
		}
	}

	public virtual void FireMissile()
	{
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		if (playerAttr.NowMissileCount > 0) {
			Transform battery = _NowPlane.transform.Find ("Battery");
			battery.GetComponent<Battery> ().ShowMissileBullet ();
			playerAttr.NowMissileCount--;
		}
	}

	public void FireThreeMissile()
	{
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		if (playerAttr.OtherBulletCount > 0) {
			Transform battery = _NowPlane.transform.Find ("Battery");
			battery.GetComponent<Battery> ().ShowThreeMissileBullet ();
			playerAttr.OtherBulletCount--;
		}
	}

	/// <summary>
	/// InvokeRepeating fires ChangeGunStuta at once and then every 0.1 s. Because the method is
	/// named by a string, renaming it silently breaks firing.
	/// </summary>
	public void FireLineGun(bool stutas)
	{
		if (stutas) {
			InvokeRepeating ("ChangeGunStuta", 0, 0.1f);
		} else
		{
			CancelInvoke ("ChangeGunStuta");
		}
	}

	private void ChangeGunStuta()
	{
		// Stops its own repetition once the ammo reaches zero, so a held trigger never fires with
		// an empty magazine.
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		if (playerAttr.OtherBulletCount > 0) {
			Transform battery = _NowPlane.transform.Find ("Battery");
			battery.GetComponent<Battery> ().ShowLineGunBullet ();
			playerAttr.OtherBulletCount--;
		}
		if (playerAttr.OtherBulletCount <= 0) {
			CancelInvoke ("ChangeGunStuta");
		}
	}

	public void FireFiveGun()
	{
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		if (playerAttr.OtherBulletCount > 0) {
			Transform battery = _NowPlane.transform.Find ("Battery");
			battery.GetComponent<Battery> ().ShowFiveGunBullet ();
			playerAttr.OtherBulletCount--;
		}
	}

	public void FireElectricBall()
	{
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		if (playerAttr.OtherBulletCount > 0) {
			Transform battery = _NowPlane.transform.Find ("Battery");
			battery.GetComponent<Battery> ().ShowElectricBallBullet ();
			playerAttr.OtherBulletCount--;
		}
	}






	/// <summary>
	/// 产生随机坐标
	/// </summary>
	/// <returns>The new position.</returns>
	/// <param name="offset">Offset.</param>
	public Vector3 GetNewPosition(Vector2 offset)
	{
		// Example: map 100x60 with offset (5,5) gives half-extents (47.5,27.5), so x falls in
		// [-47.5,47.5] and y in [-27.5,27.5].
		Vector2 temp = (_MapSize - offset) * 0.5f;
		float x = Random.Range (-temp.x, temp.x);
		float y = Random.Range (-temp.y, temp.y);
		return new Vector3 (x, y, 0);
	}

	public void UpdatePosition(Vector3 pos)
	{
		if (GameManange.GetInstance ().GamePause) {
			return;
		}
		// A zero input keeps the last heading, so the plane keeps moving in that direction when no
		// input is given.
		if (pos.x != 0 || pos.y != 0) {
			MorenSpeed = pos;
		}
		PlayerAttr playerAttr = this.gameObject.GetComponent<PlayerAttr> ();
		this.transform.localPosition += playerAttr.PlayerSpeedRatio() * MorenSpeed.normalized * Time.deltaTime;
	}

	public void UpdateRotation(Vector3 pos)
	{
		if (GameManange.GetInstance ().GamePause) {
			return;
		}
		// If both the input and the stored heading are zero, no direction exists, so the rotation
		// is left alone.
		if (pos.x == 0 && pos.y == 0) {
			pos = MorenSpeed;
		}
		if (pos.x == 0 && pos.y == 0) {
			return;
		}
		float angle = 0f;
		// Converts the heading to a z angle where 0 points up. For (1,1), atan gives 45, and x ≥ 0
		// gives -45. For (-1,1), atan gives -45, and x < 0 gives 45. The turn is then limited to
		// 500 degrees per second.
		angle = Mathf.Rad2Deg * Mathf.Atan (pos.y / pos.x);
		if (pos.x < 0) {
			angle += 90f;
		} else {
			angle -= 90f;
		}
		angle = Mathf.MoveTowardsAngle (this.transform.localEulerAngles.z,angle,500*Time.deltaTime);
		this.transform.localEulerAngles = new Vector3 (0, 0, angle);
	}

	public void UpdatePlayerUIScale()
	{
		Camera camera = Camera.main;
		// The UI shrinks as the camera zooms out. An orthographic size of 5 gives scale 1, and a
		// size of 7 gives 0.8.
		float scale = 1.0f - (camera.orthographicSize - 5f) * 0.1f;
		this._PlayerAttrUI.transform.localScale = new Vector3 (scale,scale,scale);
	}
}
