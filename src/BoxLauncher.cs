/*
 * Runs one round of the stacking game: a box hangs from a rope that swings from side to side, a
 * tap drops it onto the level's platform, and a new box is made 0.4 s later once the rope is
 * empty. The score is the number of boxes under the platform. Each further ten boxes earn 50
 * coins, which are counted up one per frame into the saved total, and reaching the level target
 * completes the level. The static instance is the hub the other classes use: CollisionHandler sets
 * _isplaced back to true after a landing, DeathTrigger and bird hits move gameState to OVER, and
 * LevelManager starts rounds through initializeGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BoxLauncher : MonoBehaviour {
	public GameObject[] boxPrefabs;
	public GameObject[] bgImg;
	public bool setScore;
	GameObject boxGO;
	float cubeTransition;
	public GameObject Rope;
	bool _isfirsttime;
	public GameObject[] platform;
	public static BoxLauncher instance;
	float box_width;
	public LevelManager levelObj;
	/// <summary>
	/// Holds one of PLAY, PAUSE, OVER or COMPLETE (1 to 4, declared below); the swing and drops run
	/// only in PLAY.
	/// </summary>
	public int gameState;
	public Slider scoreBar;
	GameObject current_box;
	public int pauseCounter;
	public GameObject pauseBtn;
	public GameObject gamePausePopUp;
	public GameObject menuscreen; 
	public GameObject gameplayscreen;
	public Sprite[] pauseImg;
	bool _isreplay;
	public GameObject CameraRope;
	public Text coins;
	public int counter;
	public AudioSource musicAudioSrc;
	public AudioSource soundAudioSrc;
	public AudioClip btnClick;
	public AudioClip musicTheme;
	public AudioClip levelcompleteSound;
	public AudioClip levelfailedSound;
	public AudioClip dropStack;
	public AudioClip bird_hit;
	public AudioClip rainsound;
	public AudioClip stormsound;
	public AudioClip desertSound;
	public AudioClip collectcoinSound;
	public GameObject[] obstacles;
	public GameObject[] Life;
	/// <summary>
	/// Index of the next Life icon to show; CollisionHandler advances it on each bird hit that
	/// leaves a life.
	/// </summary>
	public int birdCounter;
	bool _isCoinUpdate;
	/// <summary>
	/// updateCoinValue raises currentCoins one at a time toward total_coins, the saved total plus
	/// the bonus.
	/// </summary>
	int currentCoins;
	int total_coins;
	public GameObject CoinsImage;
	public string current_date;
	public int point;
	public Text point_txt;
	public GameObject starParticles;
	int min_obst;
	int max_obst;
	public int coin_value;
	/// <summary>
	/// Box count that completes the level, set by TargetScore.
	/// </summary>
	int levelWiseScore;
	/// <summary>
	/// True while a drop is allowed and the rope swings. dropBox clears it, and CollisionHandler
	/// sets it again 0.4 s after a box lands.
	/// </summary>
	public bool _isplaced=true;
   /// <summary>
   /// Swing amplitude: the rope's local x stays between -10 and 10.
   /// </summary>
   float TILE_VALUE = 10f;
	float speed=1f;
	public int PLAY=1;
	public int PAUSE=2;
	public int OVER=3;
	public int COMPLETE=4;
	/// <summary>
	/// Level number starting at 1. It indexes bgImg, platform, boxPrefabs and pauseImg as
	/// gameLevel-1.
	/// </summary>
	public int gameLevel=1;
	public int birdLife=3;
	/// <summary>
	/// Next bonus threshold in tens: a bonus pays at 10*count boxes.
	/// </summary>
	int count=1;
	void Awake()
	{
		instance = this;
		_isplaced=true;
		coins.text=PlayerPrefs.GetInt("TotalCoins").ToString();

	}
	void Start()
	{
	if(PlayerPrefs.GetInt("music")==1){
				musicAudioSrc.clip=musicTheme;
				musicAudioSrc.Play();
			}
	}
	void Update()
	{


		if(_isplaced && gameState==PLAY)
		{
			// cubeTransition advances only while swinging, so the rope resumes from where it
			// stopped. At speed 1.2 a full cycle takes 2π/1.2, about 5.2 s.
			cubeTransition += Time.deltaTime*speed; //speed  
			Rope.transform.localPosition = new Vector3(Mathf.Sin(cubeTransition) * TILE_VALUE, Rope.transform.localPosition.y, Rope.transform.localPosition.z);

		}

		if(Input.GetKeyDown(KeyCode.Escape))
		{
		MenuScreen.instance.exitPopUP.SetActive(true);
		}
				
		// This is scheduled again on every frame, so updateCoinValue runs about once per frame,
		// 0.1 s behind.
		Invoke("updateCoinValue",0.1f);

	}
	//------------initialize game when player start game
	public void initializeGame(int level)
	{
		//activate background and platform level wise
		gameState=PLAY;
		// Ends a rain loop left from a lost round of level 3 before a replay starts a new one.
		StopAllCoroutines();
		// A false value makes generateTile take the first box's width from its prefab.
		_isfirsttime=false;
		DeathTrigger.instance.hasLost=false;
		counter=0;
		instance.CameraRope.SetActive(true);
		resetValues();
		levelObj.deactiveLevelComplet();
		gameLevel=level;
		TargetScore(gameLevel);//Target score set according to level
		// Hides every background and platform; platform must be at least as long as bgImg.
		for (int i = 0; i < bgImg.Length; i++) 
		{
			bgImg[i].SetActive(false);
			platform[i].SetActive(false);	
		}
		if(gameLevel == 2)
		{
		musicAudioSrc.clip=desertSound;
		musicAudioSrc.Play();

		}
		else if (gameLevel == 3) {
		
		musicAudioSrc.clip=rainsound;
		musicAudioSrc.Play();
		// This coroutine restarts itself. StopAllCoroutines, here or in ActivateMenuScreen, ends it.
		StartCoroutine(SetRainEffect());

		}
		// gameLevel must be from 1 to bgImg.Length here.
		bgImg[gameLevel-1].SetActive(true);
		platform[gameLevel-1].SetActive(true);
		pauseBtn.GetComponent<Image>().sprite=pauseImg[gameLevel-1];
		// Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
		// and every child is reached.
		for (int i=0; i<platform[gameLevel-1].transform.childCount; i++) {
			Destroy(platform[gameLevel-1].transform.GetChild(i).gameObject);
		}
		generateTile();//Agro til -spawn
		StartCoroutine(reviveObstacles());
	}
	/// <summary>
	/// One cycle takes 14 s: 1 s of rain, 3 s of storm with background child 1 shown, then 10 s of
	/// rain. It runs on level 3's background, bgImg[2], which needs a child at index 1; gameLevel
	/// is already 4 once level 3 is completed.
	/// </summary>
	IEnumerator SetRainEffect()
	{
		yield return new WaitForSeconds(1f);
		bgImg[2].transform.GetChild(1).gameObject.SetActive(true);
		musicAudioSrc.clip=stormsound;
		musicAudioSrc.Play();
		yield return new WaitForSeconds(3f);
		bgImg[2].transform.GetChild(1).gameObject.SetActive(false);
		musicAudioSrc.Stop();

		musicAudioSrc.clip=rainsound;
		musicAudioSrc.Play();
		yield return new WaitForSeconds(10f);
		StartCoroutine(SetRainEffect());

	}
	void DeactiveRainEffect()
	{
	

	}
	//------------Reset all bool to normal
	void resetValues()
	{
		// Moves the camera target back to the ground, resets the score and the bonus threshold,
		// restores three bird lives and hides the lost-life icons.
		CameraMover.instance.cameraOut=false;
		Camera.main.GetComponent<CameraMover>().targetY=0;
		point=0;
		point_txt.text=""+point;
		count=1;
		birdCounter=0;
		birdLife=3;
		for (int i = 0; i < Life.Length; i++) 
		{
			Life[i].SetActive(false);
		}
	}

	//---------------------------
	public void NextLevel()
	{	
		if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=btnClick;
        soundAudioSrc.Play();
        }

		// gameComplete has already raised gameLevel to the next level. After level 3 it is 4, so
		// nothing starts.
		if(gameLevel<4)
		{
		initializeGame(gameLevel);
		}
		
	}
	//---------------update score slider value according to target score
	public void SliderBar(int score)
	{
		// A score of 0 empties the bar without dividing.
		if(score==0)
		{
			scoreBar.value=0;
		}
		else
		{
			// Fraction of the target reached; for example, 50 boxes of a 100 target gives 0.5.
			float val=(float)score/levelWiseScore;
			Debug.Log("value..."+val);
			scoreBar.value=val;
		}
	}
	public void ReplayGame()
	{
		_isreplay=true;
    if(PlayerPrefs.GetInt("music")==1){
 	soundAudioSrc.clip=btnClick;
    soundAudioSrc.Play();
    }

	// Used after a completion, when gameLevel already points past the finished level. For example,
	// finishing level 2 leaves 3, and this brings it back to 2.
	gameLevel--;

	Debug.Log("gamelevel..."+gameLevel);

	for (int i=0; i<platform[gameLevel-1].transform.childCount; i++) {
			

		    Destroy(platform[gameLevel-1].transform.GetChild(i).gameObject);
		
		}
	// The delay lets the destroyed boxes go before initializeGame runs, so the new round counts
	// from an empty platform.
	Invoke("restartLevel",0.1f);

	}
	public void GameOverReplayGame()
	{
		//when player lost game
	 	if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=btnClick;
        soundAudioSrc.Play();
        }

		_isreplay=true;
		// gameLost cleared _isplaced. There is no decrement because a loss does not raise
		// gameLevel.
		_isplaced=true;
	

		for (int i=0; i<platform[gameLevel-1].transform.childCount; i++) {
		
		    Destroy(platform[gameLevel-1].transform.GetChild(i).gameObject);
		
		}

		Invoke("restartLevel",0.1f);
		DeathTrigger.instance.GameOverScreen.SetActive(false);
	}
 void restartLevel()
	{

	initializeGame(gameLevel);
	}
IEnumerator reviveObstacles()
{
	for (int i = 0; i < obstacles.Length; i++) 
	{
	obstacles[i].SetActive(false);
	}
	// Level 1 uses obstacles 0 to 1, level 2 uses 1 to 4 and level 3 uses 0 to 4, so levels 2 and
	// 3 need at least five. Any other level keeps the previous range.
	switch(gameLevel)
	{
	case 1:
		min_obst=0;
		max_obst=2;
		break;
	case 2:
		min_obst=1;
		max_obst=5;
		break;
	case 3:
		min_obst=0;
		max_obst=5;
		break;
	}
	// Obstacles return one second into the round, reset from the fallen state a bird hit leaves
	// them in.
	yield return new WaitForSeconds(1f);
	for (int i = min_obst; i < max_obst; i++) 
	{
		obstacles[i].SetActive(true);
		obstacles [i].GetComponent<Rigidbody2D> ().gravityScale=0;
		obstacles [i].GetComponent<BoxCollider2D> ().enabled=true;
		obstacles [i].GetComponent<Animator> ().enabled = true;
	}
}
	void generateTile()
	{
		// Makes nothing while a box still hangs on the rope or after the round is over or
		// complete.
		if(Rope.transform.childCount==0)
		{
				if(gameState==PLAY || gameState==PAUSE)
				{
				// Gravity 0 keeps the box hanging until dropBox sets it to 3.
				boxGO = (GameObject)Instantiate(boxPrefabs[gameLevel-1]);
				boxGO.GetComponent<Rigidbody2D>().gravityScale=0;
				boxGO.transform.SetParent(Rope.transform,true);
				boxGO.transform.localPosition=new Vector3(0f,-0.78f,0f);

				// The first box of a round records its prefab width, and later boxes are given
				// that stored width.
				if(!_isfirsttime)
				{
				box_width=boxGO.transform.localScale.x;
				}
				else
				{

				}
				boxGO.transform.localScale=new Vector3(box_width,boxGO.transform.localScale.y,boxGO.transform.localScale.z);

				current_box=boxGO;
				// Counts every dropped box, including any still falling, since dropBox reparents
				// it at once.
				point=platform[gameLevel-1].transform.childCount;
				point_txt.text=""+point;
				SliderBar(point);

				// For example, at 10 boxes with count 1 the bonus fires; coinUpdates then raises
				// count to 2, so the next bonus comes at 20.
				if(point>=(10*count))
				{
					
					coin_value=50;
					Invoke("coinUpdates",0.6f);
			
					}
				// Reaching the level's target completes the round: the swing stops and no drop is
				// taken.
				if(point>=levelWiseScore)
				{
					gameState=COMPLETE;
					gameComplete();
				}
				}
			}	
	}




	/// <summary>
	/// Skipped once the round is lost. Otherwise it starts the count-up from the saved total to
	/// that total plus coin_value, moves the bonus threshold up by ten boxes and plays the star
	/// particles.
	/// </summary>
	public void coinUpdates()
	{
		if(!DeathTrigger.instance.hasLost && gameState!=OVER)
		{

		currentCoins = PlayerPrefs.GetInt("TotalCoins");
		total_coins = PlayerPrefs.GetInt("TotalCoins")+coin_value;
		_isCoinUpdate=true;
		count++;
		instance.starParticles.GetComponent<ParticleSystem> ().Play ();
		if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=collectcoinSound;
        soundAudioSrc.Play();

        }
		}
	}

	void updateCoinValue()
	{


		// Adds one coin per call, so a 50 coin bonus takes 50 calls. The new total is saved only
		// when the count reaches the target.
		if(_isCoinUpdate)
		{
			CoinsImage.transform.GetComponent<Animator>().enabled=true;
			if(currentCoins >=total_coins)
			{
				CancelInvoke("updateCoinValue");
				_isCoinUpdate=false;
				PlayerPrefs.SetInt("TotalCoins",currentCoins);
			}
			else
			{
			currentCoins+=1;
			coins.text=""+currentCoins;
			}
			
		}
		else
		{
			// With no count-up running, the coin icon stops animating and returns to normal scale.
			CoinsImage.transform.GetComponent<Animator>().enabled=false;
			CoinsImage.transform.localScale=new Vector3(1f, 1f, 1f);
		}

	}
	public void SetEffect()
	{
		// Gives landing feedback during play: the drop sound and a 0.1 s camera shake, which
		// DisableEffect turns off.
		if(gameState==PLAY)
		{
		if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=dropStack;
        soundAudioSrc.Play();

        }
		Camera.main.GetComponent<CameraShake>().enabled=true;
		Camera.main.GetComponent<CameraShake>().shakeDuration=0.1f;
		Invoke("DisableEffect",0.1f);
		}
	}
	public void DisableEffect()
	{
			Camera.main.GetComponent<CameraShake>().enabled=false;
	}
	/// <summary>
	/// Sets both the level target and the swing speed, and returns the target: 100 at 1.2, 1000 at
	/// 1.7, 2000 at 2.2. LevelManager also calls it to read unlock prices, which sets these values
	/// too. Other levels keep the previous values.
	/// </summary>
	public int TargetScore(int levelNo)
	{
		switch(levelNo)
		{
		case 1:
			levelWiseScore=100;
			speed=1.2f;
			break;
		case 2:
			levelWiseScore=1000;
			speed=1.7f;
			break;
		case 3:
			levelWiseScore=2000;
			speed=2.2f;
			break;
		}
		return levelWiseScore;
	}
	void gameComplete()
	{
		// generateTile sets COMPLETE before calling, so this block runs unless the round was lost.
		if(gameState!=OVER)
		{

		// Removes the fresh box that generateTile made just before calling here.
		for (int i = 0; i < Rope.transform.childCount; i++) 
		{

		Destroy(Rope.transform.GetChild(i).gameObject);
			
		}
	
		if(gameLevel <=3)
		{	
		gameLevel++;
		}
	
		// Marks the next level unlocked; after level 3 the key is level4.
		PlayerPrefs.SetInt("level"+gameLevel,1);
		levelObj.levelCompleted(gameLevel);
		}
		if(PlayerPrefs.GetInt("music")==1){

		soundAudioSrc.clip=levelcompleteSound;
        soundAudioSrc.Play();
        }
		_isreplay=true;
		

	}
	public void dropBox()
	{
		//Called when player tappped on screen
		if(_isplaced && gameState==PLAY)
		{
		// Blocks further drops and stops the swing until the box lands.
		_isplaced=false;
		boxGO.GetComponent<Rigidbody2D>().gravityScale=3f;
		// Reparenting adds the box to the score count and empties the rope, so generateTile can
		// make the next box.
		boxGO.transform.SetParent(platform[gameLevel-1].transform,true);
		Invoke("generateTile",0.4f);
		_isfirsttime=true;
		_isreplay=false;
	
		}
	
	}
	public void pauseGame()
	{
		//Called when player tapped in play/pause btn
	  	if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=btnClick;
        soundAudioSrc.Play();
        }
		
		// Taps alternate between pause and resume. GameOver and ActivateMenuScreen reset the counter
		// to 0 when they close the pause popup.
		pauseCounter++;
		if(pauseCounter==1)
		{

			gameState=PAUSE;
			gamePausePopUp.SetActive(true);
		}
		else if(pauseCounter==2)
		{
			gameState=PLAY;
			gamePausePopUp.SetActive(false);
			pauseCounter=0;
		}
	}

	/// <summary>
	/// Returns to the menu: the level goes back to 1, the theme music restarts and the gameplay
	/// screen is hidden.
	/// </summary>
	public void ActivateMenuScreen()
	{
		//Called when player wants to go back to Menu screen 
		if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=btnClick;
        soundAudioSrc.Play();
        }
		// Stops the rain loop and the obstacle coroutine.
		StopAllCoroutines();
		gameLevel=1;
		musicAudioSrc.clip=musicTheme;
		musicAudioSrc.Play();
		gameplayscreen.SetActive(false);
		// Closes only the first open popup, checked in this order.
		if(DeathTrigger.instance.GameOverScreen.activeSelf)
		{
			DeathTrigger.instance.GameOverScreen.SetActive(false);
		}
		else if(gamePausePopUp.activeSelf)
		{
			gamePausePopUp.SetActive(false);
			pauseCounter=0;
		}
		else if(LevelManager.instance.levelCompletePopup.activeSelf)
		{
			LevelManager.instance.levelCompletePopup.SetActive(false);
		}
		menuscreen.SetActive(true);
	

	}
 /// <summary>
 /// Opens the privacy policy page in the system browser.
 /// </summary>
 public void privacyClick()
	{
		Application.OpenURL ("https://privacy.example/PrivacyPolicy.txt");
	}
	}
