// The host's part, which the Unity editor and player would play: builds the scenes and prefabs
// with placeholder art, steps the frames and turns typed commands into taps, keys and contacts.
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	public static void Main () {
		Menu ();
		Console.WriteLine (Do ("wait 0"));
		for (string line; !Application.quit && (line = Console.ReadLine ()) != null; )
			Console.WriteLine (Do (line));
	}

	static Example () {
		Prefab ("AdsManager", () => {
			var g = new GameObject ("AdsManager") { tag = "AdsManager" };
			var ads = g.AddComponent<AdsManager> ();
			ads.gameSprites = new [] { Art ("Game1"), Art ("Game2") };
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
	}

	public static void Menu () {
		Scene.objects.ToList ().ForEach (UnityEngine.Object.Destroy);
		var menu = new GameObject ("MainMenu") { tag = "MainMenu" };
		menu.AddComponent<StartGame> ();
		foreach (var name in new [] { "PlayButton", "RateUsButton", "MoreAppsButton" })
			Button<MainMenuListener> (name, menu);
		Button<MainMenuListener> ("SoundButton", menu, "SoundOn", "SoundOff");
		Button<MyCrossPromotion> ("MenuAds", new GameObject ("AdsPanel", menu));
	}

	public static string Do (string command) {
		var word = command.Split (' ');
		var target = word.Length > 1 ? GameObject.Find (word [1]) : null;
		float wait = 0;
		switch (word [0]) {
		case "click": target.GetComponent<Button> ().onClick.Invoke (); break;
		case "key": Input.released = Enum.Parse<KeyCode> (word [1]); break;
		case "wait": wait = float.Parse (word [1]); break;
		}
		Scene.Run (wait);
		return Show ();
	}

	// The active objects under the parent, each with its picture and its active children.
	public static string Show (Transform parent = null) => string.Join (" ", Scene.objects.Where (g => g.transform.parent == parent && g.activeSelf)
		.Select (g => g.name + State (g) + (Show (g.transform) is var children && children != "" ? "[" + children + "]" : "")));

	static string State (GameObject g) => g.GetComponent<Image> () is { enabled: true, sprite: { } sprite } ? "(" + sprite.name + ")" : "";

	static void Prefab (string path, Func<GameObject> recipe) => Resources.prefabs [path] = new GameObject (recipe);

	static Sprite Art (string name) => name == null ? null : new Sprite { name = name };

	static void Button<T> (string name, GameObject parent, string sprite = null, string pressed = null) where T : Component, new () {
		var g = new GameObject (name, parent);
		g.AddComponent<Image> ().sprite = Art (sprite);
		g.AddComponent<Button> ().spriteState.pressedSprite = Art (pressed);
		g.AddComponent<T> ();
	}
}
