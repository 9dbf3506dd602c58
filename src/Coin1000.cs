/*
 * Animates a coin label that rises after theStart is called, then refreshes the displayed money
 * total.
 */
using UnityEngine;

public class Coin1000 : MonoBehaviour {
    UILabel coinNum;
    Transform mTransform;
    bool thestart;
	// Use this for initialization
	void Start () {
        coinNum = GameObject.Find("LabelCoin").GetComponent<UILabel>();
        mTransform = gameObject.transform;
	}
	
	// Update is called once per frame
	void Update () {
	    
        if (thestart)
        {
            // The label moves up at 130 units per second, so from the reset height of -255 it
            // covers 455 units in about 3.5 seconds to reach 200.
            if (mTransform.localPosition.y < 200)
            {
                mTransform.localPosition = new Vector3(320, mTransform.localPosition.y + 130 * Time.deltaTime, 0);
            }
            else
            {
                gameObject.GetComponent<UILabel>().enabled = false;
                // The label is hidden and returned to its start so that the next theStart replays
                // the rise.
                mTransform.localPosition = new Vector3(320, -255, 0);
                coinNum.GetComponent<UILabel>().text = "" + PlayerPrefs.GetInt("money",0);
                thestart = false;
            }
        }
	}

    public void theStart() {
        gameObject.GetComponent<UILabel>().enabled = true;
        thestart = true;
    }
}
