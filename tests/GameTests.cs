/*
 * Plays game scenes from loading through waves, winning and pausing, and drives the touch controls
 * and scope. Tests pick a map and level with Play or with MyDefine plus Engine.LoadScene, move
 * time with Engine.Run, and tap with Engine.Click. They then check labels, enemy counts,
 * PlayerPrefs and the static MyDefine flags. KillAll, the Touch builders and Touches let a test
 * send the same damage to every enemy or feed one frame of fingers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A game scene from start to win, pausing and the controls.</summary>
public class GameTests : GameTest
{
	/// <summary>
	/// Sends the same damage to every damage receiver. This covers enemies and zombies alike, since
	/// the stage test counts both among receivers.
	/// </summary>
	static void KillAll(int damage)
	{
		foreach (EnemyDamageReceiver enemy in Object.FindObjectsOfType<EnemyDamageReceiver>())
		{
			enemy.SendMessage("ApplyDamage", damage);
		}
	}

	[Fact]
	public void LevelStartsByMapAndLevel()
	{
		Home();
		// The tagged music object is kept across loads, yet the game scene still removes it.
		GameObject music = Scenes.Obj("Music", null, typeof(AudioSource));
		music.tag = "Music";
		Object.DontDestroyOnLoad(music);
		MyDefine.mapID = 2;
		MyDefine.nowLevel = 1;
		Engine.LoadScene("CS");
		Engine.Frame();
		Level level = Level.theLevel;
		Assert.True(music == null);
		Assert.Contains(level.player.transform.position, level.bornPositions.Select(t => t.position));
		Assert.False(Ads.instance.isBannerShowing);
		// Map 2 level 1 starts with 115 seconds, the L prefix and a single enemy. Map 4 uses the W
		// prefix, has no clock, and offers the stored-life button.
		Assert.Equal("115", Text("Time"));
		Assert.Equal("L1", Text("LevelID"));
		Assert.Equal(1, Enemy.enemyNumNow);
		Assert.False(level.isEnemyAllAppear);

		Play(4, 1);
		Assert.Equal("W1", Text("LevelID"));
		Assert.Equal(4, Enemy.enemyNumNow);
		Assert.False(Find<UILabel>("Time").enabled);
		Assert.True(Find<BoxCollider>("ButtonAddLife").enabled);
		Assert.True(Text("AddNum") == "" && Find<UILabel>("AddNum").enabled);
	}

	/// <summary>
	/// Plays a level, shooting every enemy each second until all have appeared; gives the kills.
	/// The shots fall half a second off the stages' whole-second times, so every enemy shot has
	/// started.
	/// </summary>
	static int KillsUntilAllHaveAppeared(int map, int level)
	{
		Level played = Play(map, level);
		Engine.Run(0.5f);
		// The 60-pass cap ends the loop even if the last stage never comes. The final KillAll
		// catches the enemies of that last stage.
		for (int second = 0; second < 60 && !played.isEnemyAllAppear; second++)
		{
			KillAll(500);
			Engine.Run(1f);
		}
		KillAll(500);
		return played.usalKillNum;
	}

	[Fact]
	public void EnemiesComeInStagesUntilAllHaveAppeared()
	{
		Level level = Play(1, 3);
		Assert.Equal(2, Enemy.enemyNumNow);
		// Stages fall on whole seconds. At 8 s, level 3 adds two enemies and one zombie. At 18 s
		// it adds two more, for 6 enemies and 1 zombie, seven receivers in all.
		Engine.Run(7.9f);
		Assert.Equal(2, Enemy.enemyNumNow);
		Engine.Run(0.2f);
		Assert.Equal(4, Enemy.enemyNumNow);
		Assert.Equal(1, Zombie.enemyNumNow);
		Assert.False(level.isEnemyAllAppear);
		Engine.Run(10f);
		Assert.Equal(6, Enemy.enemyNumNow);
		Assert.True(level.isEnemyAllAppear);
		Assert.Equal(7, Object.FindObjectsOfType<EnemyDamageReceiver>().Length);

		// Levels 35 and 45 field 16 and 20 enemies over all their stages.
		Assert.Equal(16, KillsUntilAllHaveAppeared(1, 35));
		Assert.Equal(20, KillsUntilAllHaveAppeared(1, 45));
	}

	[Fact]
	public void ClearedWaveOpensTheShopThenTheNextWave()
	{
		PlayerPrefs.SetInt("gunType", 0);
		Level level = Play(4, 1);
		Engine.Frame();
		KillAll(500);
		// The shop opens 2 s after the wave is cleared, and MyDefine.isBuying marks it as open.
		Engine.Run(1.9f);
		Assert.Null(GameObject.Find("BuyPanel(Clone)"));
		Engine.Run(0.2f);
		Assert.NotNull(GameObject.Find("BuyPanel(Clone)"));
		Assert.True(MyDefine.isBuying);

		PlayerPrefs.SetInt("money", 2700);
		Engine.Click(GameObject.Find("BuyLife"));
		Assert.Equal(1, level.addLifeNum);
		Assert.Equal("1", GameObject.Find("BuyLifeRow").transform.Find("remainNUM").GetComponent<UILabel>().text);
		Engine.Click(GameObject.Find("BuyBullet1"));
		Engine.Click(GameObject.Find("BuyBullet1"));
		// One life and two bullet packs cost 2500 of the 2700 in total. The gun then holds 23
		// clips, and the row labels show the new counts.
		Assert.Equal(200, PlayerPrefs.GetInt("money", 0));
		Assert.Equal("200", Text("money"));
		Assert.Equal(23, GameObject.Find("M1911").GetComponent<AmmoDisplayMy>().GetClips());
		Assert.Equal("23", GameObject.Find("BuyBullet1Row").transform.Find("remainNUM").GetComponent<UILabel>().text);
		// The second bullet button is both disabled and drawn black.
		Assert.False(Find<BoxCollider>("BuyBullet2").enabled);
		Assert.Equal(Color.black, GameObject.Find("BuyBullet2").transform.Find("Background").GetComponent<UISprite>().color);

		// The tap comes just before the frame in which the shop's own 0.5 s timer runs out.
		Engine.Run(0.4f);
		Engine.Click(GameObject.Find("BuyOK"));
		// BuyOK starts wave 2 at once. The shop's own timer must not start another wave a second
		// later, so W2 and its 6 enemies plus 1 zombie stay.
		Assert.Equal("W2", Text("LevelID"));
		Assert.False(MyDefine.isBuying);
		Engine.Run(1f);
		Assert.Null(GameObject.Find("BuyPanel(Clone)"));
		Assert.Equal("W2", Text("LevelID"));
		Assert.Equal(6, Enemy.enemyNumNow);
		Assert.Equal(1, Zombie.enemyNumNow);
	}

	[Fact]
	public void WinningUnlocksSavesAndShowsTheScores()
	{
		Level level = Play(1, 1);
		Engine.Run(19f);
		// Level 1 has all six enemies out by 19 s. One hundred damage kills each for 100 points.
		KillAll(100);
		Assert.Equal("600", Text("Score"));
		Engine.Run(2.1f);
		// The level is won 2 s after the kills, and the next block of map 1 is unlocked. The win
		// panel follows half a second later.
		Assert.True(level.isLevelUp);
		Assert.Equal(2, PlayerPrefs.GetInt("blockIDMap1", 1));
		Assert.Null(GameObject.Find("WinPanel(Clone)"));
		Engine.Run(0.5f);
		Assert.NotNull(GameObject.Find("WinPanel(Clone)"));
		// The total is a fixed 500, plus ten per second left, plus the 600 kill score. It is also
		// saved as both score1 and total1.
		int total = 100 * 5 + level.secondsLeft * 10 + 600;
		Assert.Equal(total + "", Text("TotalScore"));
		Assert.Equal(level.secondsLeft + " X 10 ", Text("TimeScore"));
		Assert.Equal("6 X 100", Text("KillScore"));
		Assert.Equal(total, PlayerPrefs.GetInt("score1", 0));
		Assert.Equal(total, PlayerPrefs.GetInt("total1", 0));
		level.player.GetComponent<PlayerHealth>().ApplyDamage(50);
		// After a win, damage no longer lowers life.
		Assert.Equal(100, level.lifeLeft);
		Engine.Run(10f);
		Assert.Equal("0", Text("Time"));
		// The clock runs down into the score label at ten points a second, over secondsLeft + 1
		// seconds.
		Assert.Equal(600 + (level.secondsLeft + 1) * 10 + "", Text("Score"));

		Engine.Click(GameObject.Find("Replay"));
		Engine.Run(0.1f);
		Assert.Equal("L1", Text("LevelID"));
		Assert.Null(GameObject.Find("WinPanel(Clone)"));
		// Forcing isLevelUp on the replayed level lets its win panel offer NextLevel, which then
		// moves nowLevel to 2.
		Level.theLevel.isLevelUp = true;
		Engine.Run(0.6f);
		Engine.Click(GameObject.Find("NextLevel"));
		Engine.Run(0.1f);
		Assert.Equal("L2", Text("LevelID"));
		Assert.Equal(2, MyDefine.nowLevel);
	}

	[Fact]
	public void PauseFreezesTheGameUntilCancelled()
	{
		Play(1, 1);
		GameObject stop = GameObject.Find("BStop");
		Engine.Click(stop);
		Assert.True(MyDefine.isStoped);
		// Pausing sets the flag at once, but the panel appears only between 0.1 and 0.3 s. It sets
		// timeScale to 0.
		Engine.Run(0.1f);
		Assert.Equal(0, Count("StopPanel(Clone)"));
		Engine.Run(0.2f);
		Assert.Equal(1, Count("StopPanel(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		float frozen = Time.time;
		// A second tap while paused neither adds a panel nor restarts time.
		Engine.Click(stop);
		Engine.Run(1f);
		Assert.Equal(frozen, Time.time);
		Assert.Equal(1, Count("StopPanel(Clone)"));
		Engine.Click(GameObject.Find("BCancel"));
		Engine.Frame();
		Assert.Equal(0, Count("StopPanel(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(MyDefine.isStoped);

		// Escape opens the pause panel just as the button does.
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Run(0.3f);
		Assert.Equal(1, Count("StopPanel(Clone)"));
		// A pause button that updates after the panel (here, one made later) sees the same Back press.
		Object.Instantiate(stop);
		Input.keysDown.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal(0, Count("StopPanel(Clone)"));
		Assert.False(MyDefine.isStoped);

		// While the shop is open, the pause button is ignored.
		MyDefine.isBuying = true;
		Engine.Click(stop);
		Assert.False(MyDefine.isStoped);
	}

	static Touch Touch(TouchPhase phase, float x, float y, float dx = 0, float dy = 0)
	{
		// Every touch gets fingerId 1, so two touches in one frame share that id.
		return new Touch { fingerId = 1, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };
	}

	/// <summary>
	/// Replaces the current touches and runs exactly one frame with them.
	/// </summary>
	static void Touches(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Frame();
	}

	[Fact]
	public void ControlsTurnTouchesIntoAxesAndAim()
	{
		PlayerPrefs.SetFloat("RValue", 1f);
		Level level = Play(1, 1);
		GameObject guide = Scenes.Obj("Guide", null, typeof(Guide));
		guide.tag = "Guide";
		Scenes.Obj("LabelRight", guide.transform);

		Scenes.Obj("LeftControl", null, typeof(UISprite));
		LeftControl left = Scenes.Obj("LeftStick", null, typeof(LeftControl)).GetComponent<LeftControl>();
		left.horizontal = new InputItem();
		left.vetical = new InputItem();
		RightControl right = Scenes.Obj("RightStick", null, typeof(RightControl)).GetComponent<RightControl>();
		right.horizontal = new InputItem();
		right.vetical = new InputItem();
		right.fireButton = Scenes.Obj("Fire").transform;
		right.fireButton.localPosition = new Vector3(300, -150, 0);
		Engine.Frame();
		Assert.Equal(0, MyDefine.mapID);

		Touches(Touch(TouchPhase.Began, 100, 5), Touch(TouchPhase.Began, 700, 90));
		Touches(Touch(TouchPhase.Moved, 140, 10, 40, 5), Touch(TouchPhase.Moved, 710, 90, 10, 0));
		// Touches starting at these points move neither stick.
		Assert.Equal(0f, left.horizontal.axis);
		Assert.Equal(0f, right.horizontal.axis);
		Touches(Touch(TouchPhase.Ended, 140, 200));
		Assert.False(Find<UISprite>("LeftControl").enabled);

		Touches(Touch(TouchPhase.Began, 600, 300));
		Touches(Touch(TouchPhase.Moved, 650, 320, 50, 20));
		// A 50 by 20 pixel drag on the right half gives 4 across and 0.6 up.
		Assert.Equal(4f, right.horizontal.axis, 3);
		Assert.Equal(0.6f, right.vetical.axis, 3);
		Touches(Touch(TouchPhase.Moved, 660, 320, 10, 0));
		Assert.NotNull(guide.transform.Find("LabelRight"));
		Touches(Touch(TouchPhase.Moved, 670, 320, 10, 0));
		// The second 10 px drag counts as the right half of the guide being done, so its label
		// goes.
		Assert.Null(guide.transform.Find("LabelRight"));
		Touches(Touch(TouchPhase.Ended, 660, 320));
		// Ending or cancelling the touch resets the axis to 0.
		Assert.Equal(0f, right.horizontal.axis);
		Touches(Touch(TouchPhase.Began, 600, 300));
		Touches(Touch(TouchPhase.Moved, 650, 320, 50, 20));
		Touches(Touch(TouchPhase.Canceled, 650, 320));
		Assert.Equal(0f, right.horizontal.axis);

		GameObject aim = Scenes.Obj("Aim", null, typeof(BoxCollider));
		aim.SetActive(false);
		Scenes.Obj("Background", aim.transform, typeof(UISprite));
		MyAim myAim = aim.AddComponent<MyAim>();
		myAim.NearToFar = Scenes.Obj("NearToFar", null, typeof(UISlider)).GetComponent<UISlider>();
		myAim.nearSprite = Find<UISprite>("ClockBackground");
		myAim.buttonsDisabledWhenAiming = new[] { GameObject.Find("BStop") };
		myAim.rightControl = right;
		myAim.theMainCamera = Find<Camera>("Main Camera");
		myAim.wapGun = Scenes.Obj("AwpGun", null, typeof(SkinnedMeshRenderer));
		myAim.wapHand = Scenes.Obj("AwpHand", null, typeof(SkinnedMeshRenderer));
		aim.SetActive(true);
		Engine.Frame();
		myAim.SetGun("Deagle");
		Engine.Click(aim);
		Assert.False(right.isAiming);
		myAim.SetGun("AWP");
		Engine.Click(aim);
		Assert.True(right.isAiming);
		Assert.Null(GameObject.Find("BStop"));
		// Only the AWP can aim. Aiming hides the pause button and narrows the view to 40. The zoom
		// slider at 0.65 narrows it to 30 and stores that value in PlayerWeapons.
		Assert.Equal(40f, myAim.theMainCamera.fieldOfView);
		myAim.OnSliderChange(0.65f);
		Assert.Equal(30f, myAim.theMainCamera.fieldOfView);
		Assert.Equal(30f, PlayerWeapons.fieldOfView);
		Touches(Touch(TouchPhase.Began, 750, 300));
		Touches(Touch(TouchPhase.Moved, 760, 300, 10, 0));
		Assert.Equal(0f, right.horizontal.axis);
		Touches(Touch(TouchPhase.Began, 600, 300));
		Touches(Touch(TouchPhase.Moved, 610, 300, 10, 0));
		// While aiming, a 10 px drag turns by 0.8 × 0.26. After aiming ends, the same drag turns
		// by 0.8, so the scope scales turning by 0.26.
		Assert.Equal(0.8f * 0.26f, right.horizontal.axis, 3);
		Engine.Click(aim);
		Assert.Equal(60f, myAim.theMainCamera.fieldOfView);
		Assert.NotNull(GameObject.Find("BStop"));
		Touches(Touch(TouchPhase.Moved, 620, 300, 10, 0));
		Assert.Equal(0.8f, right.horizontal.axis, 3);
	}
}
