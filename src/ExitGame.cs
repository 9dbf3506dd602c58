/*
 * Button that quits the application on click, its sound volume taken from MyDefine.volumn.
 */
using UnityEngine;

public class ExitGame : MonoBehaviour {
    // Use this for initialization
    void Start ()
    {
        gameObject.GetComponent<UIButtonSound> ().volume = MyDefine.volumn;
    }

    void OnClick ()
    {
        Application.Quit ();
    }
}
