/*
 * Sets up the match when the scene loads. It clears the pause flag, equips the leader with the
 * plane saved in the player's data, and spawns the enemy and friend AI planes as children of this
 * object. Kill and score totals are computed later by scanning those children. It also adds or
 * extends shields, and it handles the wait after a plane dies before it respawns.
 */
using UnityEngine;
using System.Collections;

public class PlayerManager : MonoBehaviour {
	public GameObject _AIControllerPrefab;
	public GameObject _FriendControllerPrefab;
	public GameObject _ShieldPrefab;
	public Transform _LeaderControllerTransform;
	// Use this for initialization
	void Awake () {
		GameManange.GetInstance ().GamePause = false;
		InstantiateLeaderPlane ();
		InstantiateAIPlane ();
	}

	private void InstantiateLeaderPlane()
	{
		// If the saved plane ID has no config entry, or its prefab is missing, the leader stays
		// without a plane.
		int id = SaveData.GetInstance ().GetGameOtherData ().NowPlaneID;
		PlaneCD pd = ConfigData.GetInstance ().GetShopPlaneItemDataWithID (id);
		if (pd == null) {
			return;
		}
		GameObject dPlane = (GameObject)Resources.Load ("Plane/Prefabs/GamePlane/" + pd.Icon);
		if (dPlane != null) {
			_LeaderControllerTransform.GetComponent<PlayerAttr> ().PlaneNalmalButtleName = pd.Icon;
			_LeaderControllerTransform.GetComponent<PlayerController> ().SetPlane (dPlane, _LeaderControllerTransform);
		}
	}

	private void InstantiateAIPlane()
	{
		// The base AI grade is the player's level divided by three, clamped to 1..5. Level 2 gives
		// 0, clamped to 1. Level 10 gives 3. Level 20 gives 6, clamped to 5.
		ObjectData gradeItem = SaveData.GetInstance ().GetSpecialPropDataWithID ((int)ObjectsID.Objects_Exp_ID);
		int grade = ConfigData.GetInstance ().GetNowLevel (gradeItem.Count);
		grade = grade / 3;
		if (grade <= 1) {
			grade = 1;
		}
		if (grade >= 5) {
			grade = 5;
		}
		int enemyCount = GameManange.GetInstance ().CurGameMode.EnemyCount;
		int friendCount = GameManange.GetInstance ().CurGameMode.FriendCount;
		for (int i = 0; i < enemyCount; i++) {
			GameObject player = Instantiate (_AIControllerPrefab, this.gameObject.transform);
			// The integer Random.Range excludes its upper bound, so prefab names run from fj01 to
			// fj14.
			int planeIcom = Random.Range (1, 15);
			string icom = string.Format ("fj{0:D2}", planeIcom);
			GameObject dPlane = (GameObject)Resources.Load ("Plane/Prefabs/GamePlane/" + icom);
			if (dPlane != null) {
				player.GetComponent<PlayerAttr> ().PlaneNalmalButtleName = icom;
				player.GetComponent<PlayerController> ().SetPlane (dPlane, player.transform);

				// The simple, normal and rank modes override the level-based grade with 1, 2 and
				// 5. Other modes keep the computed grade. If a prefab fails to load, that AI gets
				// no plane and no grade.
				if (GameManange.GetInstance ().CurGameMode.Mode == (int)GameModel.GameModel_PVE_Simple) {
					grade = 1;
				} else if (GameManange.GetInstance ().CurGameMode.Mode == (int)GameModel.GameModel_PVE_Normal) {
					grade = 2;
				} else if (GameManange.GetInstance ().CurGameMode.Mode == (int)GameModel.GameMode_RankMatch) {
					grade = 5;
				}
				player.GetComponent<AIController> ().SetAIGrade (grade);
			}
		}

		for (int i = 0; i < friendCount; i++) {
			// Friends are spawned the same way as enemies, and their prefab carries an
			// AIController too.
			GameObject player = Instantiate (_FriendControllerPrefab, this.gameObject.transform);
			int planeIcom = Random.Range (1, 15);
			string icom = string.Format ("fj{0:D2}", planeIcom);
			GameObject dPlane = (GameObject)Resources.Load ("Plane/Prefabs/GamePlane/" + icom);
			if (dPlane != null) {
				player.GetComponent<PlayerAttr> ().PlaneNalmalButtleName = icom;
				player.GetComponent<PlayerController> ().SetPlane (dPlane, player.transform);

				if (GameManange.GetInstance ().CurGameMode.Mode == (int)GameModel.GameModel_PVE_Simple) {
					grade = 1;
				} else if (GameManange.GetInstance ().CurGameMode.Mode == (int)GameModel.GameModel_PVE_Normal) {
					grade = 2;
				} else if (GameManange.GetInstance ().CurGameMode.Mode == (int)GameModel.GameMode_RankMatch) {
					grade = 5;
				}
				player.GetComponent<AIController> ().SetAIGrade (grade);
			}
		}


	}

