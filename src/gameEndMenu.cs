/*
 * Runs the end-of-game screen. On start it compares this run's scoreDisplayer.score with the best
 * score saved for the current level, stores the higher one, and shows both rounded in two text
 * meshes. After that, a left click is cast as a camera ray, and the name of the first collider hit
 * picks an action: replay, menu, a Facebook share, a leaderboard post, or leaderboard and
 * achievement screens. Space also replays.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class gameEndMenu : MonoBehaviour {
    public TextMesh bestScoreTxtMesh;
    public TextMesh currentScoreTxtMesh;
    private float bestScore;
    private string playerName;
    public RaycastHit hit;
    public int incrementalCount = 5;

    string leaderboard = "YOUR_LEADERBOARD_ID";
    string achievement = "YOUR_ACHIEVEMENT_ID";
    string incremental = "YOUR_INCREMENTAL_ACHIEVEMENT_ID";

	// Use this for initialization
	void Start () {
	    // The key is prefixed with the level name, so each level keeps its own best. A missing key
	    // reads as 0, so any positive first score is saved.
	    bestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "bestScore");
        if (bestScore < scoreDisplayer.score)
        {
            PlayerPrefs.SetFloat(Application.loadedLevelName + "bestScore", scoreDisplayer.score);
            bestScore = PlayerPrefs.GetFloat(Application.loadedLevelName + "bestScore");
        }
	    // The player's display name is fetched here only to be used in the share text.
	    playerName = PlayGamesPlatform.Activate().GetUserDisplayName();
        // For example, a best of 1234.6 is shown as 1235.
        bestScoreTxtMesh.text = "best    :  " + Mathf.RoundToInt(bestScore);
        currentScoreTxtMesh.text = "Height :  " + Mathf.RoundToInt(scoreDisplayer.score);
	}
	
	// Update is called once per frame
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Mouse0))
	    {
            control(Input.mousePosition);
	    }
	    if(Input.GetKeyDown(KeyCode.Space))
	    {
            // These keys carry no level name, so every level writes to the same two values before
            // the current level reloads.
            PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
            PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));
	        Application.LoadLevel(Application.loadedLevelName);
	    }
	}

    void control(Vector3 inputPositon)
    {
        Ray ray = Camera.main.ScreenPointToRay(inputPositon);
        // Names are matched by substring within 500 units. The first four checks form one else-if
        // chain, while 'leader' and 'archivement' are tested separately afterwards, so a single
        // name can trigger one chain action and either of those.
        if (Physics.Raycast(ray, out hit, 500))
        {
            string colliderName = hit.collider.name;
            if (colliderName.Contains("play"))
            {
                PlayerPrefs.SetFloat("score", Mathf.RoundToInt(scoreDisplayer.score));
                PlayerPrefs.SetFloat("bestScore", Mathf.RoundToInt(bestScore));
                Application.LoadLevel(Application.loadedLevelName);
                Debug.Log("replay");

            }else if(colliderName.Contains("back"))
            {
                Application.LoadLevel("menu"); 
            }
                else if (colliderName.Contains("facebook"))
            {

                Debug.Log("face");

                FacebookAndroid.init(true);

                Dictionary<string, string> payload = new Dictionary<string, string>()
                {
                  {"link",    "https://play.google.com/store/apps/details?id=com.example.spiderclimb"},
                  {"name",    playerName +" is best score : "+ Mathf.RoundToInt(bestScore)+ ". WHO CAN WIN YOU ?"},
                  {"picture", "http://studio.example/images_game/logo_spider_climb_180.png"},
                  {"caption", "SPIDER CLIMB WALL AT GOOGLE PLAY --> https://play.google.com/store/apps/details?id=com.example.spiderclimb"},

                };
                FacebookAndroid.showDialog("stream.publish", payload);
            }
            else if (colliderName.Contains("post_score"))
            {
                
                    Debug.Log("score");

                    // Nothing happens unless the local user is authenticated. The best score is
                    // truncated to a long, and the board's screen opens only if the report
                    // succeeds.
                    if (Social.localUser.authenticated)
                    {
                        Social.ReportScore((long)bestScore, leaderboard, (bool success) =>
                                                                             {
                                                                                 if (success)
                                                                                 {
                                                                                     ((PlayGamesPlatform) Social.Active).
                                                                                         ShowLeaderboardUI(leaderboard);
                                                                                 }
                                                                             });
                        
                    }
                
            }

            if (colliderName.Contains("leader"))
            {
                Debug.Log("Show Leader Board");
                Social.ShowLeaderboardUI();
                Social.ShowAchievementsUI();
            }

            if (colliderName.Contains("archivement"))
            {

                Social.ShowAchievementsUI();
            }
        }


    }
    
}
