/*
 * Initializes the Facebook SDK once on an object kept across scenes, logs users in with profile
 * and email read permissions, gives a one-time first-login coin reward with particle and sound
 * effects, and hands invites off to FBInvite.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using System;

public class FacebookInit : MonoBehaviour
{
    public FacebookInit()
    {


    }


    private void Awake()
    {
        // The guard skips initializing again when the SDK is already set up, such as when another
        // instance awakes later.
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(OnInitComplete, OnHideUnity);
        }
        // Keeps this object and its callbacks alive across scene loads.
        DontDestroyOnLoad(gameObject);
    }
 
    private void InitCallback()
    {

    }

    private void OnInitComplete()
    {
        Debug.Log(string.Format("OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'", FB.IsLoggedIn, FB.IsInitialized));

    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game shown: " + isGameShown);
    }

    public void CallFBLogin()
    {
        List<string> permissions = new List<string>() { "public_profile", "email"};
        FB.LogInWithReadPermissions(permissions, AuthCallback);

    }

    
    /// <summary>
    /// The branch checks FB.IsLoggedIn rather than the result, so a failed or cancelled attempt
    /// while a session already exists still takes the logged-in path.
    /// </summary>
    void AuthCallback(ILoginResult result)
    {

        if (FB.IsLoggedIn)
        {
            // AccessToken class will have session details
            var aToken = AccessToken.CurrentAccessToken;
            Debug.Log(aToken.UserId + " ----- mm ----------------");
            // Print current access token's granted permissions
            foreach (string perm in aToken.Permissions)
            {
                Debug.Log(perm);
            }
            // The loginwithfb key records that the reward was given; once it is set, later logins
            // only log, so the coins are granted once while that preference exists.
            if (!PlayerPrefs.HasKey("loginwithfb"))
            {
                   
                PlayerPrefs.SetInt("loginwithfb", 1);
                BoxLauncher.instance.coin_value = 200;
                    BoxLauncher.instance.coinUpdates();
                Debug.Log("-----------------Login success");
                BoxLauncher.instance.starParticles.GetComponent<ParticleSystem>().Play();
                // The collect sound plays only when the music preference is 1.
                if(PlayerPrefs.GetInt("music")==1)
                {
                    BoxLauncher.instance.soundAudioSrc.clip = BoxLauncher.instance.collectcoinSound;
                    BoxLauncher.instance.soundAudioSrc.Play();
                }
            }
            else
            {
            Debug.Log("-----------------Already Login");
            }

        }
        else
        {
            Debug.Log("User cancelled login");
        }
    }

    /// <summary>
    /// Logs a result in priority order: null first, then a non-empty error, then a cancel, then
    /// non-empty raw text, and otherwise an empty notice.
    /// </summary>
    protected void HandleResult(IResult result)
    {
        if (result == null)
        {
            Debug.Log("Null Response\n");
            return;
        }

        // Some platforms return the empty string instead of null.
        if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log(result.Error);
        }
        else if (result.Cancelled)
        {
            Debug.Log(result.RawResult);
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log( result.RawResult) ;
        }
        else
        {
            Debug.Log("Empty Response\n");
        }
    }


    //FB Invite

    public void inviteFB()
    {

            FBInvite.AppInvite();

    }
}
