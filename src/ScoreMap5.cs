/*
 * Shows the saved "scoreMapFour" integer in this label, 0 if never saved.
 */
using UnityEngine;

public class ScoreMap5 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("scoreMapFour", 0) + "";
    }
}
