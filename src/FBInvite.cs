/*
 * Sends a Facebook app invite; a successful, non-empty response grants coins once per calendar
 * day, hides the invite popup and saves today's date in player preferences.
 */
using UnityEngine;
using Facebook.Unity;
using System;
public static class FBInvite

{

    static Facebook.Unity.FacebookDelegate<IAppInviteResult> inviteDelegate;
    public static void AppInvite()
    {

        Uri appLinkUrl = new Uri("https://fb.me/YOUR_APP_LINK_ID");
        // Optionally set a custom promo image.
        Uri promoImageUrl = new Uri("https://docs.unity3d.com/uploads/Main/ShadowIntro.png");
        FB.Mobile.AppInvite(appLinkUrl, promoImageUrl, AppInviteCallback);
        Debug.Log("AppInvite()");
    }

    private static void AppInviteCallback(IAppInviteResult result)
    {
        Debug.Log("AppInviteCallback");
        // An error ends handling here, so there is no reward, no popup change and no date update.
        if (result.Error != null)
        {
            Debug.LogError(result.Error);
            return;
        }
        if (result.Cancelled)
        {
            Debug.Log("Cancelled Response:\n" + result.RawResult);
        }
        else
        {
            // A non-cancelled result with an empty raw response is ignored, so the popup stays
            // open and OldDate is unchanged.
            if (!string.IsNullOrEmpty(result.RawResult))
            {
                Debug.Log("Success Response:\n" + result.RawResult);
                BoxLauncher.instance.current_date = DateTime.Now.Date.ToString();
                // Dates are compared as strings, so the first invite today (OldDate yesterday or
                // unset) rewards, and a second one today does not.
                if (BoxLauncher.instance.current_date != PlayerPrefs.GetString("OldDate"))
                {
                    BoxLauncher.instance.coin_value = 200;
                    BoxLauncher.instance.coinUpdates();

                }

                GameObject.Find("inviteFriendPopUp").SetActive(false);
                PlayerPrefs.SetString("OldDate", DateTime.Now.Date.ToString());
            }

        }
    }

}
