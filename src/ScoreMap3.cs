using UnityEngine;

/// <summary>
/// Shows map 3's saved total. The key "total3" is shared with rank3.
/// </summary>
public class ScoreMap3 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        // Shows 0 when the key was never saved.
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("total3", 0) + "";
    }
}
