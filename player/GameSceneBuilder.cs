// Stand-in for the Unity scene file of the battle: builds GameScene from the game's own classes.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// Builds the battle scene from code when Host asks for "GameScene", using the object helpers of
/// Scenes. Build first makes the scene roots and the HUD under Canvas. It then makes the world: a
/// 40 by 40 map walled on all four sides, the prop, exp and bullet managers, and the leader plane.
/// Next it ties the leader's controller to the weapon and boost buttons and stores the parts in
/// GameWorld's fields. It ends with a camera that follows the leader and a call to FillMade, so
/// placeholders fill only the fields still unset at that point.
/// </summary>
public static class GameSceneBuilder
{
	/// <summary>
	/// Size of the map in world units, used for its sprite size and to place the walls just outside
	/// its edge.
	/// </summary>
	const float MapW = 40f, MapH = 40f;

	public static void Register()
	{
		Host.RegisterScene("GameScene", Build);
	}

	/// <summary>
	/// Returns the GameObject rather than the Text, because most HUD fields take GameObjects.
	/// </summary>
	static GameObject Txt(string name, Transform parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t.gameObject;
	}

	/// <summary>
	/// fill 0 starts a bar empty, as the experience and cooldown images here are.
	/// </summary>
	static GameObject Img(string name, Transform parent, float fill = 1f)
	{
		Image i = Add<Image>(name, parent);
		i.fillAmount = fill;
		return i.gameObject;
	}

	// A press-and-hold button: BtnHandler's events are serialized private fields, wired as the scene file does.
	static void Hold(GameObject go, UnityAction down, UnityAction up)
	{
		BtnHandler h = go.AddComponent<BtnHandler>();
		// GetField gives null when a field of that name is missing, so a renamed field ends in a
		// NullReferenceException on the next line.
		const BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
		((UnityEvent)typeof(BtnHandler).GetField("_OnDown", f).GetValue(h)).AddListener(down);
		((UnityEvent)typeof(BtnHandler).GetField("_OnUp", f).GetValue(h)).AddListener(up);
	}

	/// <summary>
	/// Resources.Load gives null for a path with no asset, so a missing prefab leaves its field
	/// null.
	/// </summary>
	static GameObject Pre(string path)
	{
		return Resources.Load<GameObject>(path);
	}

	/// <summary>
	/// Appends the index to the path, so ("Game/order", 3) loads Game/order0, Game/order1 and
	/// Game/order2. A missing sprite still takes its slot as null, so the list always has n
	/// entries.
	/// </summary>
	static List<Sprite> Sprites(string path, int n)
	{
		List<Sprite> list = new List<Sprite>();
		for (int i = 0; i < n; i++)
		{
			list.Add(Resources.Load<Sprite>(path + i));
		}
		return list;
	}

	/// <summary>
	/// The box collider keeps its unit size, and the scale stretches it to w by h.
	/// </summary>
	static void Wall(string name, Transform map, float x, float y, float w, float h)
	{
		GameObject wall = Obj(name, map, typeof(BoxCollider2D));
		wall.transform.localPosition = new Vector3(x, y, 0);
		wall.transform.localScale = new Vector3(w, h, 1);
	}

