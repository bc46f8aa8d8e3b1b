/*
 * Makes Google Play Games the active Social platform and signs in the local user when the scene
 * starts, then logs whether authentication succeeded once the callback runs.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using System;

public class testGPGMenu : MonoBehaviour {
    // Use this for initialization

    public int incrementalCount = 10;

    string leaderboard = "YOUR_LEADERBOARD_ID"; 
    string achievement = "YOUR_ACHIEVEMENT_ID";
    string incremental = "YOUR_INCREMENTAL_ACHIEVEMENT_ID";
    static Action<bool> fj;

    void Start () {

        // Activation comes first, so Social.localUser refers to the Play Games user when
        // Authenticate is called.
        PlayGamesPlatform.Activate();

        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("You've successfully logged in");
            }
            else
            {
                Debug.Log("Login failed for some reason");
            }
        });
    }



    public void OnGUI()
    {
    }
}
