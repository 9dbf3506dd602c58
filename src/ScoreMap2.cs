using UnityEngine;

/// <summary>
/// Shows map 2's saved total. The key "total2" is shared with rank2.
/// </summary>
public class ScoreMap2 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        // Shows 0 when the key was never saved.
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("total2", 0) + "";
    }
}
