// Builds in code the game's scene, which the Unity editor held: objects, components
// and the public fields the scripts read. No art: a Sprite or AudioClip is a bare named object.
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Engine.Load runs this, and a pending Application.LoadLevel runs it again at the end of a
	/// frame; while it runs, Engine holds back every Awake and OnEnable, so all the fields below
	/// are wired before the new root objects are woken together.
	/// </summary>
	public static void Build()
	{
		// The Canvas comes first, so MenuScreen.Start sets the default music preference before
		// BoxLauncher.Start reads it (the editor's script execution order).
		GameObject canvas = Obj("Canvas");
		MenuScreen menu = canvas.AddComponent<MenuScreen>();
		GameObject menuPanel = Obj("MenuPanel", canvas);
		GameObject musicButton = Obj("MusicButton", menuPanel);
		GameObject exitPopUp = Obj("ExitPopUp", canvas, false);
		GameObject levelScreen = Obj("LevelScreen", canvas, false);
		LevelManager levels = levelScreen.AddComponent<LevelManager>();
		GameObject unlockPopUp = Obj("UnlockLevelPopUp", levelScreen, false);
		GameObject outOfCoins = Obj("OutOfCoinsPopUp", levelScreen, false);
		GameObject coinBase = Obj("CoinBase", canvas, false);
		GameObject coinsImage = Obj("CoinsImage", coinBase);
		coinsImage.AddComponent<Animator>();
		// Hidden screens start with active false, so everything under them is inactive in the
		// hierarchy: Program reports their buttons as hidden and Engine ticks none of their
		// behaviours until they are shown.
		GameObject gameplay = Obj("GameplayScreen", canvas, false);
		GameObject pauseButton = Obj("PauseButton", gameplay);
		GameObject scoreBar = Obj("ScoreBar", gameplay);
		GameObject pausePopUp = Obj("PausePopUp", gameplay, false);
		GameObject levelComplete = Obj("LevelCompletePopUp", gameplay, false);
		GameObject gameOver = Obj("GameOverScreen", gameplay, false);
		GameObject tutorialObj = Obj("tutorialObj", canvas);
		tutorialScript tutorial = tutorialObj.AddComponent<tutorialScript>();
		tutorial.tutorialScreen = Obj("TutorialScreen", tutorialObj, false);
		tutorial.arrows = new GameObject[5];
		for (int i = 0; i < 5; i++)
			tutorial.arrows[i] = Obj("Arrow" + (i + 1), tutorial.tutorialScreen);
		tutorial.popUpTxt = Label("TutorialText", tutorial.tutorialScreen);
		Obj("inviteFriendPopUp", canvas, false);

		GameObject camera = Obj("Main Camera");
		camera.transform.position = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>().orthographicSize = 5f;
		camera.AddComponent<CameraMover>();
		// Added disabled, so Engine skips its Update until something sets enabled, which also
		// calls its OnEnable.
		camera.AddComponent<CameraShake>().enabled = false;
		GameObject cameraRope = Obj("CameraRope", camera, false);
		// The rope's position is relative to the camera: (0,0,-10) plus (0,4,10) puts it at world
		// (0,4,0), and it moves with the camera.
		cameraRope.transform.localPosition = new Vector3(0f, 4f, 10f);

		GameObject manager = Obj("GameManager");
		BoxLauncher launcher = manager.AddComponent<BoxLauncher>();
		launcher.CameraRope = cameraRope;
		launcher.Rope = Obj("Rope", cameraRope);
		// The chained assignments give the launcher and the menu the same AudioSource, so a change
		// made through either shows on the screen's music or sound line; music starts at volume
		// 0.8, sound keeps the default 1.
		launcher.musicAudioSrc = menu.musicAudioSrc = Obj("Music", manager).AddComponent<AudioSource>();
		launcher.musicAudioSrc.volume = 0.8f;
		launcher.soundAudioSrc = menu.soundAudioSrc = Obj("Sound", manager).AddComponent<AudioSource>();
		Clips(launcher);
		Clips(menu);

		launcher.platform = new GameObject[3];
		launcher.bgImg = new GameObject[3];
		launcher.boxPrefabs = new GameObject[3];
		launcher.pauseImg = new Sprite[3];
		// The box templates sit under an inactive root, so they never wake or tick; a clone keeps
		// its own activeSelf true and lands at the root, so Instantiate wakes it at once.
		GameObject prefabs = Obj("Prefabs", null, false);
		for (int i = 0; i < 3; i++)
		{
			// Every platform starts hidden; Program treats the first active one as where dropped
			// boxes go.
			launcher.platform[i] = Obj("Platform" + (i + 1), null, false);
			launcher.platform[i].transform.position = new Vector3(0f, -6.5f, 0f);
			launcher.platform[i].AddComponent<BoxCollider2D>();
			launcher.bgImg[i] = Obj("Background" + (i + 1), null, false);
			GameObject box = launcher.boxPrefabs[i] = Obj("Box" + (i + 1), prefabs);
			// The box is one unit tall, which Program.Land uses to stack: the nth box under a
			// platform gets local y 0.5 + (n - 0.5) × 1, so the first rests at 1 and the second at
			// 2.
			box.transform.localScale = new Vector3(2f, 1f, 1f);
			box.AddComponent<Rigidbody2D>();
			box.AddComponent<BoxCollider2D>();
			box.AddComponent<CollisionHandler>();
			launcher.pauseImg[i] = new Sprite { name = "pause" + (i + 1) };
		}
		Obj("Rain", launcher.bgImg[2]);
		Obj("Storm", launcher.bgImg[2], false);

		launcher.obstacles = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject bird = launcher.obstacles[i] = Obj("Bird" + (i + 1));
			// Program's hit command reaches a bird only while it is active and its collider is
			// enabled.
			bird.AddComponent<Rigidbody2D>().gravityScale = 0f;
			bird.AddComponent<BoxCollider2D>();
			bird.AddComponent<Animator>();
		}

		GameObject deathZone = Obj("DeathZone");
		deathZone.AddComponent<BoxCollider2D>();
		DeathTrigger death = deathZone.AddComponent<DeathTrigger>();
		death.boxLauncherObj = launcher;
		death.GameOverScreen = gameOver;
		death.levelCompleteScreen = levelComplete;
		death.scoreText = Label("FinalScore", gameOver);
		death.highscoreText = Label("HighScore", gameOver);

		launcher.starParticles = Obj("StarParticles");
		launcher.starParticles.AddComponent<ParticleSystem>();
		Obj("FacebookManager").AddComponent<FacebookInit>();
		Obj("Ads").AddComponent<AdController>();

		launcher.levelObj = levels;
		// One menu panel is shared by the launcher, the level manager and the menu script, so
		// whichever hides or shows it changes it for all three.
		launcher.menuscreen = levels.menuScreen = menu.menuScreen = menuPanel;
		launcher.gameplayscreen = gameplay;
		launcher.gamePausePopUp = pausePopUp;
		launcher.pauseBtn = pauseButton;
		pauseButton.AddComponent<Image>().sprite = launcher.pauseImg[0];
		launcher.point_txt = Label("Score", gameplay);
		launcher.scoreBar = scoreBar.AddComponent<Slider>();
		launcher.coins = Label("Coins", coinBase);
		launcher.CoinsImage = coinsImage;
		launcher.Life = new GameObject[3];
		for (int i = 0; i < 3; i++)
			launcher.Life[i] = Obj("Life" + (i + 1), gameplay, false);

		menu.musicBtn = musicButton;
		menu.music_on = new Sprite { name = "music_on" };
		menu.music_off = new Sprite { name = "music_off" };
		musicButton.AddComponent<Image>().sprite = menu.music_on;
		menu.levelScreen = levels.levelScreen = levelScreen;
		menu.exitPopUP = exitPopUp;
		menu.coinBase = coinBase;

		levels.levelCompletePopup = levelComplete;
		// Program reads lockSprite[level - 2] when SelectLevel is pressed: level 2 checks Lock2,
		// level 3 checks Lock3, and level 1 is never checked.
		levels.lockSprite = new[] { Obj("Lock2", levelScreen), Obj("Lock3", levelScreen) };
		levels.coinsTxt = Label("Price", unlockPopUp);
		levels.unlockLevelPopup = unlockPopUp;
		levels.outOfCoins_popup = outOfCoins;
	}

	/// <summary>
	/// Parenting comes before SetActive so activeInHierarchy reflects the parent; with
	/// worldPositionStays false the child keeps a zero local position and so sits at its parent's
	/// position.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.SetParent(parent.transform, false);
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<Text>();
	}

	// Each AudioClip field gets a clip named after it.
	static void Clips(Component script)
	{
		// GetFields with no flags returns only public fields, so this fills no private AudioClip
		// field; each clip takes the field's name, which the screen prints as the clip name.
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
	}
}
