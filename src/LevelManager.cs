/*
 * Drives the level select screen: it shows which levels are unlocked, starts a chosen level
 * through BoxLauncher and sells locked levels for coins. The unlock state lives in the PlayerPrefs
 * keys level2 and level3, and the coins in TotalCoins; BoxLauncher shares both.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour {
public GameObject levelCompletePopup;
public static LevelManager instance;
public GameObject[] lockSprite;
public Text coinsTxt;
public GameObject unlockLevelPopup;
public GameObject outOfCoins_popup;
int unlocklevel;
int coinvalue;
public GameObject levelScreen;
public GameObject menuScreen;
void Awake()
{
instance=this;
}

void Start()
{
}
/// <summary>
/// Each time the screen opens, it hides the locks of unlocked levels and destroys every box left on
/// the platforms and the rope, so the next round starts empty. BoxLauncher.instance must already be
/// set.
/// </summary>
void OnEnable()
{
	if(PlayerPrefs.GetInt("level2")==1)
		{
		lockSprite[0].SetActive(false);
		}

	if(PlayerPrefs.GetInt("level3")==1)
		{
		lockSprite[1].SetActive(false);
		}

		for(int j=0;j<BoxLauncher.instance.platform.Length;j++)
		{

			for (int i=0; i<BoxLauncher.instance.platform[j].transform.childCount; i++) {

		    Destroy(BoxLauncher.instance.platform[j].transform.GetChild(i).gameObject);

			}
		}

		for (int i=0; i<BoxLauncher.instance.Rope.transform.childCount; i++) {
			
			Destroy(BoxLauncher.instance.Rope.transform.GetChild(i).gameObject);
			
		}
	
}
void Update () 
{

}

public void levelCompleted(int level)
{
	levelCompletePopup.SetActive(true);
}

public void deactiveLevelComplet()
{
	if(levelCompletePopup.activeSelf)
		levelCompletePopup.SetActive(false);
}
public void SelectLevel(int level)
{
	BoxLauncher.instance.menuscreen.SetActive(false);
		BoxLauncher.instance.gameplayscreen.SetActive(true);

	if(PlayerPrefs.GetInt("music")==1){
		BoxLauncher.instance.soundAudioSrc.clip=BoxLauncher.instance.btnClick;
        BoxLauncher.instance.soundAudioSrc.Play();
        }
	// Each of levels 1 to 3 re-enables dropping and starts the round; other values switch screens
	// without starting one.
	switch(level)
	{
	case 1:
		BoxLauncher.instance._isplaced=true;
		BoxLauncher.instance.initializeGame(level);
		// The tutorial advances only on the first level 1 start ever.
		if(PlayerPrefs.GetInt("isShowTutorial")!=1)
		{
		GameObject.Find("tutorialObj").GetComponent<tutorialScript>().nextBtn();
		}
		PlayerPrefs.SetInt("isShowTutorial",1);
		break;
	case 2:
		BoxLauncher.instance._isplaced=true;
		BoxLauncher.instance.initializeGame(level);
		break;
	case 3:
		BoxLauncher.instance._isplaced=true;
		BoxLauncher.instance.initializeGame(level);
		break;
	}

	// Choosing a level also records it as unlocked.
	PlayerPrefs.SetInt("level"+level,1);
	instance.gameObject.SetActive(false);
}

public void PlayUnlockedLevel()
{
	// coinvalue comes from the last UnlockLevel call. For example, with 1500 coins and a price of
	// 1000, level 2 starts and 500 coins remain.
	if(coinvalue<=PlayerPrefs.GetInt("TotalCoins"))
	{

		SelectLevel(UnlockedLevel(coinvalue));

		int coin=PlayerPrefs.GetInt("TotalCoins");
		coin-=coinvalue;
		PlayerPrefs.SetInt("TotalCoins",coin);
		BoxLauncher.instance.coins.text=PlayerPrefs.GetInt("TotalCoins").ToString();
	}
	else
	{
	outOfCoins_popup.SetActive(true);
	}

	unlockLevelPopup.SetActive(false);
	

}
/// <summary>
/// Maps a price back to its level: 100, 1000 or 2000 give 1, 2 or 3. Any other value returns the
/// last stored result, which is 0 at first.
/// </summary>
public int UnlockedLevel(int coins)
{
    
		switch (coins) {
		
		case 100:
			unlocklevel=1;
			break;
		case 1000:
			unlocklevel=2;
			break;
		case 2000:
			unlocklevel=3;
			break;
	
		}


		return unlocklevel;
}

public void backClick()
{

	if(PlayerPrefs.GetInt("music")==1){
		BoxLauncher.instance.soundAudioSrc.clip=BoxLauncher.instance.btnClick;
        BoxLauncher.instance.soundAudioSrc.Play();
        }
			levelScreen.SetActive(false);
			menuScreen.SetActive(true);
}
public void UnlockLevel(int level)
{
	// The price equals the level's target score. TargetScore also sets BoxLauncher's target and
	// swing speed.
	switch(level)
	{
		case 1:
	coinsTxt.text=BoxLauncher.instance.TargetScore(level).ToString();
	coinvalue=BoxLauncher.instance.TargetScore(level);
	break;
	case 2:
	coinsTxt.text=BoxLauncher.instance.TargetScore(level).ToString();
	coinvalue=BoxLauncher.instance.TargetScore(level);
	break;
	case 3:
	coinsTxt.text=BoxLauncher.instance.TargetScore(level).ToString();
	coinvalue=BoxLauncher.instance.TargetScore(level);
	break;

	}
	unlockLevelPopup.SetActive(true);
}

}
