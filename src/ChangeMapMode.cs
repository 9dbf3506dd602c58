/*
 * Swaps which of the two map-mode objects is active and clicks the first map button of the newly
 * shown mode, BMap4 for the second mode and BMap1 for the first.
 */
using UnityEngine;

public class ChangeMapMode : MonoBehaviour {
    public GameObject[] mapMode;
	// Use this for initialization
	void Start () {
	
	}

    void OnClick()
    {
        if (mapMode[0].gameObject.activeSelf)
        {
            mapMode[0].gameObject.SetActive(false);
            mapMode[1].gameObject.SetActive(true);
            GameObject.Find("BMap4").GetComponent<MapPanelButtons>().Click();
        }
        else
        {
            mapMode[0].gameObject.SetActive(true);
            mapMode[1].gameObject.SetActive(false);
            GameObject.Find("BMap1").GetComponent<MapPanelButtons>().Click();
        }

    }
	
}
