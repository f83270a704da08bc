/*
 * Plays whole levels through the host's commands and checks the printed scene, Debug.logs,
 * Constants and the saved PlayerPrefs. Each test calls Play, loads a level, then moves the car,
 * sends trigger or collision messages and waits.
 */
using UnityEngine;
using static Example;
using static MenuTests;

public class LevelTests {
	[Fact]
	public void Driving_ThroughTheCheckPoint_AndParking_ClearsTheLevel () {
		// car 0 50 30 puts the car at the CheckPoint's z of 50; car 0 99 3 puts it 1 short of the
		// ParkingLot at z 100, at speed 3.
		Assert.EndsWith ("LevelClearMenu[Star1 Star2 Star3]", Play ("level 1", "car 0 50 30", "enter CheckPoint", "car 0 99 3", "stay ParkingLot"));
		Assert.Equal (["Sound CheckPoint", "CheckPoint audio played", "Sound Winning"], Debug.logs);
	}

	[Fact]
	public void Parking_DoesNotCount_WithACheckPointLeft_NorTooFast () {
		Assert.DoesNotContain ("ParkingProgress", Play ("level 1", "car 0 99 3", "stay ParkingLot"));
		Do ("enter CheckPoint");
		Do ("car 0 99 30");
		var line = Do ("stay ParkingLot");
		Assert.Contains ("ParkingProgress", line);
		Assert.DoesNotContain ("LevelClearMenu", line);
	}

	[Theory]
	[InlineData (0.55f, "Star1 Star2", "2,")]
	[InlineData (0.3f, "Star1", "1,")]
	public void Stars_ByTheShareOfTimeLeft_AreShownAndSaved (float timeLeft, string stars, string saved) {
		Play ("level 1", "enter CheckPoint", "car 0 99 3");
		// Sets the time left as a share of level 1's 30-second limit, e.g. 0.55 × 30 = 16.5
		// seconds, just before the parking frame.
		Constants.TimeLeft = timeLeft * Constants.timePerLevel [0];
		Assert.EndsWith ("LevelClearMenu[" + stars + "]", Do ("stay ParkingLot"));
		Assert.StartsWith (saved, PlayerPrefs.GetString ("starsPerLevel"));
	}

	/// <summary>
	/// wait 31 runs past level 1's 30 seconds in timePerLevel; the Sea is entered as a trigger.
	/// </summary>
	[Theory]
	[InlineData ("stay Sea", "WaterSplash LevelFailedMenu[Accident]")]
	[InlineData ("wait 31", "LevelFailedMenu[TimeOut]")]
	public void Failing_ShowsTheCause_AndKeepsEarnedStars (string cause, string end) {
		Constants.starsPerLevel [0] = 3;
		Assert.EndsWith (end, Play ("level 1", "car 0 0 30", cause, "wait 3"));
		Assert.StartsWith ("3,", PlayerPrefs.GetString ("starsPerLevel"));
	}

	[Fact]
	public void Hurdle_PlaysTheCollisionThenTheFailSound_AndShowsTheAccident () {
		Assert.EndsWith ("] LevelFailedMenu[Accident]", Play ("level 2", "hit Hurdle", "wait 3"));
		// The StopCamera entry is the host's log line for a message that no component of the
		// receiving object defines.
		Assert.Equal (["Game Over", "Sound Collision", "SendMessage StopCamera has no receiver!", "Sound Fail"], Debug.logs);
	}

	[Fact]
	public void Roll_IsReset_OnlyAfterStandingStillForRespawnWait () {
		Play ("level 1", "car 0 0 30");
		var car = GameObject.Find ("Car").transform;
		car.localEulerAngles = new Vector3 (0, 0, 30);
		Do ("wait 4");
		Do ("car 0 0 0");
		Do ("wait 2");
		Assert.Equal (30, car.localEulerAngles.z);
		Do ("wait 1");
		Assert.Equal (0, car.localEulerAngles.z);
	}

	[Fact]
	public void Lights_FlashEveryFifthOfASecond () {
		Assert.Contains ("Lights[Light1(0) Light2(0)]", Play ("level 1", "wait 0.1"));
		Assert.Contains ("Lights[Light1(1.5) Light2(1.5)]", Do ("wait 0.2"));
	}
}
