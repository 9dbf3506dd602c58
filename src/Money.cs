using UnityEngine;

public class Money : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Shows the saved "money" value once, at start, with 0 if it was never saved.
		gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetInt("money", 0) + "";
	}
}
