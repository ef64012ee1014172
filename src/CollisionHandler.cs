/*
 * Handles what a dropped box hits. A bird costs one of three lives and is knocked down, then
 * brought back 3 s later. Anything else counts as a landing, which re-enables dropping, lifts the
 * camera and plays the landing effect. Once a landed box stops moving between physics steps, its
 * Rigidbody2D is removed, fixing it in place.
 */
using UnityEngine;
using System.Collections;

public class CollisionHandler: MonoBehaviour {
	bool _iscollided;
	Vector3 lastpos;

	void OnCollisionEnter2D(Collision2D col)
	{

		// Matches any object whose name contains Bird.
		if(col.gameObject.name.Contains("Bird"))
		{
		col.gameObject.GetComponent<Rigidbody2D>().gravityScale=1;
		col.gameObject.GetComponent<Animator>().enabled=false;
		col.gameObject.GetComponent<BoxCollider2D>().enabled=false;
		StartCoroutine( reviveBird(col.gameObject));
		BoxLauncher.instance.birdLife--;
		// With three lives, the hits show Life[0], Life[1] and Life[2], and the third loses the
		// round, so Life needs at least three entries.
		BoxLauncher.instance.Life[BoxLauncher.instance.birdCounter].SetActive(true);


		if(BoxLauncher.instance.birdLife>0)
			{
			BoxLauncher.instance.birdCounter++;
			if(PlayerPrefs.GetInt("music")==1){
				BoxLauncher.instance.soundAudioSrc.clip=BoxLauncher.instance.bird_hit;
			  	BoxLauncher.instance.soundAudioSrc.Play();
        		}
			}
		else
		{
		
		// DeathTrigger's Update sees hasLost and shows the game over screen.
		DeathTrigger.instance.hasLost=true;
		BoxLauncher.instance.gameState=BoxLauncher.instance.OVER;

		}
		}
		else
		{
		// Lets the next drop happen 0.4 s after the landing.
		Invoke ("SetPlacedBool",0.4f);
		// Keeps the camera 4 units above the highest landing; it is never lowered here.
		if((Camera.main.transform.position.y)<(transform.position.y + 4f))
			Camera.main.GetComponent<CameraMover>().targetY = transform.position.y+4f;
		
			if(gameObject.transform.rotation==Quaternion.Euler(0,0,0))
			{
			}

			_iscollided=true;
		BoxLauncher.instance.SetEffect();
		}



	}
	void SetPlacedBool()
	{

	BoxLauncher.instance._isplaced=true;
	
	}
	void SetCoins()
	{
	
	}
	void ResetScoreBool()
	{
	
	BoxLauncher.instance.setScore=false;
	}

	void Start()
	{
		lastpos=gameObject.transform.position;
	}

	void FixedUpdate () 
	{

		if(_iscollided)
		{

		// If the box did not move since the last physics step, its Rigidbody2D is removed 0.7 s
		// later.
		if(lastpos==gameObject.transform.position)
		{
				if(BoxLauncher.instance.gameLevel==1)
				{
				Invoke("Placed",0.7f);
				}
				else if(BoxLauncher.instance.gameLevel==2)
				{
				Invoke("Placed",0.7f);
				}
				else if(BoxLauncher.instance.gameLevel==3)
				{
				Invoke ("Placed",0.7f);
				}
				
		}
		else
		{
		}

		lastpos=gameObject.transform.position;

	
	}

	}

	void Placed()
	{
	Destroy(transform.GetComponent<Rigidbody2D>());
	}


	/// <summary>
	/// Leaves the bird falling for 2 s, restores its zero gravity and its collider, hides it for 1
	/// s, then shows it with its animation running.
	/// </summary>
	IEnumerator reviveBird(GameObject obj)
	{

	yield return new WaitForSeconds(2f);
	obj.GetComponent<Rigidbody2D>().gravityScale=0;
	obj.GetComponent<BoxCollider2D>().enabled=true;
	obj.SetActive(false);
	yield return new WaitForSeconds(1f);
	obj.SetActive(true);
	obj.GetComponent<Animator>().enabled=true;

	}

}
