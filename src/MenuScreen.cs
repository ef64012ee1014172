/*
 * Runs the main menu: the music toggle, opening the level screen and quitting. The music flag in
 * PlayerPrefs defaults to 1, and the shown classes check it before they play a sound.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuScreen : MonoBehaviour {
public GameObject musicBtn;
public Sprite music_on;
public Sprite music_off;
public AudioSource musicAudioSrc;
public AudioSource soundAudioSrc;
public AudioClip btnClick;
public AudioClip musicTheme;
public GameObject levelScreen;
public GameObject menuScreen;
public GameObject exitPopUP;
public GameObject coinBase;
public static MenuScreen instance;
int counter;
void Awake()
{
	instance=this;

}

void Start()
{
	if(!PlayerPrefs.HasKey("music"))
	{
	PlayerPrefs.SetInt("music",1);
	}
	// A saved mute is applied as a tap would, so the next tap unmutes.
	if(PlayerPrefs.GetInt("music")==0)
	{
	musicBtnClick();
	}

	coinBase.SetActive(false);

 
}
void OnEnable()
{
}
void Update()
{
}
public void PlayGame()
{
	if(PlayerPrefs.GetInt("music")==1){
 		soundAudioSrc.clip=btnClick;
        soundAudioSrc.Play();
        }
	levelScreen.SetActive (true);

	coinBase.SetActive(true);
	}

public  void musicBtnClick()
	{
	// counter alternates between 1 and 2. Odd taps mute both sources and save 0; even taps restore
	// the volumes, save 1, restart the theme and reset counter.
	counter++;

	if(counter==1)
	{
		musicBtn.GetComponent<Image>().sprite=music_off;
		musicAudioSrc.volume=0;
		soundAudioSrc.volume=0;
		PlayerPrefs.SetInt("music",0);
		
	}
	else if(counter==2)
	{
		musicBtn.GetComponent<Image>().sprite=music_on;
		musicAudioSrc.volume=0.8f;
		soundAudioSrc.volume=1;
		PlayerPrefs.SetInt("music",1);
		musicAudioSrc.clip=musicTheme;
		musicAudioSrc.Play();
		counter=0;

	}
	}

public void exitYes()
	{
	// Ignored in the Unity editor; it quits only in a built player.
	Application.Quit();
	}
}
