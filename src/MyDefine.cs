/*
 * Static state shared across scenes. isStoped and isBuying are checked by BStop, volumn sets
 * button and audio volume, and Init clears the pause and menu-moving flags.
 */
using UnityEngine;


public static class MyDefine
{
	public static int nowLevel=2;
	public static bool isStoped=false;
	
	
	public static int panelID;
	
	public static bool sceneMusicOn;
	
	public static float volumn=1.0f;
	
	public static bool menuPanelIsMoving;
	
	public static int mapID=2;
	
	public static bool isBack;
	
	public static bool isBackToWelcome;
	
	public static bool isBuying;
	
	public static void Init()
	{
		isStoped=false;
		menuPanelIsMoving=false;
	}
}
