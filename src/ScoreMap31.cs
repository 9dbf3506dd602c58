using UnityEngine;

/// <summary>
/// Shows the saved total under "total31". The key is shared with rank31.
/// </summary>
public class ScoreMap31 : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        // Shows 0 when the key was never saved.
        gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetInt ("total31", 0) + "";
    }
}
