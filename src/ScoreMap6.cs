/*
 * Shows the saved "scoreMapSix" integer in this label, 0 if never saved.
 */
using UnityEngine;

public class ScoreMap6 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("scoreMapSix", 0) + "";
    }
}
