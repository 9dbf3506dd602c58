using UnityEngine;

public class WallHole : MonoBehaviour {
	private float time;
	// Update is called once per frame
	void Update () {
		// Destroys the object about 4 seconds after it appears; the outer check stops the timer
		// once it is reached.
		if(time < 4f){
			time += Time.deltaTime;
			if(time >= 4f){
				Destroy(this.gameObject);
			}
		}
	}
}
