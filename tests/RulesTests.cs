/*
 * Checks the game rules that lie below the menus: enemy stats for each wave, level clocks, saved
 * scores and unlocks, the in-level shop, look sensitivity, death animations and the choice of the
 * game's own ads. Most tests start a level with Play(map, level), send messages such as
 * ApplyDamage, SetEnemy or LevelUp directly to components, and then read the PlayerPrefs keys or
 * component fields that change. Some tests build bare objects with Scenes.Obj, so that a rule can
 * be tested without a full scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the game rests on: scaling, clocks, saved progress, prices, mappings and choices.</summary>
public class RulesTests : GameTest
{
	static int HitPoints(MonoBehaviour enemy, int wave)
	{
		// SetEnemy takes the wave number and sets the stats, and EnemyDamageReceiver holds the hit
		// points that result.
		enemy.SendMessage("SetEnemy", wave);
		return enemy.GetComponent<EnemyDamageReceiver>().hitPoints;
	}

	static MonoBehaviour Bare(System.Type type)
	{
		// Builds an object with only the shoot and damage components that the enemy scripts use,
		// then adds the enemy type under test.
		return (MonoBehaviour)Scenes.Obj(type.Name, null, typeof(EnemyShoot), typeof(EnemyDamageReceiver)).AddComponent(type);
	}

	[Fact]
	public void EnemiesScaleByWaveBands()
	{
		MonoBehaviour enemy = Bare(typeof(Enemy)), map3 = Bare(typeof(EnemyMap3)), zombie = Bare(typeof(Zombie));
		// Each jump in hit points marks the edge of a wave band. For Enemy these edges fall
		// between waves 3 and 4, 6 and 7, 30 and 31, and 42 and 43. EnemyMap3 and Zombie have
		// different band edges.
		Assert.Equal(new[] { 61, 83, 84, 107, 130, 157, 170, 228 }, new[] { 3, 4, 6, 7, 30, 31, 42, 43 }.Select(w => HitPoints(enemy, w)));
		Assert.Equal(new[] { 83, 166, 224, 225 }, new[] { 4, 39, 40, 41 }.Select(w => HitPoints(map3, w)));
		Assert.Equal(new[] { 61, 85, 97, 142, 171 }, new[] { 3, 7, 8, 42, 43 }.Select(w => HitPoints(zombie, w)));
		Enemy e = (Enemy)enemy;
		e.SetEnemy(10);
		Assert.Equal(50, e.viewRange);
		Assert.Equal(45, e.viewAngle);
		Assert.Equal(2.05f, e.OneShootTime, 3);
		Assert.Equal(0.2f, e.GetComponent<EnemyShoot>().waitTime, 3);
		// At wave 120 the shot times reach their lower values, 0.5 and 0.1.
		e.SetEnemy(120);
		Assert.Equal(0.5f, e.OneShootTime);
		Assert.Equal(0.1f, e.GetComponent<EnemyShoot>().waitTime);
	}

	[Fact]
	public void ClockDependsOnMapAndLevel()
	{
		// Each row is map, level and expected seconds on the clock. For example, map 2 level 5
		// gives 95, and map 2 level 30 gives 65.
		foreach (int[] c in new[] { new[] { 1, 2, 150 }, new[] { 2, 5, 95 }, new[] { 31, 15, 95 }, new[] { 1, 25, 110 }, new[] { 2, 30, 65 } })
		{
			Play(c[0], c[1]);
			Assert.Equal(c[2] + "", Text("Time"));
		}
	}

	[Fact]
	public void SavedProgressOnlyRises()
	{
		PlayerPrefs.SetInt("blockIDMap1", 5);
		PlayerPrefs.SetInt("score2", 5000);
		PlayerPrefs.SetInt("total1", 5000);
		Play(1, 2);
		Engine.Frame();
		Enemy enemy = Object.FindObjectOfType<Enemy>();
		// This kill scores 100, which is below the best of 5000 already saved for level 2. The
		// best score and the map total stay the same, but the money still rises by 100.
		enemy.SendMessage("ApplyDamage", 500);
		Assert.Equal(5000, PlayerPrefs.GetInt("score2", 0));
		Assert.Equal(5000, PlayerPrefs.GetInt("total1", 0));
		Assert.Equal(100, PlayerPrefs.GetInt("money", 0));
		// Winning level 2 does not lower the saved level 5.
		enemy.SendMessage("LevelUp");
		Assert.Equal(5, PlayerPrefs.GetInt("blockIDMap1", 1));

		Play(1, 5);
		Engine.Frame();
		Object.FindObjectOfType<Enemy>().SendMessage("ApplyDamage", 500);
		Assert.Equal(100, PlayerPrefs.GetInt("score5", 0));
		// Here level 5's best score goes from 0 to 100, and the total rises by that same 100, to
		// 5100.
		Assert.Equal(5100, PlayerPrefs.GetInt("total1", 0));
		Object.FindObjectOfType<Enemy>().SendMessage("LevelUp");
		Assert.Equal(6, PlayerPrefs.GetInt("blockIDMap1", 1));

		PlayerPrefs.SetInt("blockIDMap1", 45);
		Play(1, 45);
		Engine.Frame();
		Object.FindObjectOfType<Enemy>().SendMessage("LevelUp");
		// Level 45 is the last level, so winning it leaves the saved progress at 45.
		Assert.Equal(45, PlayerPrefs.GetInt("blockIDMap1", 1));
		// Map 3's soldiers are EnemyMap3s, which the example's scene does not build: one starts on
		// a soldier of this game as map 3 level 45, and wins it.
		PlayerPrefs.SetInt("blockIDMap3", 45);
		MyDefine.mapID = 3;
		GameObject soldier = Object.FindObjectOfType<Enemy>().gameObject;
		Object.Destroy(soldier.GetComponent<Enemy>());
		soldier.AddComponent<EnemyMap3>().clothes = new Texture[] { new Texture2D(1, 1) };
		Engine.Frame();
		soldier.SendMessage("LevelUp");
		Assert.Equal(45, PlayerPrefs.GetInt("blockIDMap3", 1));

		Play(4, 1);
		Engine.Frame();
		Object.FindObjectOfType<Enemy>().SendMessage("ApplyDamage", 500);
		// Map 4 saves its score under the scoreMapThree key, the same key the menu's ScoreMap4
		// label reads.
		Assert.Equal(100, PlayerPrefs.GetInt("scoreMapThree", 0));
	}

	[Fact]
	public void ShopSellsClipsOnlyForOwnedGuns()
	{
		PlayerPrefs.SetInt("gunType", 1);
		Level level = Play(4, 1);
		level.ShowBuyPanel();
		Engine.Frame();
		Engine.Frame();
		PlayerPrefs.SetInt("money", 1000);
		// gunType 1 owns the first gun, and its clips cost 800 here: the money falls from 1000 to
		// 200, and the FAL has 23 clips.
		Engine.Click(GameObject.Find("BuyBullet2"));
		Assert.Equal(200, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(23, GameObject.Find("FAL").GetComponent<AmmoDisplayMy>().GetClips());
		// With 200 left, neither a second clip nor a life can be bought, so the money and
		// addLifeNum stay unchanged.
		Engine.Click(GameObject.Find("BuyBullet2"));
		Engine.Click(GameObject.Find("BuyLife"));
		Assert.Equal(200, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(0, level.addLifeNum);

		level.lifeLeft = 0;
		// Opening the buy panel again still leaves only one BuyPanel instance.
		level.ShowBuyPanel();
		Engine.Frame();
		Assert.Equal(1, Count("BuyPanel(Clone)"));
	}

	[Fact]
	public void LookSensitivityFollowsTheSavedSlider()
	{
		foreach (float[] c in new[] { new[] { 0f, 2f }, new[] { 0.505f, 4f } })
		{
			PlayerPrefs.SetFloat("RValue", c[0]);
			Play(1, 2);
			RightControl right = Scenes.Obj("RightStick", null, typeof(RightControl)).GetComponent<RightControl>();
			right.horizontal = new InputItem();
			right.vetical = new InputItem();
			right.fireButton = Scenes.Obj("Fire").transform;
			Engine.Frame();
			// A touch begins on one frame and moves on the next. The right stick turns the
			// 100-pixel drag into an axis value of 2 when the saved slider is 0, and 4 when it is
			// 0.505.
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(600, 300) } };
			Engine.Frame();
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(700, 300), deltaPosition = new Vector2(100, 0) } };
			Engine.Frame();
			Assert.Equal(c[1], right.horizontal.axis, 3);
		}
	}

	[Fact]
	public void DyingEnemyFallsAwayFromTheShot()
	{
		Level level = Play(1, 1);
		Vector3 target = level.player.transform.Find("theTarget").position;
		string[] falls = { "forward", "right", "back", "left" };
		float[] yaw = { 0, 270, 180, 90 };
		for (int i = 0; i < 4; i++)
		{
			// Each enemy is placed 10 units past the target and turned by the given yaw. Two hits
			// of 30 kill it, and the fall animation it plays depends on the angle between its
			// facing and the shot.
			GameObject e = (GameObject)Object.Instantiate(level.theEnemy[0], target + new Vector3(0, -1, 10), Quaternion.Euler(0, yaw[i], 0));
			Engine.Frame();
			e.SendMessage("ApplyDamage", 30);
			e.SendMessage("ApplyDamage", 30);
			Assert.True(e.GetComponent<Animator>().GetBool(falls[i]), falls[i]);
		}
		GameObject awp = (GameObject)Object.Instantiate(level.theEnemy[0], target + new Vector3(0, -1, 10), Quaternion.Euler(0, 180, 0));
		Engine.Frame();
		// A single hit of 100 sets isAWP in place of a direction fall.
		awp.SendMessage("ApplyDamage", 100);
		Assert.True(awp.GetComponent<Animator>().GetBool("isAWP"));
		Assert.False(awp.GetComponent<Animator>().GetBool("back"));
	}

	[Fact]
	public void OwnAdsChooseByRollAndWhatWasShown()
	{
		Engine.LoadScene("Welcome");
		MyAds my = MyAds.instance;
		// ShouldShowAD returns true on the default roll. A roll of 0 stops it, and so does a roll
		// of 1 once both ads have been shown.
		Assert.True(my.ShouldShowAD());
		my.ShowADValue = 0;
		Assert.False(my.ShouldShowAD());
		my.ShowADValue = 1;
		my.hasShowAD1 = my.hasShowAD2 = true;
		Assert.False(my.ShouldShowAD());

		string video = Path.Combine(Application.persistentDataPath, "v.mp4");
		File.WriteAllText(video, "v");
		my.VideoAD1URL = "file://" + video;
		// The first video points to a real local file and the second to a missing one. One frame
		// gives both requests time to finish.
		my.VideoAD2URL = "file:///missing.mp4";
		my.RequestVideoAD1();
		my.RequestVideoAD2();
		Engine.Frame();
		my.ShowVideoAD1Value = 1;
		my.hasShowVideoAD1 = true;
		my.ShowVideoAD();
		Assert.True(my.VideoADUI.activeSelf && my.VideoAD1Player.gameObject.activeSelf);
		my.HideVideoAD();
		my.ShowVideoAD1Value = 0;
		my.hasShowVideoAD2 = true;
		// Even with a roll of 0 and the second video marked as shown, the first video's player is
		// the one that shows.
		my.ShowVideoAD();
		Assert.True(my.VideoADUI.activeSelf && my.VideoAD1Player.gameObject.activeSelf);
	}
}
