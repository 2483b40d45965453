// The scenes that the scripts load, built of blank placeholders: the scripts each scene needs, the
// objects they find by name, their public fields filled, and every control that is hit-tested
// placed so that no two overlap (GUITextures by viewport position, 3D objects in world x, y, which
// the main camera maps 1:1 to screen pixels).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Scenes that share a builder differ only by argument or by the loaded level's name: "loading"
	/// and "new_theme 1" both run Loader, and "level1" and "level2" both run Level. "store" builds
	/// nothing but a camera.
	/// </summary>
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>
	{
		{ "NewMenu", NewMenu }, { "loading", () => Loader(false) }, { "new_theme 1", () => Loader(true) },
		{ "MainGame", MainGame }, { "store", () => Camera() }, { "Menu", () => Title<menu>() },
		{ "carSelection", () => Title<UpgradePage>() }, { "level1", Level }, { "level2", Level },
	};

	// Array lengths the scripts' loops read.
	static readonly Dictionary<string, int> lengths = new Dictionary<string, int>
	{
		{ "Tiles", 9 }, { "tilecost_gui", 9 }, { "VinylTextures", 9 }, { "AllCars", 16 }, { "carModels", 16 },
		{ "controlsType", 3 }, { "indiamode", 2 }, { "gameType", 3 }, { "newMgPoses", 2 },
	};

	public static bool Has(string name) { return builders.ContainsKey(name); }

	/// <summary>
	/// An unknown name builds nothing and returns false. A known one runs its builder and returns
	/// true.
	/// </summary>
	public static bool Build(string name)
	{
		Action build;
		if (!builders.TryGetValue(name, out build)) return false;
		build();
		return true;
	}

	/// <summary>
	/// A null parent leaves the object at the root of the scene.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// x and y are viewport fractions. The inset starts at that point, so the control spans w by h
	/// pixels from there. The default is 100 by 60.
	/// </summary>
	static GUITexture Gui(string name, float x, float y, float w = 100, float h = 60, Transform parent = null)
	{
		GUITexture g = Obj(name, parent).AddComponent<GUITexture>();
		g.transform.position = new Vector3(x, y, 0);
		g.pixelInset = new Rect(0, 0, w, h);
		return g;
	}

	// A 3D object with a box collider, in world x, y as screen pixels.
	static GameObject Box(string name, float x, float y, float w, float h, Transform parent = null, bool trigger = false, string tag = "Untagged")
	{
		// The position is set in world space after parenting, so x and y are screen pixels
		// whatever the parent is. The scale makes the box w by h around that centre.
		GameObject go = Obj(name, parent, tag);
		go.transform.position = new Vector3(x, y, 0);
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	static GameObject Camera(string name = "Main Camera")
	{
		// The "MainCamera" tag is what lets Camera.main find this object.
		GameObject cam = Obj(name, null, "MainCamera");
		cam.AddComponent<Camera>();
		return cam;
	}

	// A car model: a renderer and a child "Rims" with its own.
	static GameObject Model(string name, Transform parent)
	{
		GameObject car = Obj(name, parent);
		car.AddComponent<Renderer>();
		Obj("Rims", car.transform).AddComponent<Renderer>();
		return car;
	}

	// The generic filler: every public field of a Unity type that is still empty gets a blank
	// object named after it (arrays as long as the loops that read them), placed as `at` says.
	static void Fill(Component script, Transform under, Dictionary<string, Vector2> at = null)
	{
		// Only public instance fields are looked at. For an array field, the tests below use its
		// element type.
		foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Fields that already hold a value are skipped, so anything a builder assigns before
			// calling Fill is kept. A plain Vector3 field boxes to a non-null value, so only
			// Vector3 arrays get past this test.
			if (f.GetValue(script) != null || !(typeof(UnityEngine.Object).IsAssignableFrom(t) || t == typeof(GUIStyle) || t == typeof(Vector3))) continue;
			if (!f.FieldType.IsArray) { f.SetValue(script, Make(t, f.Name, under, at)); continue; }
			int n;
			// The length comes from lengths, or is 1 if the field is not listed. For example,
			// Tiles gets nine elements named "Tiles0" to "Tiles8", so `at` must use those indexed
			// names.
			Array items = Array.CreateInstance(t, lengths.TryGetValue(f.Name, out n) ? n : 1);
			for (int i = 0; i < items.Length; i++) items.SetValue(Make(t, f.Name + i, under, at), i);
			f.SetValue(script, items);
		}
	}

	static object Make(Type t, string name, Transform under, Dictionary<string, Vector2> at)
	{
		if (t == typeof(GUIStyle)) return new GUIStyle();
		if (t == typeof(Vector3)) return Vector3.zero;
		if (t == typeof(GameObject)) return Obj(name, under);
		// A Unity object that is not a component, such as a texture or material, is built with its
		// parameterless constructor and is given only a name.
		if (!typeof(Component).IsAssignableFrom(t))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
		GameObject go = Obj(name, under);
		// A Transform field receives the transform of the new empty object. Other component types
		// get their own object under `under`.
		if (t == typeof(Transform)) return go.transform;
		Component c = go.AddComponent(t);
		Vector2 p;
		// Only GUITextures get a size and a placement. Other components, and any GUITexture
		// without an entry in `at`, stay at the origin.
		if (c is GUITexture)
		{
			((GUITexture)c).pixelInset = new Rect(0, 0, 100, 60);
			if (at != null && at.TryGetValue(name, out p)) go.transform.position = p;
		}
		return c;
	}

	/// <summary>
	/// The children exist before IntegerPopupAd is added, so its Awake finds LeftIcon and RightIcon
	/// by name. The icons' colliders let its raycast hit them. Shell registers this as the
	/// "Prefabs/PopupAd" prefab.
	/// </summary>
	public static GameObject PopupAd()
	{
		GameObject root = Obj("PopupAd");
		root.AddComponent<Renderer>();
		foreach (string side in new[] { "LeftIcon", "RightIcon" })
		{
			GameObject icon = Obj(side, root.transform);
			icon.AddComponent<Renderer>();
			icon.AddComponent<BoxCollider>();
		}
		root.AddComponent<IntegerPopupAd>();
		return root;
	}

	static void NewMenu()
	{
		GameObject cam = Camera();
		// The menu, options and garage scripts all live on the camera. Their holders are created
		// here so that Fill can parent the controls under them.
		MenuPage page = cam.AddComponent<MenuPage>();
		OptionGui_page options = cam.AddComponent<OptionGui_page>();
		UpgradeGui_page garage = cam.AddComponent<UpgradeGui_page>();
		Transform refs = Obj("MenuRefs").transform;
		page.OptionsHolder = Obj("OptionsHolder");
		page.GamemodeHolder = Obj("GamemodeHolder");
		page.UpgradeHolder = Obj("UpgradeHolder");
		Transform oh = page.OptionsHolder.transform;
		// The centres are 200 px apart and each box is 150 wide, so there are 50 px between
		// neighbours. All four boxes share the row at y 665.
		Box("controlss", 150, 665, 150, 60, oh);
		Box("handside", 350, 665, 150, 60, oh);
		Box("gameType", 550, 665, 150, 60, oh);
		Box("play", 750, 665, 150, 60, oh);
		// Both are assigned before Fill, so Fill keeps these 120-pixel-wide controls.
		options.ContinueGui = Gui("OptionsContinue", 0.88f, 0.02f, 120);
		options.BackGui = Gui("OptionsBack", 0.02f, 0.02f, 120);
		// This creates three controlsType markers, two indiamode markers and three gameType
		// markers, among the other empty fields. All the markers are then made inactive.
		Fill(options, oh);
		foreach (GameObject marker in options.controlsType) marker.SetActive(false);
		foreach (GameObject marker in options.indiamode) marker.SetActive(false);
		foreach (GameObject marker in options.gameType) marker.SetActive(false);
		// The menu page's filled objects go under their own root, MenuRefs. Only TapToCont gets a
		// placement.
		Fill(page, refs, new Dictionary<string, Vector2> { { "TapToCont", new Vector2(0.35f, 0.1f) } });
		Transform showroom = Obj("Showroom").transform;
		// AllCars is filled by hand with full models (each has Rims), so Fill skips it. Its 16
		// matches the listed length.
		garage.AllCars = new GameObject[16];
		for (int i = 0; i < 16; i++) garage.AllCars[i] = Model("car" + i, showroom);
		GameObject buy = Obj("buyPopupGroup");
		// These popup controls are not held by any field. Each is a child of its group object.
		Gui("backgroundPop", 0.55f, 0.2f, 400, 300, buy.transform);
		Gui("cloadPopup", 0.6f, 0.25f, 100, 60, buy.transform);
		Gui("buyButton", 0.75f, 0.25f, 100, 60, buy.transform);
		GameObject unlock = Obj("unlockpopUp");
		Gui("unlockbackgroundPop", 0.55f, 0.2f, 400, 300, unlock.transform);
		Gui("unlockedcloadPopup", 0.9f, 0.25f, 100, 60, unlock.transform);
		garage.buyPopupGroup = buy;
		garage.unlockpopUp = unlock;
		Gui("Store1s", 0.45f, 0.25f, 100, 60, page.UpgradeHolder.transform);
		Fill(garage, page.UpgradeHolder.transform, new Dictionary<string, Vector2>
		{
			{ "ContinueGui", new Vector2(0.7f, 0.12f) }, { "BackGui", new Vector2(0.15f, 0.12f) },
			{ "UpgradePaint", new Vector2(0.1f, 0.736f) }, { "UpgradeRims", new Vector2(0.3f, 0.736f) }, { "UpgradeVinyls", new Vector2(0.5f, 0.736f) },
			{ "UpgradePrev", new Vector2(0.45f, 0.4f) }, { "UpgradeNext", new Vector2(0.6f, 0.4f) }, { "UpgradeBUy", new Vector2(0.75f, 0.4f) },
		});
		// All nine tiles are moved to one viewport point.
		foreach (GUITexture tile in garage.Tiles) tile.transform.position = new Vector3(0.2f, 0.55f, 0);
	}

	static void Loader(bool themed)
	{
		GameObject loader = Obj("Loader");
		loader.AddComponent<Loading>();
		// Both loader scenes get Loading. Only "new_theme 1" adds loaderNew as well.
		if (themed) loader.AddComponent<loaderNew>();
		Gui("loadingBg", 0, 0, 1280, 720);
	}

	static void Title<T>() where T : MonoBehaviour
	{
		Camera().AddComponent<T>();
		// Through the camera's 1:1 mapping, world (640, 360) is pixel (640, 360).
		Box("play", 640, 360, 200, 100);
	}

	static GameObject Car(string name, string tag, int layer, Vector3 at)
	{
		// Box places the car at z 0. The next line restores the full point, including z.
		GameObject car = Box(name, at.x, at.y, 4, 2, null, false, tag);
		car.transform.position = at;
		car.layer = layer;
		car.AddComponent<Rigidbody>().ground = at.y;
		return car;
	}

	static void MainGame()
	{
		GameObject cam = Camera();
		camfollow follow = cam.AddComponent<camfollow>();
		GameObject player = Car("Player", "Player", 8, Vector3.zero);
		// The player is turned 90 degrees about y.
		player.transform.rotation = Quaternion.Euler(0, 90, 0);
		player.AddComponent<AudioSource>();
		carControlls car = player.AddComponent<carControlls>();
		colorChanger look = player.AddComponent<colorChanger>();
		// CubeNormall and carModels are set before Fill, so they are kept. The trigger is a child
		// of Player, which has the Rigidbody.
		car.CubeNormall = Box("CubeNormal", 0, 0, 6, 3, player.transform, true);
		look.carModels = new GameObject[16];
		for (int i = 0; i < 16; i++) look.carModels[i] = Model("model" + i, player.transform);
		Fill(car, player.transform);
		follow.target = player.transform;
		// target is already set and is kept. The pause, resume and menu controls go under RaceHud.
		Fill(follow, Obj("RaceHud").transform, new Dictionary<string, Vector2>
		{
			{ "PauseGui", new Vector2(0.9f, 0.88f) }, { "resumeGui", new Vector2(0.4f, 0.5f) }, { "menuGui", new Vector2(0.55f, 0.5f) },
		});
		foreach (string sound in new[] { "Coinssound", "Skidobj", "crashpbj" }) Obj(sound).AddComponent<AudioSource>();
		// The four score textures all sit at viewport (0, 0) with the default size.
		foreach (string score in new[] { "a100", "a250", "a500", "a1000" }) Gui(score, 0, 0);

		AllPaths paths = Obj("AllPaths").AddComponent<AllPaths>();
		// The three arrays are created before Fill, so Fill fills only the other fields of
		// AllPaths, such as its GUITexts. Index i of each array belongs to piece i.
		paths.AllPaths_go = new GameObject[14];
		paths.PathTriggers_go = new GameObject[14];
		paths.P_go = new GameObject[14];
		Transform road = Obj("Road").transform;
		for (int i = 0; i < 14; i++)
		{
			GameObject piece = Obj("Turn" + i, road);
			// Pieces after the first step 1000 units down x. For example, Turn3 sits at x -3000.
			// All pieces share y and z.
			piece.transform.position = new Vector3(i == 0 ? 0 : -1000 * i, -0.2215651f, -20.74515f);
			GameObject trigger = Box("PathTrigger" + i, 0, 0, 2, 20, piece.transform, true);
			// Box first places the trigger at the world origin. The local position then moves it
			// 80 units along its piece, and the end point p sits at 100.
			trigger.transform.localPosition = new Vector3(80, 0, 0);
			trigger.AddComponent<PathChanger>();
			paths.AllPaths_go[i] = piece;
			paths.PathTriggers_go[i] = trigger;
			paths.P_go[i] = Obj("p" + i, piece.transform);
			paths.P_go[i].transform.localPosition = new Vector3(100, 0, 0);
		}
		Fill(paths, paths.transform);

		enemycars traffic = Obj("enemycars").AddComponent<enemycars>();
		traffic.enemyCarsArray = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject enemy = Car("enemycar" + i, "enemycars", 9, new Vector3(0, 0, 0));
			enemy.AddComponent<enemycarMovement>();
			// Boosterpart acts in OnEnable, so it is left disabled and acts when it is enabled
			// again.
			enemy.AddComponent<Boosterpart>().enabled = false;
			traffic.enemyCarsArray[i] = enemy;
		}
		Fill(traffic, traffic.transform);
		// These are three 1-by-1 triggers with the tags the pickups use. They are 60 px apart, so
		// they do not overlap.
		Box("Coin0", 60, 0, 1, 1, null, true, "Coinss");
		Box("Booster0", 120, 0, 1, 1, null, true, "Boosterr");
		Box("Timer0", 180, 0, 1, 1, null, true, "Timerr");

		GameObject pad = Obj("NewPlayareabtns");
		Fill(pad.AddComponent<multitouch>(), pad.transform, new Dictionary<string, Vector2>
		{
			{ "accelerator", new Vector2(0.88f, 0.05f) }, { "brake", new Vector2(0.75f, 0.05f) }, { "left", new Vector2(0.02f, 0.05f) }, { "right", new Vector2(0.14f, 0.05f) },
		});
		steerworking steer = pad.AddComponent<steerworking>();
		steer.wheel = Gui("wheel", 0.3f, 0.05f, 200, 200, pad.transform);

		GameObject results = Obj("TryagainPage");
		TryagainGui_page tryPage = results.AddComponent<TryagainGui_page>();
		Gui("facebooks", 0.75f, 0.7f, 100, 60, results.transform);
		Gui("upragdebtn", 0.6f, 0.7f, 100, 60, results.transform);
		Obj("DistanceText", results.transform).AddComponent<AudioSource>();
		// The results page is filled while it is still active and is deactivated last. Shell's
		// Find can still reach it through Player.objects.
		Fill(tryPage, results.transform, new Dictionary<string, Vector2>
		{
			{ "ContinueGui", new Vector2(0.3f, 0.7f) }, { "BackGui", new Vector2(0.45f, 0.7f) }, { "MoreGui", new Vector2(0.15f, 0.7f) },
		});
		follow.resultsPage = results;
		results.SetActive(false);
	}

	static void Level()
	{
		GameObject car = Box("Car", 0, 0, 4, 2);
		car.AddComponent<Rigidbody>();
		string[] wheels = { "FL", "FR", "RL", "RR" };
		for (int i = 0; i < 4; i++)
		{
			GameObject wheel = Obj(wheels[i], car.transform);
			// Even indices go left (x -1) and odd ones go right. The first two go ahead (z 1.5).
			// So FL and FR are the front wheels by JCar's z > 0 rule.
			wheel.transform.localPosition = new Vector3(i % 2 == 0 ? -1 : 1, 0, i < 2 ? 1.5f : -1.5f);
			wheel.AddComponent<WheelCollider>();
		}
		// The car script is added after its four WheelColliders exist under the car.
		car.AddComponent<JControlledCar>();
		Camera().AddComponent<newsmoothfollow>().target = car.transform;
		Box("obstacle", 0, 0, 2, 2, null, false, "obstacle").transform.position = new Vector3(0, 0, 60);
		// "level2" ends here. "level1" also gets the control and hint textures and the HUD
		// scripts.
		if (Application.loadedLevelName != "level1") return;
		Gui("gamecontrols", 0.4f, 0.8f, 200, 100);
		string[] hints = { "tapshoot", "tapzoom", "destoyproceed", "welldone", "stopproceed" };
		// The five hints sit at viewport x 0.1, 0.3, 0.5, 0.7 and 0.9 on one row.
		for (int i = 0; i < hints.Length; i++) Gui(hints[i], 0.1f + 0.2f * i, 0.5f);
		GameObject hud = Obj("Hud");
		Fill(hud.AddComponent<guibutoon>(), hud.transform);
		hud.AddComponent<hitests>();
	}
}
