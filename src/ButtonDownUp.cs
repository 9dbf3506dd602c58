/*
 * Pages a map's block list forward or back on click, for maps below 4 and map 31, keeping the
 * current page in a static index shared by the BNext and BPrev buttons. Each click moves the index
 * within 0 to 2, re-enables the opposite button, hides and disables this one at the end of the
 * range, and asks the map's MapPanelButtons to show the new list.
 */
using UnityEngine;

public class ButtonDownUp : MonoBehaviour {
    int blockIDMap;
    /// <summary>
    /// Shared page index; each button's Start writes the same value, so both buttons agree on the
    /// page.
    /// </summary>
    public static int blocksListID;
    /// <summary>
    /// Only the object named BPrev pages backward.
    /// </summary>
    bool isUp = true;
	void Start () {
        gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
        if (gameObject.name == "BPrev")
        {
            isUp = false;
        }
        // The stored block id defaults to 1, and with 15 blocks per page, id 17 gives (17-1)/15 =
        // 1, the second page.
        blockIDMap = PlayerPrefs.GetInt("blockIDMap" + MyDefine.mapID,1);
        blocksListID = Mathf.FloorToInt((blockIDMap - 1) / 15);
	}

    void OnClick()
    {
        if (isUp)
        {
            if (MyDefine.mapID < 4 || MyDefine.mapID == 31)
            {
                if (blocksListID==2)
                {
                    return;
                }
                blocksListID++;
                GameObject.Find("BPrev").transform.Find("Background").GetComponent<UISprite>().enabled = true;
                GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = true;
                if (blocksListID ==2 )
                {
                    gameObject.transform.Find("Background").GetComponent<UISprite>().enabled = false;
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                GameObject.Find("BMap" + MyDefine.mapID).GetComponent<MapPanelButtons>().ShowNextBlockList();
            }
            else
            {
                
            }
        }
        else
        {
            if (MyDefine.mapID < 4 || MyDefine.mapID == 31)
            {
                if (blocksListID == 0)
                {
                    return;
                }
                blocksListID--;
                GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled = true;
                GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = true;

                if (blocksListID == 0)
                {
                    gameObject.transform.Find("Background").GetComponent<UISprite>().enabled = false;
                    gameObject.GetComponent<BoxCollider>().enabled = false;
                }
                GameObject.Find("BMap" + MyDefine.mapID).GetComponent<MapPanelButtons>().ShowLastBlockList();
            }
            else
            {
               
            }
        }
    }
}
