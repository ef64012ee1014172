/*
 * Drives the game through typed commands, one test per player action, each beginning from the
 * cleared PlayerPrefs and fresh start that Play's constructor gives. Do and Printed run commands
 * in order and return either the screen text or what was printed. Assertions read that text
 * through Line and Shown, or check BoxLauncher's instance, the main camera and PlayerPrefs
 * directly. Restart stores one value and starts the program again, so a test can begin from saved
 * coins, a muted setting or an unlocked level. Most tests chain their steps, so the order of
 * commands inside a test matters.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the player can do, played from the start.
public class JobTests : Play
{
	[Fact]
	public void Start_ShowsMenuAndStoredCoinsAndPlaysThemeWhenMusicIsOn()
	{
		// PlayerPrefs start empty here, yet the music key reads 1 afterwards, so starting stores
		// music as on.
		string screen = Program.Screen();
		Assert.Contains("MenuPanel", Shown(screen));
		Assert.DoesNotContain("GameplayScreen", Shown(screen));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.StartsWith("music: musicTheme playing", Line(screen, "music:"));

		// Restart stores the value before starting again, so the coin label shows the stored 120,
		// and a stored music value of 0 leaves the theme stopped.
		Restart("TotalCoins", 120);
		Assert.Equal("120", Game.coins.text);
		Restart("music", 0);
		Assert.Contains("stopped", Line(Program.Screen(), "music:"));
	}

	[Fact]
	public void PlayGame_OpensLevelScreenAndCoinBar()
	{
		// Lock2 shows because the cleared PlayerPrefs hold no unlock for level 2.
		string[] shown = Shown(Do("MenuScreen.PlayGame"));
		Assert.Contains("LevelScreen", shown);
		Assert.Contains("CoinBase", shown);
		Assert.Contains("Lock2", shown);
	}

	[Fact]
	public void MusicButton_MutesAndUnmutes()
	{
		// Each tap toggles. Muting sets both music and sound volume to 0.0 and stores 0, while the
		// theme keeps playing. Unmuting restores music to 0.8 and sound to 1.0 and stores 1.
		string screen = Do("MenuScreen.musicBtnClick");
		Assert.Contains("MusicButton=music_off", screen);
		Assert.Equal("music: musicTheme playing volume 0.0  sound:  volume 0.0", Line(screen, "music:"));
		Assert.Equal(0, PlayerPrefs.GetInt("music"));

		screen = Do("MenuScreen.musicBtnClick");
		Assert.Contains("MusicButton=music_on", screen);
		Assert.Equal("music: musicTheme playing volume 0.8  sound:  volume 1.0", Line(screen, "music:"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));

		// A mute saved before a restart is shown, and one tap unmutes.
		Restart("music", 0);
		Assert.Contains("MusicButton=music_off", Program.Screen());
		Assert.Contains("MusicButton=music_on", Do("MenuScreen.musicBtnClick"));
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
	}

	[Fact]
	public void Escape_ShowsExitPopUpAndYesQuits()
	{
		// The exit popup alone does not quit; Engine.quit turns true only after the yes button.
		Assert.Contains("ExitPopUp", Shown(Do("key Escape")));
		Assert.False(Engine.quit);
		Do("MenuScreen.exitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelScreen_HidesUnlockedLocksClearsOldBoxesAndGoesBack()
	{
		// With level 2 stored as unlocked, its lock hides while level 3's lock stays.
		Restart("level2", 1);
		string[] shown = Shown(Do("MenuScreen.PlayGame"));
		Assert.DoesNotContain("Lock2", shown);
		Assert.Contains("Lock3", shown);

		// After two boxes are stacked, leaving for the menu and opening the level screen again
		// must bring the box count back to 0 and leave nothing on the rope.
		Do("LevelManager.SelectLevel 1");
		Assert.Contains("boxes: 2", Stack(2));
		Assert.Contains("boxes: 0", Do("BoxLauncher.ActivateMenuScreen", "MenuScreen.PlayGame"));
		Assert.Equal(0, Game.Rope.transform.childCount);

		shown = Shown(Do("LevelManager.backClick"));
		Assert.Contains("MenuPanel", shown);
		Assert.DoesNotContain("LevelScreen", shown);
	}

	/// <summary>
	/// Each row gives a level, its music, the birds it shows, its swing speed and its score target.
	/// The level is stored as unlocked first so it can be selected.
	/// </summary>
	[Theory]
	[InlineData(1, "musicTheme", "Bird1 Bird2", 1.2f, 100)]
	[InlineData(2, "desertSound", "Bird2 Bird3 Bird4 Bird5", 1.7f, 1000)]
	[InlineData(3, "rainsound", "Bird1 Bird2 Bird3 Bird4 Bird5", 2.2f, 2000)]
	public void SelectLevel_PlaysThatLevel(int level, string music, string birds, float speed, int target)
	{
		Restart("level" + level, 1);
		string screen = Do("MenuScreen.PlayGame", "LevelManager.SelectLevel " + level);
		Assert.StartsWith("music: " + music + " playing", Line(screen, "music:"));
		// The 1.1 s wait gives the scenery, birds and swinging rope time to appear before they are
		// checked.
		screen = Do("wait 1.1");
		string[] shown = Shown(screen);
		Assert.Contains("Background" + level, shown);
		Assert.Contains("Platform" + level, shown);
		Assert.Contains("PauseButton=pause" + level, screen);
		Assert.Equal(birds, string.Join(" ", shown.Where(name => name.StartsWith("Bird"))));
		// The rope's x must equal 10·sin(speed × 67 / 60) to three decimal places. For level 1
		// that is 10·sin(1.34), about 9.735.
		Assert.Equal(10f * Mathf.Sin(speed * 67 / 60f), Game.Rope.transform.localPosition.x, 3);
		Assert.Equal(1, Game.Rope.transform.childCount);
		Stack(1);
		// One landed box fills 1/target of the score bar, for example 0.001 against level 2's
		// target of 1000.
		Assert.Equal(1f / target, Game.scoreBar.value);
	}

	[Fact]
	public void Tutorial_OpensOnFirstLevelOneAndStepsToItsClose()
	{
		// On a fresh start, the first play of level 1 opens the tutorial at its first step. Four
		// next presses reach the fifth step, where Arrow5 is the only arrow shown, and a fifth
		// press closes it.
		string screen = Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Assert.Contains("TutorialText: To pause the game you can press this button.", screen);
		Assert.Contains("Arrow1", Shown(screen));
		screen = Do("tutorialScript.nextBtn", "tutorialScript.nextBtn", "tutorialScript.nextBtn", "tutorialScript.nextBtn");
		Assert.Contains("TutorialText: At each 10 score you will earn 50 coins.", screen);
		Assert.Equal("Arrow5", Shown(screen).Single(name => name.StartsWith("Arrow")));
		Assert.DoesNotContain("TutorialScreen", Shown(Do("tutorialScript.nextBtn")));

		// Starting again without clearing PlayerPrefs, a second visit to level 1 no longer opens
		// the closed tutorial.
		Program.Start();
		Assert.DoesNotContain("TutorialScreen", Shown(Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1")));
	}

	[Fact]
	public void UnlockLevel_ShowsPriceAndBuysTheLevel()
	{
		// Selecting a locked level only prints a message. 1500 coins cover the 1000 price, which
		// leaves 500 shown and stored and stores level2 as 1.
		Restart("TotalCoins", 1500);
		Assert.Equal("level 2 is locked\n", Printed("MenuScreen.PlayGame", "LevelManager.SelectLevel 2"));
		string screen = Do("LevelManager.UnlockLevel 2");
		Assert.Contains("UnlockLevelPopUp", Shown(screen));
		Assert.Contains("Price: 1000", screen);

		screen = Do("LevelManager.PlayUnlockedLevel");
		Assert.Contains("Background2", Shown(screen));
		Assert.Contains("Coins: 500", screen);
		Assert.Equal(500, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
	}

	[Fact]
	public void Drop_LandsScoresRaisesTheCameraAndHangsTheNextBox()
	{
		// After 0.5 s the rope has swung off centre. The first box, the child of platform 0, must
		// land at the rope's x to one decimal place.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1", "wait 0.5");
		float x = Game.Rope.transform.localPosition.x;
		Assert.NotEqual(0f, x);
		Assert.Contains("boxes: 1", Do("BoxLauncher.dropBox"));
		Assert.Equal(x, Game.platform[0].transform.GetChild(0).position.x, 1);
		Assert.Equal(0, Game.Rope.transform.childCount);
		// Within 0.4 s of the drop a new box hangs from the rope, and the first box is scored.
		string screen = Do("wait 0.4");
		Assert.Equal(1, Game.Rope.transform.childCount);
		Assert.Contains("Score: 1", screen);

		// Landing plays the drop sound and turns on the camera shake, which is off again 0.2 s
		// later.
		CameraShake shake = Camera.main.GetComponent<CameraShake>();
		Assert.Contains("sound: dropStack", Do("land"));
		Assert.True(shake.enabled);
		Do("wait 0.2");
		Assert.False(shake.enabled);

		// Three more boxes bring the score to 4 and set the camera mover's target to 1.5, while
		// the camera is still on its way between 0.1 and 1.5.
		Do("wait 0.3");
		screen = Stack(3);
		Assert.Contains("Score: 4", screen);
		Assert.Equal(1.5f, Camera.main.GetComponent<CameraMover>().targetY);
		Assert.InRange(Camera.main.transform.position.y, 0.1f, 1.5f);
	}

	[Fact]
	public void TenBoxes_CountUpFiftyCoinsAndSaveThem()
	{
		// Ten landed boxes earn 50 coins, which are both shown and stored once the 2 s wait has
		// passed.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Stack(10);
		Assert.Contains("Coins: 50", Do("wait 2"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void BirdHit_CostsALife()
	{
		// One bird hit after a drop shows Life1, plays the hit sound and leaves birdLife at 2.
		string screen = Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1", "wait 1", "BoxLauncher.dropBox", "hit 0");
		Assert.Contains("Life1", Shown(screen));
		Assert.Contains("lives shown: 1", screen);
		Assert.Contains("sound: bird_hit", screen);
		Assert.Equal(2, Game.birdLife);
	}

	[Fact]
	public void Fall_EndsTheRoundAndReplayOrRestartFollow()
	{
		// After two stacked boxes, a fall asks for an interstitial at once. The game over screen
		// only appears between 0.4 and 0.6 s later, with final score 2.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Stack(2);
		Assert.Contains("interstitial asked for", Printed("BoxLauncher.dropBox", "fall"));
		Assert.DoesNotContain("GameOverScreen", Shown(Do("wait 0.4")));
		string screen = Do("wait 0.2");
		Assert.Contains("GameOverScreen", Shown(screen));
		Assert.Contains("FinalScore: 2", screen);

		// Replaying from game over clears the boxes and hangs a new one. DeathTrigger.Restart then
		// goes back to the menu and leaves gameplay.
		screen = Do("wait 1", "BoxLauncher.GameOverReplayGame", "wait 0.2");
		Assert.DoesNotContain("GameOverScreen", Shown(screen));
		Assert.Contains("boxes: 0", screen);
		Assert.Equal(1, Game.Rope.transform.childCount);

		string[] shown = Shown(Do("DeathTrigger.Restart"));
		Assert.Contains("MenuPanel", shown);
		Assert.DoesNotContain("GameplayScreen", shown);
	}

	[Fact]
	public void Target_CompletesTheLevelThenNextLevelPlaysTheNext()
	{
		// Level 1's target is 100, so 50 boxes fill half the bar. The next 50 complete the level,
		// store level2 as unlocked and leave the rope empty.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Assert.Contains("bar: 0.50", Stack(50));
		string screen = Stack(50);
		Assert.Equal(1, PlayerPrefs.GetInt("level2"));
		Assert.Contains("LevelCompletePopUp", Shown(screen));
		Assert.Contains("bar: 1.00", screen);
		Assert.Equal(0, Game.Rope.transform.childCount);
		// Once the level is complete the rope stops swinging, and a drop adds no box, so the count
		// stays at 100.
		float x = Game.Rope.transform.localPosition.x;
		Assert.Contains("boxes: 100", Do("wait 0.5", "BoxLauncher.dropBox"));
		Assert.Equal(x, Game.Rope.transform.localPosition.x);

		// NextLevel moves on to level 2, with its background, its desert music and a fresh box on
		// the rope.
		screen = Do("BoxLauncher.NextLevel");
		Assert.Contains("Background2", Shown(screen));
		Assert.DoesNotContain("LevelCompletePopUp", Shown(screen));
		Assert.Contains("boxes: 0", screen);
		Assert.StartsWith("music: desertSound playing", Line(screen, "music:"));
		Assert.Equal(1, Game.Rope.transform.childCount);
	}

	[Fact]
	public void Pause_FreezesTheSwingUntilResumed()
	{
		// Pausing holds the rope at its place through a 0.5 s wait. A second pause press resumes
		// the swing, and 0.1 s later the rope has moved.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1", "wait 0.3");
		Assert.Contains("PausePopUp", Shown(Do("BoxLauncher.pauseGame")));
		float x = Game.Rope.transform.localPosition.x;
		Do("wait 0.5");
		Assert.Equal(x, Game.Rope.transform.localPosition.x);

		Assert.DoesNotContain("PausePopUp", Shown(Do("BoxLauncher.pauseGame")));
		Do("wait 0.1");
		Assert.NotEqual(x, Game.Rope.transform.localPosition.x);
	}

	[Fact]
	public void Menu_ReturnsFromPlayAndClosesThePopUp()
	{
		// Going to the menu from a paused level 2 hides the pause popup and switches back to the
		// menu theme.
		Restart("level2", 1);
		string screen = Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 2", "BoxLauncher.pauseGame", "BoxLauncher.ActivateMenuScreen");
		Assert.Contains("MenuPanel", Shown(screen));
		Assert.DoesNotContain("GameplayScreen", Shown(screen));
		Assert.False(Game.gamePausePopUp.activeSelf);
		Assert.StartsWith("music: musicTheme playing", Line(screen, "music:"));
	}

	[Fact]
	public void FacebookLogin_GrantsTwoHundredCoins()
	{
		// By the end of the 4 s wait, a login has granted 200 coins, which are both stored and
		// shown on the label.
		Do("FacebookInit.CallFBLogin", "wait 4");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("200", Game.coins.text);
	}

	[Fact]
	public void Invite_GrantsCoinsOnceADayAndClosesThePopUp()
	{
		// An invite closes the popup and grants 200 coins. A second invite straight after also
		// closes the popup but grants nothing more.
		Assert.Contains("inviteFriendPopUp", Shown(Do("inviteFriendPopUp.SetActive true")));
		Assert.DoesNotContain("inviteFriendPopUp", Shown(Do("FacebookInit.inviteFB", "wait 4")));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));

		Assert.DoesNotContain("inviteFriendPopUp", Shown(Do("inviteFriendPopUp.SetActive true", "FacebookInit.inviteFB", "wait 4")));
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Privacy_OpensThePolicy()
	{
		// The policy is opened through OpenURL, so only the printed output shows it.
		Assert.Contains("OpenURL https://privacy.example/PrivacyPolicy.txt", Printed("BoxLauncher.privacyClick"));
	}

	[Fact]
	public void CameraZoomOut_SetsTheLevelsColour()
	{
		// Zooming out for level 2 prints that level's colour as three components.
		Assert.Contains("colour 252,190,88", Do("CameraMover.CameraZoomOut 2"));
	}
}