	static void Build()
	{
		Obj("DialogCanvas", null, typeof(UIDialogCanvas));
		Obj("GameScene", null, typeof(GameScene));
		Obj("GameTimeLoop", null, typeof(GameTimeLoop));

		// The HUD comes first: AttackBtn must start before the leader sets its ammo.
		Transform ui = Obj("Canvas", null).transform;
		UIPlaneUILayer planeUI = Add<UIPlaneUILayer>("PlaneUILayer", ui);
		// Index 0 and index 1 of the list are the two level-up prefabs, in that order.
		planeUI._LevelUpText = new List<GameObject> { Pre("GamePrefab/LevelUpText0"), Pre("GamePrefab/LevelUpText1") };
		GameObject smallMap = Obj("SmallMap", ui);
		RankManager rank = Add<RankManager>("Rank", ui);
		rank._RankItemPrefab = Pre("GamePrefab/RankItem");
		rank._RankList = Obj("List", rank.transform).transform;
		rank._OrderList = Sprites("Game/order", 3);

		LeftUpUI left = Add<LeftUpUI>("LeftUpUI", ui);
		left._LevelText = Txt("Level", left.transform, "1");
		left._LevelExpImg = Img("Exp", left.transform, 0f);
		left._KillText = Txt("Kill", left.transform, "0");
		left._DieText = Txt("Die", left.transform, "0");

		VSModeUI vs = Add<VSModeUI>("VSModeUI", ui);
		vs._FriendKillText = Txt("FriendKill", vs.transform);
		vs._FriendScoreText = Txt("FriendScore", vs.transform);
		vs._EnemyKillText = Txt("EnemyKill", vs.transform);
		vs._EnemyScoreText = Txt("EnemyScore", vs.transform);

		Obj("GameTime", ui, typeof(Text), typeof(GameTime));
		A1002 feed = Add<A1002>("A1002", ui);
		// The two name texts are children of KillMsg, so they show and hide with it.
		feed.KillMsg = Obj("KillMsg", feed.transform, typeof(DragonBones.UnityArmatureComponent));
		feed.WinPlayerName = Txt("Win", feed.KillMsg.transform);
		feed.DiePlayerName = Txt("Die", feed.KillMsg.transform);

		DieWait die = Add<DieWait>("DieWait", ui);
		die._Time = Txt("Time", die.transform).GetComponent<Text>();
		Btn("RestartBtn", die.transform, die.ClidedQuitRestart);

		AttackBtn attack = Add<AttackBtn>("AttackBtn", ui);
		string[] weapons = { "Missile", "ThreeMissile", "LineGun", "FiveGun", "ElectricBall" };
		foreach (string w in weapons)
		{
			GameObject b = Obj(w, attack.transform, typeof(Button), typeof(CanvasGroup));
			Txt("Text", b.transform, "0");
			// Only the first weapon (Missile) keeps its place and can be pressed. Every later one
			// starts 160 units lower, fully transparent and not interactable.
			if (attack._AttackBtn.Count > 0)
			{
				b.transform.localPosition = new Vector3(0, -160, 0);
				b.GetComponent<CanvasGroup>().alpha = 0f;
				b.GetComponent<Button>().interactable = false;
			}
			attack._AttackBtn.Add(b);
		}
		// The order of the weapons array fixes the indexes: 0 Missile, 1 ThreeMissile, 2 LineGun,
		// 3 FiveGun, 4 ElectricBall, as the listeners below rely on.
		MissileBtn missile = attack._AttackBtn[0].AddComponent<MissileBtn>();
		missile._CDImage = Img("CD", missile.transform, 0f);
		SpeedUp speed = Add<SpeedUp>("SpeedUp", ui);
		speed._EnergyImg = Img("Energy", speed.transform);
		GameObject boost = Obj("BoostBtn", ui);
		Joystick stick = Add<Joystick>("Joystick", ui);
		stick.content = (RectTransform)Obj("Knob", stick.transform).transform;
		stick.content.sizeDelta = new Vector2(100, 100);
		UIGameSeting seting = Add<UIGameSeting>("SetingBtn", ui);
		seting.gameObject.AddComponent<Button>().onClick.AddListener(seting.ClickedSettingBtn);

		GameObject world = Obj("GameWorld", null, typeof(GameWorld));
		GameWorld gw = world.GetComponent<GameWorld>();
		GameObject map = Obj("GameMap", world.transform);
		map.AddComponent<SpriteRenderer>().size = new Vector2(MapW, MapH);
		gw._Map = map.AddComponent<GameMap>();
		// Top wall: its centre is at y = 40/2 + 0.5 = 20.5, so it spans 20 to 21. Its width of 42
		// reaches x = ±21 and closes the corners with the side walls.
		Wall("WallTop", map.transform, 0, MapH / 2 + 0.5f, MapW + 2, 1);
		Wall("WallBottom", map.transform, 0, -MapH / 2 - 0.5f, MapW + 2, 1);
		Wall("WallLeft", map.transform, -MapW / 2 - 0.5f, 0, 1, MapH + 2);
		Wall("WallRight", map.transform, MapW / 2 + 0.5f, 0, 1, MapH + 2);

		PropManager props = Add<PropManager>("PropManager", world.transform);
		props._PropPrefab = Pre("GamePrefab/Prop");
		props._PropCount = 12;
		props._IconList = Sprites("Game/prop", 9);
		ExpManager exp = Add<ExpManager>("ExpLayer", world.transform);
		exp._ExpPrefab = Pre("GamePrefab/Exp");
		exp._IconList = Sprites("Game/exp", 3);
		exp._ExpCount = 30;

		BulletManager bullets = Add<BulletManager>("BulletManager", world.transform);
		bullets._BulletControllerPrefab = Pre("GamePrefab/BulletController");
		// "Normal" and the five weapon names each add a prefab (such as GamePrefab/NormalBullet)
		// and a layer object at the same index, so prefab i and layer i belong together.
		foreach (string t in new[] { "Normal", "Missile", "ThreeMissile", "LineGun", "FiveGun", "ElectricBall" })
		{
			bullets._BulletPrefab.Add(Pre("GamePrefab/" + t + "Bullet"));
			bullets._BulletLayer.Add(Obj(t, bullets.transform));
		}

		GameObject players = Obj("PlayerManager", world.transform);
		GameObject leader = Obj("Leader", players.transform, typeof(PlayerAttr), typeof(LeaderController));
		// The magnet area is a child trigger of radius 3 around the leader.
		Obj("MagnetArea", leader.transform, typeof(CircleCollider2D)).GetComponent<CircleCollider2D>().radius = 3f;
		LeaderController lc = leader.GetComponent<LeaderController>();
		lc._PlayerAttrUIPrefab = Pre("GamePrefab/PlayerAttrUI");
		lc._SmallPlanePrefab = Pre("GamePrefab/SmallPlane");
		lc._Animate1001 = Pre("GamePrefab/A1001");
		lc._Joystick = stick;
		lc._SpeadUp = speed;
		PlayerAttr attr = leader.GetComponent<PlayerAttr>();
		// The missile cooldown and the speed-up energy both read the leader's PlayerAttr.
		missile._TargetAttr = attr;
		speed._TargetAttr = attr;
		// The boost and the line gun act while held: pressing calls with true and releasing calls
		// with false. The other weapons fire once per click.
		Hold(boost, () => lc.SetNowSpeed(true), () => lc.SetNowSpeed(false));
		attack._AttackBtn[0].GetComponent<Button>().onClick.AddListener(lc.FireMissile);
		attack._AttackBtn[1].GetComponent<Button>().onClick.AddListener(lc.FireThreeMissile);
		Hold(attack._AttackBtn[2], () => lc.FireLineGun(true), () => lc.FireLineGun(false));
		attack._AttackBtn[3].GetComponent<Button>().onClick.AddListener(lc.FireFiveGun);
		attack._AttackBtn[4].GetComponent<Button>().onClick.AddListener(lc.FireElectricBall);

		// GameMap, PlayerManager, MissileBtn and the added Buttons come from AddComponent, not
		// Obj. They are not in the list that FillMade works on, so their unset fields stay unset.
		PlayerManager pm = players.AddComponent<PlayerManager>();
		pm._AIControllerPrefab = Pre("GamePrefab/EnemyAI");
		pm._FriendControllerPrefab = Pre("GamePrefab/FriendAI");
		pm._ShieldPrefab = Pre("GamePrefab/Shield");
		pm._LeaderControllerTransform = leader.transform;

		// Every layer and manager made above is stored here so other code can reach it through
		// GameWorld.
		gw.PlayerLayer = players;
		gw.GameMapLayer = map;
		gw.PlaneUILayer = planeUI.gameObject;
		gw.SmallMapLayer = smallMap;
		gw.ExpLayer = exp.gameObject;
		gw.GameRankLayer = rank.gameObject;
		gw._BulletManager = bullets;
		gw._DieWait = die;
		gw._PlayerUILayer = planeUI;
		gw._LeftUI = left;
		gw._PlayerManager = pm;
		gw._VSModeUI = vs;
		gw._AttackBtn = attack;

		GameObject cam = Obj("Main Camera", null, typeof(Camera), typeof(FollowObject));
		cam.GetComponent<FollowObject>()._TargetTransform = leader.transform;

		// FillMade must run after every field above is set, or placeholders would fill fields that
		// are set later. It also empties the list of made components.
		FillMade();
	}
}
