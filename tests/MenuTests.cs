/*
 * Drives the title menu scene through its buttons and checks the shared statics, the ad client's
 * log, saved prefs, opened URLs and the loaded level after each step. Menu resets everything with
 * G.Fresh, loads scene 0, sets the menu's public fields and runs one frame so the menu's start-up
 * code reads them. The tests then click by sending OnMouseDown to objects named ButtonN. A level
 * change requested by a click shows in Application.loadedLevel only after one more frame, so those
 * tests run a frame before checking it.
 */
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Each call starts from a fresh host, so several calls in one test each see an empty ad log
	/// and reset statics. isDemo and isVR are set true here, yet M1 expects the static isVR to stay
	/// false unless testing is on.
	/// </summary>
	static MenuScript Menu(bool paid = false, bool testing = false)
	{
		G.Fresh();
		Host.Load(0);
		MenuScript m = G.Find<MenuScript>("MenuScreen");
		m.isPaid = paid;
		m.testing = testing;
		m.isDemo = true;
		m.isVR = true;
		m.difficulty = 2;
		G.Run(1);
		return m;
	}

	/// <summary>
	/// Buttons are found only by name, so the number is all that ties a test to a menu action.
	/// </summary>
	static void Click(int button) { GameObject.Find("Button" + button).SendMessage("OnMouseDown"); }

	static bool Shown(GameObject go) { return go.activeSelf; }

	[Fact]
	public void M1_MenuOpensOnTheTitleWithTheBannerInTheFreeEdition()
	{
		MenuScript m = Menu();
		Assert.True(Shown(m.MainTitle));
		Assert.False(Shown(m.newGame) || Shown(m.continueGame) || Shown(m.VRmode) || Shown(m.VRmodeOn) || Shown(m.VRmodeOff));
		Assert.True(SmashTVGameController.isDemo);
		Assert.False(SmashTVGameController.isPaid);
		// In the free edition the banner is created at the top, loaded and shown, in that order,
		// during the first frame.
		Assert.Equal(new[] { "banner made at Top", "banner loaded", "banner shown" }, DummyClient.Log);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(SmashTVGameController.isVR);

		// The paid edition sets the static flag and never calls the ad client, so the log stays
		// empty.
		Menu(paid: true);
		Assert.True(SmashTVGameController.isPaid);
		Assert.Empty(DummyClient.Log);

		// With testing on, the title is skipped: VR and difficulty 2 are copied into the statics,
		// and the arena (level 1) with its GameController is loaded within the single frame Menu
		// runs.
		Menu(testing: true);
		Assert.True(SmashTVGameController.isVR);
		Assert.Equal(2, SmashTVGameController.difficultyLevel);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("GameController"));
	}

	[Fact]
	public void M2_Button0ShowsTheNewGameChoices()
	{
		MenuScript m = Menu();
		Click(0);
		Assert.False(Shown(m.MainTitle));
		Assert.True(Shown(m.newGame));
		Assert.False(Shown(m.continueGame) || Shown(m.VRmode) || Shown(m.VRmodeOff));
		Assert.Equal(1, m.noise1.plays);

		// In the paid edition with a saved level, the continue and VR choices appear as well, with
		// VR shown as off.
		m = Menu(paid: true);
		PlayerPrefs.SetInt("currentLevel", 2);
		Click(0);
		Assert.True(Shown(m.continueGame) && Shown(m.VRmode) && Shown(m.VRmodeOff));
		Assert.False(Shown(m.VRmodeOn));
	}

	[Fact]
	public void M3_NewGameSavesLevel1HidesTheBannerAndLoadsTheArena()
	{
		Menu();
		// A stale save of 3 and a difficulty of 2 must both be reset: new game writes level 1 and
		// sets difficulty to 0 before the scene changes.
		PlayerPrefs.SetInt("currentLevel", 3);
		SmashTVGameController.difficultyLevel = 2;
		Click(1);
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(0, SmashTVGameController.difficultyLevel);
		Assert.Equal("banner hidden", DummyClient.Log[^1]);
		Assert.Equal(0, Application.loadedLevel);
		G.Run(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("GameController"));
	}

	[Fact]
	public void M4_ContinueLoadsTheSavedLevelOr1()
	{
		Menu();
		SmashTVGameController.difficultyLevel = 2;
		// With nothing saved after G.Fresh, continue falls back to level 1.
		Click(2);
		G.Run(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, SmashTVGameController.difficultyLevel);
		Assert.Equal("banner hidden", DummyClient.Log[^1]);

		Menu();
		// A saved level of 3 is loaded as it stands.
		PlayerPrefs.SetInt("currentLevel", 3);
		Click(2);
		G.Run(1);
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void M5_Button3FlipsVRInThePaidEditionAndOpensTheStoreInTheFree()
	{
		MenuScript m = Menu(paid: true);
		// Forced false so the first click must turn VR on and the second turn it off, with the on
		// and off labels following.
		SmashTVGameController.isVR = false;
		Click(3);
		Assert.True(SmashTVGameController.isVR && Shown(m.VRmodeOn) && !Shown(m.VRmodeOff));
		Click(3);
		Assert.True(!SmashTVGameController.isVR && !Shown(m.VRmodeOn) && Shown(m.VRmodeOff));
		Assert.Empty(Host.URLs);

		// In the free edition the same button leaves VR alone and opens exactly one URL, the
		// full-version page.
		Menu();
		Click(3);
		Assert.False(SmashTVGameController.isVR);
		Assert.Contains("fullversion", Assert.Single(Host.URLs));
	}

	[Fact]
	public void M6_QuitByButtonOrEscapeOnLevel1AndTheOtherGamesPage()
	{
		Menu();
		Click(4);
		Assert.True(Host.QuitCalled);

		MenuScript m = Menu();
		// Escape quits only when the menu's level is 1; at level 2 it is ignored.
		m.level = 2;
		Host.KeysDown.Add(KeyCode.Escape);
		G.Run(1);
		Assert.False(Host.QuitCalled);
		m.level = 1;
		Host.KeysDown.Add(KeyCode.Escape);
		G.Run(1);
		Assert.True(Host.QuitCalled);

		Click(5);
		Assert.Contains("othergame", Assert.Single(Host.URLs));
	}

	[Fact]
	public void D1_AdsAreBuiltThroughTheFactorysClient()
	{
		G.Fresh();
		// The script is added to a bare object outside any scene, so ads exist only once
		// requested, and each step goes through the dummy client, which logs it.
		adMobScript ads = G.Obj("adMobObject").AddComponent<adMobScript>();
		Assert.Null(ads.interstitial);
		ads.RequestInterstitial();
		Assert.True(ads.interstitial.IsLoaded());
		ads.interstitial.Show();
		ads.RequestBanner();
		ads.bannerView.Show();
		ads.bannerView.Hide();
		Assert.Equal(new[] { "interstitial made", "interstitial loaded", "interstitial shown", "banner made at Top", "banner loaded", "banner shown", "banner hidden" }, DummyClient.Log);
	}
}
