/*
 * Checks the main menu, quit menu, sound button and ad rotation by sending host commands and
 * reading the printed scene, Debug.logs and static state. Parallel runs are turned off for the
 * assembly, as every test shares statics and the PlayerPrefs file.
 */
using UnityEngine;
using static Example;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests {
	/// <summary>
	/// Clears the log, rebuilds the main menu and runs one frame so that Start runs. It then runs
	/// each command and returns only the last command's scene line, or that first frame's line when
	/// no commands are given.
	/// </summary>
	public static string Play (params string [] commands) {
		Debug.logs.Clear ();
		Menu ();
		return commands.Aggregate (Do ("wait 0"), (_, command) => Do (command));
	}

	[Fact]
	public void Start_LoadsTheAds_AndEscapeOpensOneQuitMenu () {
		Assert.Contains ("MenuAds(Game1)", Play ("key Escape", "key Escape"));
		Assert.Single (Scene.objects, g => g.name == "QuitMenu");
	}

	[Fact]
	public void MainMenu_OpensTheStores_ThenPlayOpensVahicleSelection () {
		Assert.Equal ("AdsManager VahicleSelection[BannerPanel[SubMenuBanner(Game1)]]", Play ("click RateUsButton", "click MoreAppsButton", "click PlayButton"));
		Assert.Equal (["OpenURL market://details?id=com.example.highwaydriving.carrace", "OpenURL market://search?q=pub:Example+Studio"], Debug.logs);
	}

	[Fact]
	public void SoundButton_MutesAndUnmutes_AndASavedMuteIsRestoredWhenTheMenuWakes () {
		PlayerPrefs.SetInt ("SoundStatus", 0);
		Assert.Contains ("SoundButton(SoundOff)", Play ("click SoundButton"));
		AudioListener.pause = false;
		Assert.Contains ("SoundButton(SoundOff)", Play ());
		Assert.True (AudioListener.pause);
		Assert.Contains ("SoundButton(SoundOn)", Do ("click SoundButton"));
		Assert.False (AudioListener.pause);
		Assert.Equal (0, PlayerPrefs.GetInt ("SoundStatus", 1));
	}

	[Fact]
	public void QuitMenu_CancelCloses_QuitEnds () {
		Assert.DoesNotContain ("QuitMenu", Play ("key Escape", "click Cancel"));
		Do ("key Escape");
		Do ("click Quit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void MenuAds_OpensTheGame_LogsTheEvent_AndLoadsTheNext () {
		Assert.Contains ("MenuAds(Game2)", Play ("click MenuAds"));
		Assert.Equal (["OpenURL market://details?id=com.example.game1", "Flurry MenuIconClicked"], Debug.logs);
	}

	[Fact]
	public void QuitMenuAd_WithNoAdLoaded_HidesItsImage () {
		Play ();
		// Clears the quit ad's sprite before Escape opens the quit menu, so QuitMenuAd has no
		// sprite to show.
		Constants.QuitAdsSprite = null;
		Do ("key Escape");
		Assert.False (GameObject.Find ("QuitMenuAd").GetComponent<UnityEngine.UI.Image> ().enabled);
	}
}
