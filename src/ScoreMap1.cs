using UnityEngine;

/// <summary>
/// Shows map 1's saved total. The key "total1" is shared with rank1.
/// </summary>
public class ScoreMap1 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        // Shows 0 when the key was never saved.
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("total1", 0) + "";
    }
}
