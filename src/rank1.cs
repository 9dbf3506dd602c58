/*
 * Leaderboard button for the "total1" score: a click while signed out starts sign-in and shows
 * progress in authenticateLabel, and a click while signed in submits the saved score and opens the
 * board.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class rank1 : MonoBehaviour {
    public UILabel authenticateLabel;
    // Use this for initialization
    void Start () {
        // Makes Play Games the Social platform that the Social calls below go through.
        PlayGamesPlatform.Activate ();
        gameObject.GetComponent<UIButtonSound> ().volume = MyDefine.volumn;
    }

    void OnClick ()
    {
        if (!Social.localUser.authenticated) {
            authenticateLabel.text = "Authenticating........";
            Social.localUser.Authenticate((bool success) => {
                if(success)
                {
                    authenticateLabel.text = "Authenticated";
                }
                else
                {
                    authenticateLabel.text = "";
                }
            });
        } else {
            // A missing key reports 0.
            Social.ReportScore(PlayerPrefs.GetInt ("total1", 0), "YOUR_LEADERBOARD_MAP_1_ID", (bool success) => {});
            PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_MAP_1_ID");
        }
    }
}
