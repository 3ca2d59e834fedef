// Stand-in for the Unity scene files: builds LandScene, HomeScene and LoadScene from the game's own classes.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds LandScene, HomeScene and LoadScene in code and registers them, and GameScene through
/// GameSceneBuilder, with Host. Obj, Add and Btn are shared with GameSceneBuilder. Each component
/// that Obj adds is recorded in _Made, and FillMade later gives the unset Unity-object fields of
/// those components placeholders and empties the list. Home and Load use Root and Done: the root
/// starts inactive, all fields are set, the blanks are filled, and only then is the root activated.
/// Land instead guards against creating the audio controller and the Platform object twice.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Clips load by name from the Resources root, in this order. An index here is the same index
	/// in AudioClipList, and a missing clip still keeps its slot as null.
	/// </summary>
	static readonly string[] Sounds = { "Menu", "Game", "AddSubBtn", "BackBtn", "Boom", "Button", "Chuzhan", "CloseBtn", "PVPOK", "PVPOKBtn",
		"PlaneLock", "PlaneUp", "Prop1", "Prop2", "RewardBtn", "Time", "UIGameModeBtn", "UIShop", "UISoldProp", "UITabPage", "daodan0", "daodan1",
		"fuhuo", "jiqiang", "killed", "sandan", "shandian", "shengli0", "shengli1", "shibai0", "shibai1", "shot",
		"Guide0", "Guide1", "Guide2", "Guide3", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

	/// <summary>
	/// Shared by every builder. A builder clears it to leave components out of the next FillMade.
	/// </summary>
	static List<Component> _Made = new List<Component>();

	public static void Register()
	{
		Host.RegisterScene("LandScene", Land);
		Host.RegisterScene("HomeScene", Home);
		Host.RegisterScene("LoadScene", Load);
		GameSceneBuilder.Register();
	}

	internal static GameObject Obj(string name, Transform parent, params Type[] types)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// false keeps the new object's local position, rotation and scale instead of keeping
			// its world values.
			go.transform.SetParent(parent, false);
		}
		foreach (Type t in types)
		{
			_Made.Add(go.AddComponent(t));
		}
		return go;
	}

	internal static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	static Text Txt(string name, Transform parent)
	{
		return Add<Text>(name, parent);
	}

	static Image Img(string name, Transform parent, string sprite = null)
	{
		Image img = Add<Image>(name, parent);
		if (sprite != null)
		{
			img.sprite = Resources.Load<Sprite>(sprite);
		}
		return img;
	}

	internal static GameObject Btn(string name, Transform parent, UnityAction click)
	{
		Button b = Add<Button>(name, parent);
		b.onClick.AddListener(click);
		return b.gameObject;
	}

	/// <summary>
	/// An empty child named Flag under the button, stored in HomeScene's matching flag field.
	/// </summary>
	static GameObject Flag(GameObject btn)
	{
		return Obj("Flag", btn.transform);
	}

	// Built inactive, then filled and activated: Awake sees the fields set, as in a loaded scene.
	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// Fills the unset Unity-object fields of what Obj made with blank placeholders.
	internal static void FillMade()
	{
		foreach (Component c in _Made)
		{
			Host.FillBlanks(c);
		}
		_Made.Clear();
	}

	/// <summary>
	/// FillMade must come before SetActive(true), so Awake sees no unset fields.
	/// </summary>
	static void Done(GameObject root)
	{
		FillMade();
		root.SetActive(true);
	}

	static void Land()
	{
		Obj("LandScene", null, typeof(LandScene));
		// Built only when no AudioController exists yet, so loading LandScene again keeps the
		// first one.
		if (AudioController.GetInstance() == null)
		{
			GameObject audio = Root("AudioController");
			AudioController ac = audio.AddComponent<AudioController>();
			ac.BGMAudioSource = Add<AudioSource>("Music", audio.transform);
			ac.SoundAudioSource = Add<AudioSource>("Sound", audio.transform);
			foreach (string s in Sounds)
			{
				ac.AudioClipList.Add(Resources.Load<AudioClip>(s));
			}
			Done(audio);
		}
		// GameObject.Find sees only active objects. The Platform object survives scene loads, so
		// later LandScene loads find it and make no second one.
		if (GameObject.Find("Platform") == null)
		{
			UnityEngine.Object.DontDestroyOnLoad(Obj("Platform", null, typeof(Platform)));
		}
		Obj("DialogCanvas", null, typeof(UIDialogCanvas));
		// DialogCanvas, Platform, and LandScene too when the audio branch was skipped, are left
		// out of FillMade.
		_Made.Clear();
	}

	static void Home()
	{
		Obj("DialogCanvas", null, typeof(UIDialogCanvas));
		Obj("GameTimeLoop", null, typeof(GameTimeLoop));
		// Drops DialogCanvas and GameTimeLoop so only the canvas's components get placeholders.
		_Made.Clear();
		GameObject canvas = Root("Canvas");
		Transform c = canvas.transform;
		// HomeScene comes from AddComponent, so Obj does not record it. It is added to _Made by
		// hand before Done.
		HomeScene home = canvas.AddComponent<HomeScene>();
		home._Canvas = canvas;
		Transform main = Obj("GameObject (3)", c).transform;
		// These names form the paths that commands use, e.g. Canvas/GameObject (3)/GameObject
		// (1)/GameObject/PVEBtn.
		Transform modes = Obj("GameObject", Obj("GameObject (1)", main).transform).transform;
		Btn("PVEBtn", modes, home.ClickPVEBtn);
		Btn("PVPBtn", modes, home.ClickPVPBtn);
		Btn("PVRBtn", modes, home.ClickPVRBtn);
		Transform bar = Obj("DownToolsBar", main).transform;
		home._LandDayFlag = Flag(Btn("Land7DayBtn", bar, home.ClickLand7Day));
		home._TaskFlag = Flag(Btn("DailyTasksBtn", bar, home.ClickDailyTasksBtn));
		home._AchFlag = Flag(Btn("AchsBtn", bar, home.ClickAchsBtn));
		home._CareerFlag = Flag(Btn("CareerBtn", bar, home.ClickCareerBtn));
		home._EmailFlag = Flag(Btn("EmailBtn", bar, home.ClickEmailBtn));
		home._HangarFlag = Flag(Btn("HangarBtn", bar, home.ClickHangarBtn));
		home._ShopFlag = Flag(Btn("ShopBtn", bar, home.ClickShopBtn));
		home._SupplyFlag = Flag(Btn("SupplyBtn", bar, home.ClickSupplyBtn));
		Btn("PackBtn", bar, home.ClickPackBtn);
		Btn("RankBtn", bar, home.ClickRankBtn);
		Btn("OptionsBtn", c, home.ClickOptionsBtn);
		Btn("LevelUpPlaneBtn", c, home.ClickLevelUpPlaneBtn);
		home._FristPay = Btn("FristPayBtn", c, home.ClickFristPayBtn);
		home._FreeTime = Txt("FreeTime", Btn("FreeGemsBtn", c, home.ClickFreeGems).transform).gameObject;

		home._PlaneMachine = Add<UIMachine>("Machine", c);
		home._PlaneMachine._MachinePlane = Obj("Plane", home._PlaneMachine.transform);

		UICurrencyTools cur = Add<UICurrencyTools>("CurrencyTools", c);
		cur._Gold = Txt("Gold", cur.transform).gameObject;
		cur._Gems = Txt("Gems", cur.transform).gameObject;
		cur._Badge = Txt("Badge", cur.transform).gameObject;
		Btn("AddBtn", cur.transform, cur.ClickedShopBtn);

		UILobbyPlayerAttr pa = Add<UILobbyPlayerAttr>("PlayerAttr", c);
		Transform p = pa.transform;
		pa._PlayerName = Txt("Name", p);
		pa._LevelText = Txt("Level", p);
		pa._ExpImg = Img("Exp", p);
		pa._BadgeImg = Img("Badge", p);
		pa._BadgeGrade = Img("Grade", p);
		pa._BadgeText = Txt("BadgeName", p);
		GameObject stars = Obj("Stars", p);
		GameObject count = Obj("StarCount", p);
		// Index 0 is the star row and index 1 is the star count.
		pa._StarMode = new List<GameObject> { stars, count };
		pa._StarText = Txt("Text", count.transform);
		pa._StartImg = new List<Image>();
		// Makes Star1 to Star3, each with the UI/star sprite and an ImageGray.
		for (int i = 1; i <= 3; i++)
		{
			Image star = Img("Star" + i, stars.transform, "UI/star");
			star.gameObject.AddComponent<ImageGray>();
			pa._StartImg.Add(star);
		}
		pa._GradeSprite = new List<Sprite>();
		for (int i = 1; i <= 3; i++)
		{
			// Grade sprites load from Badge/Grade/1 to Badge/Grade/3 into indexes 0 to 2.
			pa._GradeSprite.Add(Resources.Load<Sprite>("Badge/Grade/" + i));
		}
		_Made.Add(home);
		Done(canvas);
	}

	static void Load()
	{
		GameObject root = Root("LoadScene");
		LoadScene load = root.AddComponent<LoadScene>();
		load._LoadProgress = Img("Bar", root.transform);
		Done(root);
	}
}
