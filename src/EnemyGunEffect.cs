/*
 * Flashes this object's mesh for 0.1 seconds each time OneShow is called; Start hides the mesh and
 * Update hides it again once the timer runs out.
 */
using UnityEngine;

public class EnemyGunEffect : MonoBehaviour {

    private float theTime;
    private bool isShow;

    
    private float oneShowTime = 0.1f;

    public void OneShow() {
        // A call during an active flash is ignored, so it does not restart the timer.
        if (isShow) {
            return;
        }
        isShow = true;

        gameObject.GetComponent<MeshRenderer>().enabled = true;
    }

	// Use this for initialization
	void Start () {
        gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (isShow)
        {
            theTime += Time.deltaTime;
            if (theTime > oneShowTime)
            {
                isShow = false;
                theTime = 0;
                gameObject.GetComponent<MeshRenderer>().enabled = false;
            }
        }
	}
}
