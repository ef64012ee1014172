/*
 * Ends a round when something falls into its trigger. The object is destroyed, the round is marked
 * lost, and half a second later the game over screen shows the box count as the score.
 */
using UnityEngine;
using UnityEngine.UI;
public class DeathTrigger : MonoBehaviour {
public static DeathTrigger instance;
public bool hasLost;
public GameObject levelCompleteScreen;
public GameObject GameOverScreen;
public Text scoreText;
public Text highscoreText;
public bool _gameOver;
public BoxLauncher boxLauncherObj;

void OnTriggerEnter2D(Collider2D col)
{
	// Whatever enters this trigger is removed and the round ends, once however many boxes fall.
	Destroy (col.gameObject);

	// Skipped once the round is over, so only the first fall in a round plays the failure sound
	// and the ad.
	if(boxLauncherObj.gameState!=boxLauncherObj.OVER)
		gameLost ();
}
void Awake()
{
		instance=this;
	
}
public void gameLost()
{

	hasLost = true;
	boxLauncherObj._isplaced=false;
	boxLauncherObj.gameState=boxLauncherObj.OVER;
	if(PlayerPrefs.GetInt("music")==1){
		boxLauncherObj.soundAudioSrc.clip=boxLauncherObj.levelfailedSound;
        boxLauncherObj.soundAudioSrc.Play();
        }

	Debug.Log (" game over...");
	// Shows an interstitial ad through AdController.
	AdController.instance.ShowInterstitial();


	

}

void Update (){

	// Scheduled each frame until GameOver clears hasLost. A bird loss sets hasLost directly and
	// reaches the game over screen here without gameLost's sound and ad.
	if(hasLost){
		Invoke("GameOver",0.5f);
	}
	
if(!GameOverScreen.activeSelf)
{
	_gameOver=false;
}

}


void GameOver()
{
	
		GameOverScreen.SetActive (true);
		hasLost=false;
		_gameOver=true;
	if(BoxLauncher.instance.gamePausePopUp.activeSelf)
		{
		BoxLauncher.instance.gamePausePopUp.SetActive(false);
		BoxLauncher.instance.pauseCounter=0;
		}

		// The score is the number of boxes left under the level's platform.
		scoreText.text = ""+(boxLauncherObj.platform[BoxLauncher.instance.gameLevel-1].transform.childCount);
        boxLauncherObj.point_txt.text=scoreText.text;
}

public void Restart() {
	Debug.Log ("restart");
	// Reloads the current scene.
	Application.LoadLevel (Application.loadedLevel);
}

}
