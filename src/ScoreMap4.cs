/*
 * Shows the saved "scoreMapThree" integer in this label, 0 if never saved.
 */
using UnityEngine;

public class ScoreMap4 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("scoreMapThree", 0) + "";
    }
}
