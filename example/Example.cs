// The host: builds the scenes and prefabs, steps the frames and turns commands into input.
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	/// <summary>
	/// Builds the menu and prints the scene after one frame, so that Start has run. Then it runs
	/// one command per input line until input ends or Application.Quit sets the quit flag.
	/// </summary>
	public static void Main () {
		Menu ();
		Console.WriteLine (Do ("wait 0"));
		for (string line; !Application.quit && (line = Console.ReadLine ()) != null; )
			Console.WriteLine (Do (line));
	}

	/// <summary>
	/// Registers the prefab recipes that Resources.Load returns by path; each Instantiate runs its
	/// recipe to build a new object tree.
	/// </summary>
	static Example () {
		Prefab ("AdsManager", () => {
			var g = new GameObject ("AdsManager") { tag = "AdsManager" };
			var ads = g.AddComponent<AdsManager> ();
			ads.gameSprites = new [] { Art ("Game1"), Art ("Game2") };
			// Kept in the same order as gameSprites, because AdsManager uses one index into both
			// arrays.
			ads.gameUrls = new [] { "market://details?id=com.example.game1", "market://details?id=com.example.game2" };
			return g;
		});
		Prefab ("Menu/QuitMenu", () => {
			var g = new GameObject ("QuitMenu") { tag = "QuitMenu" };
			Button<QuitButtonListener> ("Quit", g);
			Button<QuitButtonListener> ("Cancel", g);
			Button<MyCrossPromotion> ("QuitMenuAd", g);
			return g;
		});
		Prefab ("Menu/VahicleSelection", () => {
			var g = new GameObject ("VahicleSelection");
			Button<MyCrossPromotion> ("SubMenuBanner", new GameObject ("BannerPanel", g));
			return g;
		});
		Prefab ("Menu/LevelClearMenu", () => Result ("LevelClearMenu", false, "Star1", "Star2", "Star3"));
		Prefab ("Menu/LevelFailedMenu", () => Result ("LevelFailedMenu", true, "Accident", "TimeOut"));
	}

	public static void Menu () {
		// Takes a snapshot first, because Destroy removes entries from Scene.objects. A child that
		// was already destroyed with its parent gets Destroy again, which finds nothing left to
		// remove.
		Scene.objects.ToList ().ForEach (UnityEngine.Object.Destroy);
		var menu = new GameObject ("MainMenu") { tag = "MainMenu" };
		menu.AddComponent<StartGame> ();
		foreach (var name in new [] { "PlayButton", "RateUsButton", "MoreAppsButton" })
			Button<MainMenuListener> (name, menu);
		// Show prints the Image sprite, so the button starts as SoundOn; SoundOff goes into the
		// Button's pressedSprite.
		Button<MainMenuListener> ("SoundButton", menu, Art ("SoundOn"), Art ("SoundOff"));
		Button<MyCrossPromotion> ("MenuAds", new GameObject ("AdsPanel", menu));
	}

	public static void Level () {
		Scene.objects.ToList ().ForEach (UnityEngine.Object.Destroy);
		var car = new GameObject ("Car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<AudioSource> ();
		// AddComponent calls Awake at once, so any Awake here sees the Rigidbody and AudioSource
		// but none of the fields set below; only Start sees those.
		var control = car.AddComponent<MyCarControl> ();
		control.parkingProgress = new GameObject ("ParkingProgress").AddComponent<Slider> ().gameObject;
		control.checkPointSound = new AudioClip { name = "CheckPoint" };
		// A recipe holder that is not in the scene, so each Instantiate builds a new WaterSplash.
		control.WaterSplash = new GameObject (() => new GameObject ("WaterSplash"));
		var sound = car.AddComponent<SoundManager> ();
		sound.collision = new AudioClip { name = "Collision" };
		sound.winningSound = new AudioClip { name = "Winning" };
		sound.failSound = new AudioClip { name = "Fail" };
		foreach (var name in new [] { "ParkingLot", "CheckPoint", "Sea", "Hurdle", "MainCamera" })
			new GameObject (name) { tag = name };
		GameObject.Find ("ParkingLot").transform.position = new Vector3 (0, 0, 100);
		GameObject.Find ("CheckPoint").transform.position = new Vector3 (0, 0, 50);
		var lights = new GameObject ("Lights").AddComponent<LightsOn> ();
		lights.light1 = new GameObject ("Light1", lights.gameObject).AddComponent<Light> ().gameObject;
		lights.light2 = new GameObject ("Light2", lights.gameObject).AddComponent<Light> ().gameObject;
	}

	public static string Do (string command) {
		var words = command.Split (' ');
		// Only click, enter, stay, exit and hit read the target; for them the last word names an
		// active object.
		var target = GameObject.Find (words.Last ());
		var car = GameObject.Find ("Car");
		float wait = 0;
		switch (words [0]) {
		case "click": target.GetComponent<Button> ().onClick.Invoke (); break;
		// Holds for the first frame only, because Run resets it at the end of every frame.
		case "key": Input.released = Enum.Parse<KeyCode> (words [1]); break;
		case "wait": wait = float.Parse (words [1]); break;
		case "level": PlayerPrefs.SetInt ("CurrentLevel", int.Parse (words [1])); Level (); break;
		case "car":
			car.transform.position = new Vector3 (float.Parse (words [1]), 0, float.Parse (words [2]));
			car.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, float.Parse (words [3]));
			break;
		case "enter": case "stay": case "exit":
			// Builds the message name from the verb, e.g. stay gives OnTriggerStay, and passes the
			// target wrapped in a Collider.
			car.SendMessage ("OnTrigger" + char.ToUpper (command [0]) + words [0] [1..], new Collider { gameObject = target });
			break;
		case "hit": car.SendMessage ("OnCollisionEnter", new Collision { gameObject = target }); break;
		}
		// Always runs at least one frame, even for wait 0.
		Scene.Run (wait);
		return Show ();
	}

	/// <summary>
	/// Recursively lists the active objects under parent in scene order, each as name, state and
	/// bracketed children, e.g. VahicleSelection[BannerPanel[SubMenuBanner(Game1)]]. An inactive
	/// object hides its whole subtree.
	/// </summary>
	static string Show (Transform parent = null) => string.Join (" ", Scene.objects.Where (g => g.transform.parent == parent && g.activeSelf)
		.Select (g => g.name + State (g) + (Show (g.transform) is var children && children != "" ? "[" + children + "]" : "")));

	/// <summary>
	/// An enabled Image with a sprite prints the sprite's name; otherwise a Light prints its
	/// intensity; otherwise nothing is printed.
	/// </summary>
	static string State (GameObject g) => g.GetComponent<Image> () is { enabled: true, sprite: { } sprite } ? "(" + sprite.name + ")"
		: g.GetComponent<Light> () is { } light ? "(" + light.intensity + ")" : "";

	static GameObject Result (string name, bool shown, params string [] parts) {
		var g = new GameObject (name);
		// The parts become children tagged with their own names, active only when shown is true.
		// Any Awake in RatingManager runs before stars is assigned.
		g.AddComponent<RatingManager> ().stars = parts.Select (part => new GameObject (part, g) { tag = part, activeSelf = shown }).ToArray ();
		return g;
	}

	/// <summary>
	/// The recipe constructor gives the holder no Transform and does not add it to the scene.
	/// </summary>
	static void Prefab (string path, Func<GameObject> recipe) => Resources.prefabs [path] = new GameObject (recipe);

	static Sprite Art (string name) => new Sprite { name = name };

	static void Button<T> (string name, GameObject parent, Sprite sprite = null, Sprite pressed = null) where T : Component, new () {
		var g = new GameObject (name, parent);
		g.AddComponent<Image> ().sprite = sprite;
		g.AddComponent<Button> ().spriteState.pressedSprite = pressed;
		// T is added last, so that its Awake can already get the Image and the Button.
		g.AddComponent<T> ();
	}
}
