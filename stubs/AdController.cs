// Stand-in for the game's bridge to its ad network, which is not rebuilt: it shows no ad and only
// logs that an interstitial was asked for.
using UnityEngine;

public class AdController : MonoBehaviour {
	public static AdController instance;

	void Awake()
	{
		instance=this;
	}

	public void ShowInterstitial()
	{
		Debug.Log("interstitial asked for");
	}
}
