/*
 * Drives the battle scene end to end through the GameTest harness. Each test boots a fresh game,
 * names the player, starts a mode through the home canvas, then advances simulated time with Run
 * and inspects objects by hierarchy path. Hit reaches private behaviour by reflection, delivering
 * OnTriggerEnter2D so collisions happen without a physics step. EndRound does the same by zeroing
 * GameTime's private counter, so a round ends on demand. Boot resets the GameManange and SaveData
 * singletons, so every test that calls Named or Battle starts from an empty save.
 * Random.InitState(7) before booting makes rosters and drops repeat between runs.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 25-36 and 38: modes, loading, the battle and its rules, results, quitting, the guide.</summary>
public class BattleTests : GameTest
{
	/// <summary>
	/// Prefix of the home mode buttons (PVEBtn, PVPBtn, PVRBtn). Go asserts the object is active,
	/// so a renamed or hidden node fails the test at lookup.
	/// </summary>
	const string Modes = "Canvas/GameObject (3)/GameObject (1)/GameObject/";
	/// <summary>
	/// Content of the PVE dialog's scroll view, whose children are the difficulty buttons Hard and
	/// Simple.
	/// </summary>
	const string Pve = "DialogCanvas/PVE(Clone)/Image/Scroll View/Viewport/Content/";

	/// <summary>
	/// Goes through Call, so each tap is followed by 0.1 s of frames.
	/// </summary>
	static void Tap(string path) => Call(path, "OnPointerClick");
	static string Txt(string path) => C<Text>(path).text;
	static string Scene => SceneManager.GetActiveScene().name;
	/// <summary>
	/// Re-read on every access: Boot nulls GameManange's static instance field, so a reference kept
	/// across a Boot would belong to the previous game.
	/// </summary>
	static GameManange GM => GameManange.GetInstance();
	/// <summary>
	/// 100 is the local player, 101 and up are teammates, and 200 and up are enemies, as
	/// RostersFollowTheMode checks.
	/// </summary>
	static PlayerAttr P(int id) => GameWorld.Instance.GetPlayerManager().FindPlayerAttrWithID(id);
	/// <summary>
	/// The Plane child's collider is what bullets, crashes and pickups are made to touch through
	/// Hit.
	/// </summary>
	static Collider2D Plane(int id) => P(id).transform.Find("Plane").GetComponent<Collider2D>();
	/// <summary>
	/// Counts active direct children only. Go(path) is looked up again for each child and asserts
	/// that the parent itself is active.
	/// </summary>
	static int Live(string path) => Enumerable.Range(0, Go(path).transform.childCount).Count(i => Go(path).transform.GetChild(i).gameObject.activeSelf);
	/// <summary>
	/// Throws if no active component of that type exists, which fails the test.
	/// </summary>
	static T First<T>(string path) where T : Component => Go(path).GetComponentsInChildren<T>().First(x => x.gameObject.activeSelf);
	/// <summary>
	/// Reads the count stored in the save, so reward checks see what was credited rather than what
	/// a label shows.
	/// </summary>
	static int Special(int id) => Save.GetSpecialPropDataWithID(id).Count;

	static void Named(bool guideOver = true)
	{
		// Seeded before Boot so random draws during start-up and battle are the same on every run.
		Random.InitState(7);
		Boot();
		Save.GetGameOtherData().PlayerName = "Ace";
		// With false, the guide dialog comes up, as IntroShowsGuideThenCountdownWhilePaused relies
		// on.
		Save.GetGameOtherData().GuideOver = guideOver;
	}

	// Home, then a mode started as HomeScene.ClickGameModelBtn does, past the 5 s countdown; paused if still.
	static void Battle(int mode, bool still = true)
	{
		Named();
		// Call turns the mode into an invariant-culture string before handing it on.
		Call("Canvas", "ClickGameModelBtn", mode);
		// 5.1 s clears the 5 s countdown with 0.1 s to spare.
		Run(5.1f);
		// The clock text does not move while paused, which ClockEndsTheRoundAndSingleResultCredits
		// checks. This lets a test arrange values and fire hits before anything changes them.
		GM.GamePause = still;
	}

	// The trigger message a physics step sends to the components of c's object.
	static void Hit(Component c, Collider2D other)
	{
		// Only instance methods are searched, public or not. Components without the method return
		// null from GetMethod and are skipped.
		foreach (MonoBehaviour mb in c.GetComponents<MonoBehaviour>())
			mb.GetType().GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(mb, new object[] { other });
	}

	static GameObject Shoot(int owner, int type)
	{
		// The int is cast straight to BulletType, so type picks an enum value by its number.
		GameObject b = GameWorld.Instance.GetBulletManager().GetCanUsedBullet((BulletType)type);
		// The owner ID passed here is how hits tell whose bullet it is: in
		// DamageFollowsTheBulletType, player 100's own bullet leaves its blood unchanged.
		b.GetComponent<BulletController>().Show(owner, Vector3.zero, Vector3.up, 1, Vector3.zero, 0, type);
		return b;
	}

	static void EndRound()
	{
		// Sets the private _TimeCount field to 0. If that field is renamed, GetField returns null
		// and this line throws.
		typeof(GameTime).GetField("_TimeCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(C<GameTime>("Canvas/GameTime"), 0);
		// 5.2 s lets the end-of-round sequence run before result dialogs and rewards are checked.
		Run(5.2f);
	}

	[Fact]
	public void ModeButtonsLoadTheBattleThroughTheLoadingBar()
	{
		// Each row holds the mode button, the dialog button that starts loading, and the mode
		// number expected in CurGameMode. PVE Hard gives 2, the PVP DldBtn gives 3 and the PVR
		// StartBtn gives 6.
		string[][] ways = { new[] { "PVEBtn", Pve + "Hard", "2" }, new[] { "PVPBtn", "DialogCanvas/PVP(Clone)/DldBtn", "3" }, new[] { "PVRBtn", "DialogCanvas/PVR(Clone)/StartBtn", "6" } };
		foreach (string[] w in ways)
		{
			Named();
			Tap(Modes + w[0]);
			// Invoked directly rather than through Call, so no frames run yet and the loop below
			// can sample the bar on every step.
			C<Button>(w[1]).onClick.Invoke();
			float bar = 0;
			// Takes at most 20 single steps, keeping the highest fillAmount seen. The ?? 0 covers
			// frames where no LoadScene bar exists.
			for (int i = 0; i < 20 && Scene != "GameScene"; i++)
			{
				Host.Step();
				bar = Mathf.Max(bar, GameObject.Find("LoadScene/Bar")?.GetComponent<Image>().fillAmount ?? 0);
			}
			Assert.Equal("GameScene", Scene);
			// Compared with a 0.999 margin rather than 1 because the value is a float fill.
			Assert.True(bar >= 0.999f);
			Assert.Equal(int.Parse(w[2]), GM.CurGameMode.Mode);
		}
		Named();
		// Mode 5 is started directly, and GameScene is active within Call's 0.1 s.
		Call("Canvas", "ClickGameModelBtn", 5);
		Assert.Equal("GameScene", Scene);
		Assert.Equal(5, GM.CurGameMode.Mode);
	}

	[Fact]
	public void TeamLobbyReadiesStartsOrRerolls()
	{
		Named();
		Tap(Modes + "PVPBtn");
		Tap("DialogCanvas/PVP(Clone)/5V5Btn");
		const string R = "DialogCanvas/PVPReady(Clone)/";
		// In 5V5 each team column holds five slots.
		Assert.Equal(5, Go(R + "Blue").transform.childCount);
		Assert.Equal(5, Go(R + "Red").transform.childCount);
		// After 5.1 s the other nine count as ready, so only the player's own tap is needed to
		// reach 10/10.
		Run(5.1f);
		Assert.Equal("9/10", Txt(R + "ReadyCount"));
		Tap(R + "ReadyBtn");
		Assert.Equal("10/10", Txt(R + "ReadyCount"));
		// 2 s after the lobby is full, the battle is running as mode 4.
		Run(2f);
		Assert.Equal("GameScene", Scene);
		Assert.Equal(4, GM.CurGameMode.Mode);
		Named();
		Tap(Modes + "PVPBtn");
		Tap("DialogCanvas/PVP(Clone)/3V3Btn");
		// Kept before waiting because Unity's overloaded == makes a destroyed object compare equal
		// to null.
		GameObject lobby = Go(R.TrimEnd('/'));
		// After 31.5 s without the player readying, the old lobby is destroyed, yet a ReadyCount
		// ending in /6 is found: a new 3V3 lobby has taken its place.
		Run(31.5f);
		Assert.True(lobby == null);
		Assert.EndsWith("/6", Txt(R + "ReadyCount"));
	}

	[Fact]
	public void RostersFollowTheMode()
	{
		// Teammates f[m] and enemies e[m] per mode index. For example, mode 4 has 4 friends
		// (101-104) and 5 enemies (200-204), which with player 100 makes ten planes.
		int[] f = { 0, 0, 0, 0, 4, 2, 0 }, e = { 9, 9, 9, 9, 5, 3, 9 };
		for (int m = 0; m < 7; m++)
		{
			Battle(m);
			// The true argument includes inactive planes, so dead or hidden ones still count.
			PlayerAttr[] all = Go("GameWorld/PlayerManager").GetComponentsInChildren<PlayerAttr>(true);
			// The expected ID set, sorted so that the comparison ignores order.
			int[] ids = Enumerable.Range(101, f[m]).Concat(Enumerable.Range(200, e[m])).Append(100).OrderBy(i => i).ToArray();
			Assert.Equal(ids, all.Select(a => a.PlayerID).OrderBy(i => i));
			Assert.Equal(all.Length, all.Select(a => a.PlayerName).Distinct().Count());
			// Friendship follows the hundreds digit: IDs 100-199 are friends.
			Assert.All(all, a => Assert.Equal(a.PlayerID / 100 == 1, a.IsFriend));
		}
	}

	[Fact]
	public void IntroShowsGuideThenCountdownWhilePaused()
	{
		Named(guideOver: false);
		// Guide step 3 is stored before the battle starts, and the guide dialog is then expected
		// in GameScene.
		Save.GetGameOtherData().Guide = 3;
		Call("Canvas", "ClickGameModelBtn", 0);
		Assert.Equal("Game", AudioController.GetInstance().BGMAudioSource.clip.name);
		Go("DialogCanvas/GuideDialog(Clone)");
		// The countdown reads 5 after 5 s and 4 a second later.
		Run(5f);
		Assert.Equal("5", Txt("DialogCanvas/GameReady(Clone)/Time"));
		Run(1f);
		Assert.Equal("4", Txt("DialogCanvas/GameReady(Clone)/Time"));
		// At 9.7 s the game is still paused; by 10.0 s it runs and the GameReady dialog is gone.
		Run(3.7f);
		Assert.True(GM.GamePause);
		Run(0.3f);
		Assert.False(GM.GamePause);
		Assert.Null(GameObject.Find("DialogCanvas/GameReady(Clone)"));
	}

	[Fact]
	public void JoystickSteersSpaceAndButtonBoost()
	{
		Battle(0, still: false);
		PlayerAttr a = P(100);
		a.transform.position = Vector3.zero;
		// The shield keeps enemy fire from killing the plane while it flies for several seconds.
		a.PlayerShield = true;
		Joystick j = C<Joystick>("Canvas/Joystick");
		j.OnBeginDrag(new PointerEventData());
		// Dragging right by 100 moves the plane toward +x and turns it to z = 270°. Adding 360 and
		// taking % 360 normalises an angle that comes back as -90.
		j.OnDrag(new PointerEventData { delta = new Vector2(100, 0) });
		Run(1.5f);
		Assert.True(a.transform.position.x > 1f);
		Assert.Equal(270f, (a.transform.localEulerAngles.z + 360f) % 360f, 1);
		a.transform.position = Vector3.zero;
		// This delta adds to the earlier (100, 0), making (0, 100) from the drag start. The plane
		// therefore heads straight up: x stays 0 and y grows.
		j.OnDrag(new PointerEventData { delta = new Vector2(-100, 100) });
		Run(0.5f);
		Assert.Equal(0f, a.transform.position.x, 3);
		Assert.True(a.transform.position.y > 0.5f);
		// Holding Space sets speed to BaseSpeed + 500 and drains energy. Releasing it restores
		// BaseSpeed, and energy refills afterwards.
		Host.KeyDown(KeyCode.Space);
		Run(0.5f);
		Assert.Equal(a.PlaneConfig.BaseSpeed + 500, a.PlayerSpeed);
		Assert.True(a.PlayerEnergy < a.PlaneConfig.MaxEnergy);
		Host.KeyUp(KeyCode.Space);
		Run(0.1f);
		Assert.Equal(a.PlaneConfig.BaseSpeed, a.PlayerSpeed);
		float e = a.PlayerEnergy;
		Run(0.5f);
		Assert.True(a.PlayerEnergy > e);
		// A pointer-down on BoostBtn boosts the same way, without any frames passing.
		Call("Canvas/BoostBtn", "OnPointerDown");
		Assert.Equal(a.PlaneConfig.BaseSpeed + 500, a.PlayerSpeed);
	}

	[Fact]
	public void PlanesAutoFireSpecialsCostAmmoMissilesRecharge()
	{
		Battle(0, still: false);
		P(100).PlayerShield = true;
		Run(1f);
		// Normal bullets appear after 1 s with no input at all.
		Assert.True(Live("GameWorld/BulletManager/Normal") > 0);
		GM.GamePause = true;
		PlayerAttr a = P(100);
		a.NowBulletType = 4;
		a.OtherBulletCount = 0;
		a.NowMissileCount = 5;
		// The 0.3 s lets the attack buttons catch up with the new bullet type before pool counts
		// are taken.
		Run(0.3f);
		int m = Live("GameWorld/BulletManager/Missile"), f = Live("GameWorld/BulletManager/FiveGun");
		// One missile tap spends one: 5 becomes 4, the label reads 4 and one more missile is
		// active.
		Tap("Canvas/AttackBtn/Missile");
		Assert.Equal(4, a.NowMissileCount);
		Assert.Equal("4", Txt("Canvas/AttackBtn/Missile/Text"));
		Assert.Equal(m + 1, Live("GameWorld/BulletManager/Missile"));
		a.NowBulletType = 7;
		a.OtherBulletCount = 2;
		// With type 7 and 2 shots, one FiveGun tap puts five more bullets in play and leaves 1
		// shot.
		Run(0.3f);
		Tap("Canvas/AttackBtn/FiveGun");
		Assert.Equal(f + 5, Live("GameWorld/BulletManager/FiveGun"));
		Assert.Equal("1", Txt("Canvas/AttackBtn/FiveGun/Text"));
		// Missiles refill to 5 within 10.1 s while GamePause is still true.
		Run(10.1f);
		Assert.Equal(5, a.NowMissileCount);
	}

	[Fact]
	public void DamageFollowsTheBulletType()
	{
		Battle(0);
		PlayerAttr v = P(100);
		// Expected damage for types 0-5. Type 0 is half of PlayerHurt read from the plane being
		// hit (player 100), not from the shooter; the others are fixed amounts.
		float[] damage = { v.PlayerHurt * 0.5f, 200, 200, 100, 70, 500 };
		for (int t = 0; t < 6; t++)
		{
			// Shield and blood are reset every pass so each type is measured from full blood.
			v.PlayerShield = false;
			v.PlayerBlood = v.PlaneConfig.MaxBlood;
			GameObject b = Shoot(200, t);
			// The trigger sits on the bullet's first child, and the bullet itself is deactivated
			// by the hit.
			Hit(b.transform.GetChild(0), Plane(100));
			Assert.Equal(v.PlaneConfig.MaxBlood - damage[t], v.PlayerBlood, 3);
			Assert.False(b.activeSelf);
		}
		// A bullet owned by player 100, and then an enemy bullet against a raised shield, both
		// leave blood at 100.
		v.PlayerBlood = 100;
		Hit(Shoot(100, 1).transform.GetChild(0), Plane(100));
		v.PlayerShield = true;
		Hit(Shoot(200, 1).transform.GetChild(0), Plane(100));
		Assert.Equal(100, v.PlayerBlood);
		// Eleven type-5 bullets requested in a row all stay active 0.1 s later.
		GameObject[] shots = Enumerable.Range(0, 11).Select(i => Shoot(200, 5)).ToArray();
		Run(0.1f);
		Assert.All(shots, s => Assert.True(s.activeSelf));
	}

	[Fact]
	public void KillsScoreFeedExpDropAndRespawns()
	{
		Battle(0);
		PlayerAttr a = P(100), e = P(200);
		e.PlayerShield = false;
		e.PlayerBlood = 10;
		// Starting at 2 deaths, the kill should make it 3.
		e.TotalDieTimes = 2;
		int orbs = Live("GameWorld/ExpLayer"), k = a.TotalKill, s = a.TotalScore;
		Hit(Shoot(100, 1).transform.GetChild(0), Plane(200));
		// Deltas as [kills, score, deaths]: one kill, 100 points, and the victim's death total of
		// 3.
		Assert.Equal(new[] { 1, 100, 3 }, new[] { a.TotalKill - k, a.TotalScore - s, e.TotalDieTimes });
		// The kill drops five experience orbs.
		Assert.Equal(orbs + 5, Live("GameWorld/ExpLayer"));
		Assert.False(e.gameObject.activeSelf);
		Run(0.1f);
		// After one frame step, the kill feed names the killer (Ace) and the victim.
		Assert.Equal(new[] { "Ace", e.PlayerName }, new[] { Txt("Canvas/A1002/KillMsg/Win"), Txt("Canvas/A1002/KillMsg/Die") });
		// The victim is still down at 5.7 s and active again by 6.1 s.
		Run(5.6f);
		Assert.False(e.gameObject.activeSelf);
		Run(0.4f);
		Assert.True(e.gameObject.activeSelf);
		a.PlayerShield = false;
		a.PlayerBlood = 10;
		// The player is set to 3 deaths before being shot down, and DieWait then reads 9.
		a.TotalDieTimes = 3;
		Hit(Shoot(200, 1).transform.GetChild(0), Plane(100));
		Run(0.1f);
		Assert.Equal("9", Txt("Canvas/DieWait/Time"));
		// With 20 of item 10000 in the save, RestartBtn revives the player at once and leaves 0.
		// Task 10092's Times reaches 20.
		Save.AddSpecialPropAndSave(10000, 20);
		Tap("Canvas/DieWait/RestartBtn");
		Assert.True(a.gameObject.activeSelf);
		Assert.Equal(0, Special(10000));
		Assert.Equal(20, Save.GetTaskValueWithID(10092).Times);
	}

	[Fact]
	public void CrashRules()
	{
		Battle(0);
		PlayerAttr a = P(100), b = P(200);
		// Clears both PlaneHitPlane flags and sets shields and blood, then returns deltas as [a
		// deaths, b deaths, a kills, b kills].
		int[] Crash(bool sa, bool sb, float ba, float bb)
		{
			a.PlaneHitPlane = b.PlaneHitPlane = false;
			a.PlayerShield = sa;
			b.PlayerShield = sb;
			a.PlayerBlood = ba;
			b.PlayerBlood = bb;
			int da = a.TotalDieTimes, db = b.TotalDieTimes, ka = a.TotalKill, kb = b.TotalKill;
			Hit(Plane(100), Plane(200));
			return new[] { a.TotalDieTimes - da, b.TotalDieTimes - db, a.TotalKill - ka, b.TotalKill - kb };
		}
		Assert.Equal(new[] { 0, 0, 0, 0 }, Crash(true, true, 100, 100));
		// A shielded a survives and kills an unshielded b. The next row is the mirror case.
		Assert.Equal(new[] { 0, 1, 1, 0 }, Crash(true, false, 10, 300));
		Assert.Equal(new[] { 1, 0, 0, 1 }, Crash(false, true, 300, 10));
		// Without shields, 300 against 100: b dies and a is left with 250.
		Assert.Equal(new[] { 0, 1, 1, 0 }, Crash(false, false, 300, 100));
		Assert.Equal(250, a.PlayerBlood);
		// 1.5 against 1.6: a dies and b is left with 1.
		Assert.Equal(new[] { 1, 0, 0, 1 }, Crash(false, false, 1.5f, 1.6f));
		Assert.Equal(1, b.PlayerBlood);
		int d = b.TotalDieTimes;
		// Hitting a map wall counts as a death too.
		Hit(Plane(200), C<Collider2D>("GameWorld/GameMap/WallTop"));
		Assert.Equal(d + 1, b.TotalDieTimes);
	}

	[Fact]
	public void OrbsAndPropsPickedUpLevelsAndMagnet()
	{
		Battle(0);
		PlayerAttr a = P(100);
		ExpItem orb = First<ExpItem>("GameWorld/ExpLayer");
		int e0 = a.NowExp, s0 = a.TotalScore;
		// An orb of ExpType 2 gives 15 experience and 6 score, then deactivates.
		orb.ExpType = 2;
		Hit(orb, Plane(100));
		Assert.Equal(new[] { 15, 6 }, new[] { a.NowExp - e0, a.TotalScore - s0 });
		Assert.False(orb.gameObject.activeSelf);
		// At 250 experience the level reads 3 with the bar half full, and level-up labels appear.
		// At 1600 the level reads 15.
		a.NowExp = 250;
		Assert.Equal("3", Txt("Canvas/LeftUpUI/Level"));
		Assert.Equal(0.5f, C<Image>("Canvas/LeftUpUI/Exp").fillAmount);
		Assert.True(Go("Canvas/PlaneUILayer").GetComponentsInChildren<UILevelUpText>().Length >= 2);
		a.NowExp = 1600;
		Assert.Equal("15", Txt("Canvas/LeftUpUI/Level"));
		// The level-up labels are gone after 1.1 s.
		Run(1.1f);
		Assert.Empty(Go("Canvas/PlaneUILayer").GetComponentsInChildren<UILevelUpText>());
		// Props laid on the map: 20-49 of type 6 and one or two of type 8.
		Assert.InRange(GM.GetPropCount(6), 20, 49);
		Assert.InRange(GM.GetPropCount(8), 1, 2);
		Prop prop = First<Prop>("GameWorld/PropManager");
		// Reuses one prop object: Show sets its type and count, then the plane touches it.
		void Take(int type, int count) { prop.Show(type, null, Vector3.zero, count); Hit(prop, Plane(100)); }
		a.PlayerBlood = 100;
		int score = a.TotalScore, props = a.PropCount, missiles = a.NowMissileCount;
		// Type 0 with count 10 raises blood from 100 to 150, adds 20 score and adds 1 to
		// PropCount.
		Take(0, 10);
		Assert.Equal(150, a.PlayerBlood);
		Assert.Equal(new[] { score + 20, props + 1 }, new[] { a.TotalScore, a.PropCount });
		Take(4, 3);
		Assert.Equal(missiles + 3, a.NowMissileCount);
		// Two type-7 pickups add up (5 + 2 = 7 shots), while a type-6 pickup replaces both the
		// type and the count.
		Take(7, 5);
		Take(7, 2);
		Assert.Equal(new[] { 7, 7 }, new[] { a.NowBulletType, a.OtherBulletCount });
		Take(6, 4);
		Assert.Equal(new[] { 6, 4 }, new[] { a.NowBulletType, a.OtherBulletCount });
		a.PlayerShield = false;
		Take(2, 1);
		Assert.True(a.PlayerShield);
		// Type 3 turns on MagnetArea. An orb touching it takes the player as MoveTarget, and the
		// area switches off again after 5.1 s.
		Take(3, 1);
		Collider2D magnet = a.transform.Find("MagnetArea").GetComponent<Collider2D>();
		Assert.True(magnet.gameObject.activeSelf);
		ExpItem other = First<ExpItem>("GameWorld/ExpLayer");
		Hit(other, magnet);
		Assert.Same(a.gameObject, other.MoveTarget);
		Run(5.1f);
		Assert.False(magnet.gameObject.activeSelf);
	}

	[Fact]
	public void AIGradeBounceTargetAndSpecials()
	{
		Battle(0);
		// Enemy colliders have radius 1.5 in mode 0 and 3.5 in mode 6.
		Assert.Equal(1.5f, P(200).GetComponent<CircleCollider2D>().radius);
		Battle(6);
		// The first active enemy is used because some planes may be inactive.
		PlayerAttr e = Enumerable.Range(200, 9).Select(P).First(x => x.gameObject.activeSelf);
		AIController ai = e.GetComponent<AIController>();
		Assert.Equal(3.5f, e.GetComponent<CircleCollider2D>().radius);
		Vector3 heading = ai.MorenSpeed;
		// Touching the left wall reverses MorenSpeed exactly.
		Hit(ai, C<Collider2D>("GameWorld/GameMap/WallLeft"));
		Assert.Equal(-heading, ai.MorenSpeed);
		// A player left at 1 blood becomes this AI's target.
		P(100).PlayerBlood = 1;
		Assert.Same(P(100).gameObject, ai.GetTargetPlayer());
		e.transform.position = Vector3.zero;
		e.PlayerShield = true;
		// Given type-7 ammo, the AI fires on its own within 1.1 s of unpausing.
		e.NowBulletType = 7;
		e.OtherBulletCount = 3;
		GM.GamePause = false;
		Run(1.1f);
		Assert.True(e.OtherBulletCount < 3);
	}

	[Fact]
	public void HudBoardTeamCountersBarsAndMinimap()
	{
		Battle(0);
		// Mode 0 has no VSModeUI; mode 4 shows team score and kill counters.
		Assert.Null(GameObject.Find("Canvas/VSModeUI"));
		Battle(4);
		PlayerManager pm = GameWorld.Instance.GetPlayerManager();
		P(101).TotalScore = 300;
		P(100).TotalKill = 2;
		Assert.Equal(pm.GetTeamTotalScore(true).ToString(), Txt("Canvas/VSModeUI/FriendScore"));
		Assert.Equal(pm.GetTeamTotalKill(true).ToString(), Txt("Canvas/VSModeUI/FriendKill"));
		Assert.True(pm.GetTeamTotalScore(true) >= 300);
		Assert.Equal("2", Txt("Canvas/LeftUpUI/Kill"));
		RankItem[] rows = Go("Canvas/Rank/List").GetComponentsInChildren<RankItem>();
		// Ten rank rows, led by 101 with its 300 score. The player's own row is red.
		Assert.Equal(10, rows.Length);
		Assert.Equal(P(101).PlayerName, rows[0]._NameText.GetComponent<Text>().text);
		Assert.Equal(Color.red, rows.Single(r => r._NameText.GetComponent<Text>().text == "Ace")._NameText.GetComponent<Text>().color);
		// Every one of the ten planes has a floating UI element and a minimap marker.
		Assert.Equal(10, Go("Canvas/PlaneUILayer").GetComponentsInChildren<PlayerAttrUI>().Length);
		Assert.Equal(10, Go("Canvas/SmallMap").GetComponentsInChildren<SmallPlane>().Length);
		int d = P(101).TotalDieTimes;
		// A crash between teammates kills neither.
		Hit(Plane(100), Plane(101));
		Assert.Equal(d, P(101).TotalDieTimes);
	}

	[Fact]
	public void ClockEndsTheRoundAndSingleResultCredits()
	{
		Battle(0);
		// While paused, the clock text is the same 2 s later.
		Run(1.1f);
		string clock = Txt("Canvas/GameTime");
		Run(2f);
		Assert.Equal(clock, Txt("Canvas/GameTime"));
		GM.GamePause = false;
		P(100).TotalScore = 5500;
		P(100).HightContinuityKill = 5;
		P(100).NowLevel = 5;
		EndRound();
		int score = P(100).TotalScore;
		// After the round ends the game is paused again and the score is still at least 5000.
		Assert.True(GM.GamePause && score >= 5000);
		Assert.Equal(7.5f, Camera.main.orthographicSize, 2);
		// Credits score/100 of item 10001 and score/50 of 10003. With a final score of 5500 these
		// are 55 and 110.
		Assert.Equal(new[] { score / 100, score / 50 }, new[] { Special(10001), Special(10003) });
		// The result dialog's experience bar uses the same fill that config gives for the saved
		// 10003 total.
		Assert.Equal(ConfigData.GetInstance().GetExpFill(Special(10003)), C<Image>("DialogCanvas/SingleModeResult(Clone)/NewExp").fillAmount);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 10053, 10020, 10120, 10121 }.Select(id => Save.GetTaskValueWithID(id).Times));
		// 1.6 s passes before GoonBtn is tapped; then a ten-row ranking shows and HomeBtn returns
		// home.
		Run(1.6f);
		Tap("DialogCanvas/SingleModeResult(Clone)/GoonBtn");
		Assert.Equal(10, Go("DialogCanvas/ResultSingleRank(Clone)/Image/Content").transform.childCount);
		Tap("DialogCanvas/ResultSingleRank(Clone)/Image/GameObject (1)/HomeBtn");
		Assert.Equal("HomeScene", Scene);
	}

	[Fact]
	public void TeamResultGrantsABoxRankedMovesStars()
	{
		Battle(5, still: false);
		P(101).TotalScore = 5000;
		P(100).TotalScore = 2200;
		EndRound();
		Assert.Equal(ConfigData.GetInstance().GetExpFill(Special(10003)), C<Image>("DialogCanvas/TeamModeResult(Clone)/NewExp").fillAmount);
		Run(3f);
		// 3 s after a mode-5 result, the SupplyReward dialog is open and the first supply box has
		// Stutas 1.
		Go("DialogCanvas/SupplyReward(Clone)");
		Assert.Equal(1, Save.GetSupplyBoxData()[0].Stutas);
		Tap("DialogCanvas/TeamModeResult(Clone)/GoonBtn");
		// The team ranking lists three planes on each side.
		Assert.Equal(3, Go("DialogCanvas/ResultTeamRank(Clone)/Image/Left").transform.childCount);
		Assert.Equal(3, Go("DialogCanvas/ResultTeamRank(Clone)/Image/Right").transform.childCount);
		// Ranked mode 6 starting from 5 badges: a score of 0 against enemies on 100 each drops to
		// 4, and 5000 rises to 6.
		foreach (int score in new[] { 0, 5000 })
		{
			Battle(6, still: false);
			Save.GetBadgeData().Count = 5;
			for (int id = 200; id < 209; id++) P(id).TotalScore = 100;
			P(100).TotalScore = score;
			EndRound();
			Run(1.6f);
			Assert.Equal(score > 0 ? 6 : 4, Save.GetBadgeData().Count);
			Tap("DialogCanvas/RankModeResult(Clone)/GoonBtn");
			Go("DialogCanvas/ResultSingleRank(Clone)");
		}
	}

	[Fact]
	public void QuitFromSettingsGoesHome()
	{
		Battle(0);
		Tap("Canvas/SetingBtn");
		// The in-battle settings dialog has QuitBtn, and confirming in UIQuitGame goes to
		// HomeScene.
		Tap("DialogCanvas/Setting(Clone)/QuitBtn");
		Tap("DialogCanvas/UIQuitGame(Clone)/QuitBtn");
		Assert.Equal("HomeScene", Scene);
	}

	[Fact]
	public void GuideStepsAdvanceOnButtonsSkipMissingAndEnd()
	{
		// Boots without Named, so the name dialog and the guide start from the beginning.
		Random.InitState(7);
		Boot();
		C<InputField>("DialogCanvas/SetNameDilalog(Clone)/InputName").text = "Ace";
		Tap("DialogCanvas/SetNameDilalog(Clone)/OkBtn");
		Tap("DialogCanvas/GuideDialog(Clone)/Layer0/NextBtn");
		Run(0.5f);
		Tap(Modes + "PVEBtn");
		Run(0.5f);
		Tap(Pve + "Simple");
		Run(0.5f);
		Assert.Equal("GameScene", Scene);
		// In battle, Layer5's NextBtn stores guide step 4 and closes the dialog.
		Tap("DialogCanvas/GuideDialog(Clone)/Layer5/NextBtn");
		Assert.Equal(4, Save.GetGameOtherData().Guide);
		Assert.Null(GameObject.Find("DialogCanvas/GuideDialog(Clone)"));
		// From step 7, Layer2's NextBtn sets GuideOver and closes the dialog.
		Save.GetGameOtherData().Guide = 7;
		UILayer.ShowGuideDialog();
		Run(0.5f);
		Tap("DialogCanvas/GuideDialog(Clone)/Layer2/NextBtn");
		Assert.True(Save.GetGameOtherData().GuideOver);
		Assert.Null(GameObject.Find("DialogCanvas/GuideDialog(Clone)"));
		Named(guideOver: false);
		// From step 5 the dialog is reopened, and after the seven-day button is tapped, Layer1's
		// NextBtn is present.
		Save.GetGameOtherData().Guide = 5;
		UILayer.ShowGuideDialog();
		Run(0.1f);
		Tap("Canvas/GameObject (3)/DownToolsBar/Land7DayBtn");
		Run(1f);
		Go("DialogCanvas/GuideDialog(Clone)/Layer1/NextBtn");
	}
}
