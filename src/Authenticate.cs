/*
 * Signs the local social user in at start unless already signed in.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class Authenticate : MonoBehaviour 
{
    void Start ()
    {
        if(!Social.localUser.authenticated)
        {
            // Sign-in outcome is ignored.
            Social.localUser.Authenticate((bool success) => {
            });
        }
	}
	
}