	/// <summary>
	/// Scans the direct children in order and returns the first whose PlayerID matches. It returns
	/// null if none does.
	/// </summary>
	public PlayerAttr FindPlayerAttrWithID(int id)
	{
		for (int i = 0; i < this.transform.childCount; i++) {
			Transform child = this.transform.GetChild (i);
			PlayerAttr playerAttr = child.GetComponent<PlayerAttr> ();
			if (playerAttr.PlayerID == id) {
				return playerAttr;
			}

		}
		return null;
	}

	/// <summary>
	/// Sums kills over the children on the requested side, friend or enemy. GetTeamTotalScore does
	/// the same for score.
	/// </summary>
	public int GetTeamTotalKill(bool IsFriend)
	{
		int t = 0;
		for (int i = 0; i < this.transform.childCount; i++) {
			Transform child = this.transform.GetChild (i);
			PlayerAttr playerAttr = child.GetComponent<PlayerAttr> ();
			if (playerAttr.IsFriend == IsFriend) {
				t += playerAttr.TotalKill;
			}

		}
		return t;
	}

	public int GetTeamTotalScore(bool IsFriend)
	{
		int t = 0;
		for (int i = 0; i < this.transform.childCount; i++) {
			Transform child = this.transform.GetChild (i);
			PlayerAttr playerAttr = child.GetComponent<PlayerAttr> ();
			if (playerAttr.IsFriend == IsFriend) {
				t += playerAttr.TotalScore;
			}

		}
		return t;
	}

	/// <summary>
	/// True creates a shield lasting 5 seconds. False adds 5 seconds to an existing shield and does
	/// nothing if there is none. The fixed name "A1004" is what Find relies on to locate the
	/// shield.
	/// </summary>
	public void InstantiateSheild(Transform obj,int id,bool stutas)
	{
		if (stutas) {
			GameObject shield = Instantiate (_ShieldPrefab, obj);
			shield.name = "A1004";
			shield.GetComponent<A1004> ().ID = id;
			shield.GetComponent<A1004> ().TotaleTime = 5f;
		}
		else
		{
			Transform shield = obj.Find ("A1004");
			if (shield != null) {
				shield.GetComponent<A1004> ().TotaleTime += 5f;
			}
		}
	}

	/// <summary>
	/// The plane and its UI are hidden at once. Bringing them back is left to HideDieWaitLayer.
	/// </summary>
	public void ShowDieWaitLayer(float t,GameObject player,bool isself)
	{
		player.SetActive(false);
		player.GetComponent<PlayerController> ().GetPlayerUI ().Show (false);
		StartCoroutine (HideDieWaitLayer(t,player,isself));
	}

	IEnumerator HideDieWaitLayer(float t,GameObject player,bool isself)
	{
		// For the player's own plane, the countdown goes to the DieWait UI, and the plane only
		// returns when that UI invokes GameRestartCallFunc. Any other plane simply reappears at a
		// new random spot after t seconds.
		if (isself) {
			DieWait die = GameWorld.Instance.GetDieWait ();
			die.SetTime (t,isself);
			die.Player = player;
			die.RestartCallBackFunc = new DieWait.RestartBack (GameRestartCallFunc);
			yield return 0;
		} else {
			yield return new WaitForSeconds (t);
			player.SetActive (true);
			player.GetComponent<PlayerController> ().ResetPos ();
			player.GetComponent<PlayerController> ().GetPlayerUI ().Show (true);
		}
	}

	void GameRestartCallFunc(GameObject player)
	{
		AudioController.GetInstance ().PlaySound ("fuhuo");
		player.SetActive(true);
		player.GetComponent<PlayerController> ().ResetPos ();
		player.GetComponent<PlayerController> ().GetPlayerUI ().Show (true);
	}
}
