/*
 * Shows the saved "scoreMapSixOne" integer in this label, 0 if never saved.
 */
using UnityEngine;

public class ScoreMap61 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("scoreMapSixOne", 0) + "";
    }
}
