/*
 * Leaderboard button for the "total3" score: a click while signed out starts sign-in and shows
 * progress in authenticateLabel, and a click while signed in submits the saved score and opens the
 * board.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class rank3 : MonoBehaviour {
    public UILabel authenticateLabel;
    // Use this for initialization
    void Start () {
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
                    // A failed sign-in clears the label, and the next click tries sign-in again.
                    authenticateLabel.text = "";
                }
            });
        } else {
            Social.ReportScore(PlayerPrefs.GetInt ("total3", 0), "YOUR_LEADERBOARD_MAP_3_ID", (bool success) => {});
            PlayGamesPlatform.Instance.ShowLeaderboardUI ("YOUR_LEADERBOARD_MAP_3_ID");
        }
    }
}
