/*
 * Checks the rules behind the player's actions: when the rope swings and a box can drop, when
 * coins are granted or withheld, how bird hits end a round, and what an unaffordable unlock does.
 * It also covers the closed tutorial, the one-time login reward, replay after the target, the step
 * past the last level and the rain storm on a replayed round. Like the other tests, each one
 * starts from cleared PlayerPrefs and checks screen text, PlayerPrefs and BoxLauncher's fields.
 */
using UnityEngine;
using Xunit;

// The game rules that the player's actions rest on.
public class RuleTests : Play
{
	[Fact]
	public void SwingAndDrop_OnlyWhileABoxHangsReadyInPlay()
	{
		// While a dropped box is still falling the rope holds still, and a second drop adds
		// nothing. A pause blocks drops too. After a fall the rope stays frozen and the state
		// becomes OVER.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1", "wait 0.3", "BoxLauncher.dropBox");
		float x = Game.Rope.transform.localPosition.x;
		Assert.Contains("boxes: 1", Do("wait 0.5", "BoxLauncher.dropBox"));
		Assert.Equal(x, Game.Rope.transform.localPosition.x);
		Assert.Equal(1, Game.Rope.transform.childCount);

		Do("land", "wait 0.5", "BoxLauncher.pauseGame");
		Assert.Contains("boxes: 1", Do("BoxLauncher.dropBox"));
		Assert.Equal(1, Game.Rope.transform.childCount);

		Do("BoxLauncher.pauseGame", "BoxLauncher.dropBox", "fall");
		x = Game.Rope.transform.localPosition.x;
		Do("wait 1");
		Assert.Equal(x, Game.Rope.transform.localPosition.x);
		Assert.Equal(Game.OVER, Game.gameState);
	}

	[Fact]
	public void Coins_FiftyAtTenAndTwentyBoxes()
	{
		// Each ten boxes earn 50 coins, so twenty boxes store 100. The 1 s wait lets the first
		// reward finish before stacking goes on.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Stack(10);
		Do("wait 1");
		Stack(10);
		Do("wait 2");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Coins_NoneWhenTheRoundIsLostWithinTheDelay()
	{
		// The tenth box falls 0.45 s after its drop, before its reward arrives, so no coins are
		// stored or shown.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Stack(9);
		Do("BoxLauncher.dropBox", "wait 0.45", "fall", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("0", Game.coins.text);
	}

	[Fact]
	public void Birds_ThirdHitEndsTheRound()
	{
		// After two hits the first bird cannot be hit again right away. After 3.1 s it can be hit
		// again, and that third hit shows three lives and sets OVER. The game over screen follows
		// within 0.6 s.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1", "wait 1", "BoxLauncher.dropBox", "hit 0", "hit 1");
		Assert.Equal("Bird1 can't be hit now\n", Printed("hit 0"));
		string screen = Do("wait 3.1", "hit 0");
		Assert.Contains("lives shown: 3", screen);
		Assert.Equal(Game.OVER, Game.gameState);
		Assert.Contains("GameOverScreen", Shown(Do("wait 0.6")));
	}

	[Fact]
	public void Unlock_WithTooFewCoinsShowsOutOfCoinsAndTakesNothing()
	{
		// 999 coins are one short of level 2's 1000 price. Confirming the unlock swaps the unlock
		// popup for the out-of-coins popup, keeps the lock and stores nothing.
		Restart("TotalCoins", 999);
		string screen = Do("MenuScreen.PlayGame", "LevelManager.UnlockLevel 2", "LevelManager.PlayUnlockedLevel");
		Assert.Contains("OutOfCoinsPopUp", Shown(screen));
		Assert.Contains("Lock2", Shown(screen));
		Assert.DoesNotContain("UnlockLevelPopUp", Shown(screen));
		Assert.Equal(999, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("level2"));
	}

	[Fact]
	public void Tutorial_IgnoresPressesAfterItCloses()
	{
		// Seven presses are two more than the tutorial's five steps need, and they must leave it
		// closed.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		for (int i = 0; i < 7; i++)
			Do("tutorialScript.nextBtn");
		Assert.DoesNotContain("TutorialScreen", Shown(Program.Screen()));
	}

	[Fact]
	public void FacebookLogin_GrantsOnlyOnce()
	{
		// A second login still leaves 200 coins, so the reward is granted once.
		Do("FacebookInit.CallFBLogin", "wait 4", "FacebookInit.CallFBLogin", "wait 4");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Replay_AfterTheTargetPlaysTheFinishedLevelAgain()
	{
		// Replaying after reaching level 1's target of 100 returns to PLAY on level 1, with an
		// empty bar, no boxes and a new one hanging.
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 1");
		Stack(100);
		string screen = Do("BoxLauncher.ReplayGame", "wait 0.2");
		Assert.Contains("Background1", Shown(screen));
		Assert.DoesNotContain("LevelCompletePopUp", Shown(screen));
		Assert.Contains("boxes: 0", screen);
		Assert.Contains("bar: 0.00", screen);
		Assert.Equal(1, Game.Rope.transform.childCount);
		Assert.Equal(Game.PLAY, Game.gameState);
	}

	[Fact]
	public void NextLevel_PastLevelThreeDoesNothing()
	{
		Restart("level3", 1);
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 3");
		// As gameComplete leaves level 3.
		Game.gameLevel = 4;
		Game.gameState = Game.COMPLETE;
		// NextLevel past level 3 changes neither the level nor the state.
		Do("BoxLauncher.NextLevel");
		Assert.Equal(4, Game.gameLevel);
		Assert.Equal(Game.COMPLETE, Game.gameState);
		// The rain loop goes on with level 3's background into its second storm.
		Assert.Contains("Storm", Shown(Do("wait 16")));
	}

	[Fact]
	public void Rain_AReplayedLevelThreeRunsOneStormCycle()
	{
		Restart("level3", 1);
		Do("MenuScreen.PlayGame", "LevelManager.SelectLevel 3", "wait 1", "BoxLauncher.dropBox", "fall", "wait 1", "BoxLauncher.GameOverReplayGame");
		// The replayed round's storm runs from 1 s to 4 s, and no loop from the lost round ends it.
		string screen = Do("wait 2.5");
		Assert.Contains("Storm", Shown(screen));
		Assert.StartsWith("music: stormsound playing", Line(screen, "music:"));
	}
}
