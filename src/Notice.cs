using UnityEngine;

public class Notice : MonoBehaviour
{
	private bool isShow;
	private float t;
	private float showTime = 1;

	// Use this for initialization
	void Start()
	{
	
	}

	/// <summary>
	/// Calling Show again replaces the text and restarts the one-second timer.
	/// </summary>
	public void Show(string s)
	{
		gameObject.GetComponent<UILabel>().enabled = true;
		gameObject.GetComponent<UILabel>().text = s;
		isShow = true;
		t = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (isShow) {
			t += Time.deltaTime;
			// The label is hidden once more than one second has passed.
			if (t > showTime) {
				gameObject.GetComponent<UILabel>().enabled = false;
				isShow = false;
			}
		}
	}
}
