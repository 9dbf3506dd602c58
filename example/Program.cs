/*
 * Drives one session from outside the game's scripts. It registers the code-built scenes and loads
 * "Welcome", then alternates Engine.Run and Engine.Frame with Engine.Click on objects looked up by
 * name. Say prints what each step left behind. Every GameObject.Find here sees only active objects
 * of the loaded scene and returns null otherwise, so each lookup has to come after the steps that
 * bring its scene or panel up.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for one short round: starts at the home scene, presses the game's own
/// buttons, shoots every enemy as a bullet would, and prints what a player would see.
/// </summary>
public static class Program
{
	public static int Main()
	{
		// Register binds "Welcome", "menu" and "CS" to the builders in Scenes, so it has to come
		// before the first LoadScene.
		Scenes.Register();
		Engine.LoadScene("Welcome");
		HomeUI home = UnityEngine.Object.FindObjectOfType<HomeUI>();
		Say("Loading screen shown: " + home.LoadingUI.activeSelf);
		Engine.Run(2.5f);
		Say("Loading screen shown: " + home.LoadingUI.activeSelf + ", ad units requested: " + (Ads.instance.AdmobOtherAD != null));

		home.OnClickHomePlayBtn();
		Engine.Frame();
		Engine.Run(0.5f);
		Say("Map panel open: " + (GameObject.Find("BMap1") != null));

		Engine.Click(GameObject.Find("BMap1"));
		Engine.Run(0.1f);
		// "1" is the first level button: Scenes.Menu names level buttons by number, and page 0
		// holds 1 to 15.
		Engine.Click(GameObject.Find("1"));
		Engine.Click(GameObject.Find("BPlay"));
		Say("Chosen: map " + MyDefine.mapID + ", level " + MyDefine.nowLevel + ", loading label shown: " + GameObject.Find("LabelLoading").GetComponent<UILabel>().enabled);
		Engine.Frame();

		PlayLevel();
		Engine.Click(GameObject.Find("NextLevel"));
		Engine.Frame();
		Engine.Frame();
		Say("Level label: " + GameObject.Find("LevelID").GetComponent<UILabel>().text + ", time: " + GameObject.Find("Time").GetComponent<UILabel>().text);
		Say("Saved: money " + PlayerPrefs.GetInt("money", 0) + ", best score of level 1 " + PlayerPrefs.GetInt("score1", 0)
			+ ", map 1 total " + PlayerPrefs.GetInt("total1", 0) + ", unlocked level " + PlayerPrefs.GetInt("blockIDMap1", 1));
		return 0;
	}

	static void PlayLevel()
	{
		Engine.Frame();
		Say("Level label: " + GameObject.Find("LevelID").GetComponent<UILabel>().text + ", time: " + GameObject.Find("Time").GetComponent<UILabel>().text);
		// Ends once a copy of the "WinPanel" template is active (Instantiate names copies with a
		// "(Clone)" suffix), or after 60 passes of one Run each.
		for (int second = 0; second < 60 && GameObject.Find("WinPanel(Clone)") == null; second++)
		{
			Engine.Run(1f);
			// Enemies that have come out (their Start has scaled them) and still stand.
			foreach (Enemy enemy in UnityEngine.Object.FindObjectsOfType<Enemy>().Where(e => e.fullLife > 0 && e.GetComponent<EnemyDamageReceiver>().hitPoints > 0))
			{
				// SendMessage calls ApplyDamage on every script of the enemy's object that has
				// one, converting 200 to that method's parameter type; when no script has it, an
				// error is logged.
				enemy.SendMessage("ApplyDamage", 200);
				Say("Enemy down at " + enemy.transform.position + ", score: " + GameObject.Find("Score").GetComponent<UILabel>().text);
			}
		}
		Say("Win panel shown: " + (GameObject.Find("WinPanel(Clone)") != null) + ", time: " + GameObject.Find("Time").GetComponent<UILabel>().text
			+ ", score: " + GameObject.Find("Score").GetComponent<UILabel>().text + ", total on panel: " + GameObject.Find("TotalScore").GetComponent<UILabel>().text);
	}

	static void Say(string line)
	{
		// Time.time is shown with one decimal, so 2.5 seconds prints as "2.5s".
		Console.WriteLine("[" + Application.loadedLevelName + " " + Time.time.ToString("F1") + "s] " + line);
	}
}
