/*
 * Plays whole game scenes to check combat: enemy shots and zombie bites against the player's bar,
 * enemy damage with its life bar and score, and the two ways a level is lost. Each test starts a
 * level with Play, moves time with Engine.Run or Engine.Frame, sends messages to components and
 * then reads labels, PlayerPrefs and Level fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Enemies, shots, bites, kills, losing and lives.</summary>
public class FightTests : GameTest
{
	/// <summary>
	/// Looked up afresh on every call, so it sees only what the scene holds at that moment. Tests
	/// index into the result, so enemies must already have spawned.
	/// </summary>
	static Enemy[] Enemies()
	{
		return Object.FindObjectsOfType<Enemy>();
	}

	/// <summary>
	/// Reaches the player's health through the object tagged Player.
	/// </summary>
	static PlayerHealth Player()
	{
		return GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
	}

	[Fact]
	public void EnemyShotsAndZombieBitesHurtThePlayer()
	{
		Level level = Play(1, 1);
		Engine.Frame();
		Enemy enemy = Enemies()[0];
		Vector3 born = enemy.transform.position;
		// Half a second is enough for the first enemy to leave its spawn point.
		Engine.Run(0.5f);
		Assert.NotEqual(born, enemy.transform.position);

		// By 11 s the enemy hunts the player and turns towards it at 90 degrees a second.
		Engine.Run(11f);
		Vector3 player = Player().transform.position;
		enemy.transform.position = player + new Vector3(0, 0, 5);
		enemy.transform.eulerAngles = new Vector3(0, 90, 0);
		enemy.GetComponent<UnityEngine.AI.NavMeshAgent>().Stop();
		enemy.GetComponent<EnemyShoot>().SetHitPercentage(100);
		Engine.Frame();
		// One frame turned it 1.5 degrees past 90. At 90 degrees a second, that is a frame of 1/60
		// s.
		Assert.Equal(new Vector3(0, 91.5f, 0), enemy.transform.eulerAngles);
		enemy.transform.eulerAngles = new Vector3(0, 180, 0);
		enemy.SendMessage("ShootFalse");
		// With shooting off for a whole second, the bar stays full.
		Engine.Run(1f);
		Assert.Equal(1f, level.theSlider.sliderValue);
		enemy.SendMessage("ShootTrue");
		// Turning shooting on does no harm at once. The hit lands during the next second.
		Assert.Equal(1f, level.theSlider.sliderValue);
		Engine.Run(1f);
		// At 100 percent accuracy one hit takes 10 of the 100 life, so the bar reads 0.9.
		Assert.Equal(0.9f, level.theSlider.sliderValue, 3);
		Assert.Equal(90, level.lifeLeft);

		GameObject zombie = (GameObject)Object.Instantiate(level.zombieEnemy[0], player, Quaternion.identity);
		Engine.Frame();
		zombie.transform.position = player + new Vector3(0, 0, 1);
		// One unit away, the bite takes 3 life (90 to 87). Ten units away, the same message does
		// nothing.
		zombie.SendMessage("ShootTrue");
		Assert.Equal(87, level.lifeLeft);
		zombie.transform.position = player + new Vector3(0, 0, 10);
		zombie.SendMessage("ShootTrue");
		Assert.Equal(87, level.lifeLeft);
	}

	[Fact]
	public void HitsShowTheLifeBarAndKillsScore()
	{
		Level level = Play(1, 1);
		Engine.Frame();
		Enemy[] enemies = Enemies();
		enemies[0].SendMessage("ApplyDamage", 30);
		Assert.True(level.enemyLifeBar.transform.Find("Foreground").GetComponent<UISprite>().enabled);
		Assert.Equal(1f, level.enemyLifeBar.sliderValue);
		Engine.Run(0.2f);
		// The enemy has 101 life, so 30 damage leaves 71/101. The bar reaches that value only
		// after a frame, then hides within 0.7 s.
		Assert.Equal(71f / 101, level.enemyLifeBar.sliderValue, 3);
		Engine.Run(0.5f);
		Assert.False(level.enemyLifeBar.transform.Find("Foreground").GetComponent<UISprite>().enabled);
		Assert.Equal("", Text("Score"));

		enemies[0].SendMessage("ApplyDamage", 40);
		enemies[0].SendMessage("ApplyDamage", 40);
		Assert.Equal("100", Text("Score"));
		Assert.Equal(100, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(100, PlayerPrefs.GetInt("score1", 0));
		Assert.Equal(1, level.usalKillNum);
		Assert.Equal(1, Count("l1"));

		// Two hits of 40 on top of the earlier 30 pass 101 and kill for 100 points. A 1500 hit
		// counts as a head shot and adds 150, bringing the score to 250.
		enemies[1].SendMessage("ApplyDamage", 1500);
		Assert.Equal("250", Text("Score"));
		Assert.Equal(250, PlayerPrefs.GetInt("total1", 0));
		Assert.Equal(1, level.headShootNum);
		Assert.True(level.headShootSprite.GetComponent<UISprite>().enabled);
		Assert.Equal(1, Count("l3"));
	}

	[Fact]
	public void DeathShowsOneFailPanel()
	{
		Play(1, 1);
		// Three hits of 60 pass the 100 life. The game stops at once, and the fail panel waits one
		// second.
		Player().ApplyDamage(60);
		Player().ApplyDamage(60);
		Player().ApplyDamage(60);
		Assert.True(MyDefine.isStoped);
		Assert.Equal(0, Count("FailPanel(Clone)"));
		Engine.Run(1f);
		Assert.Equal(1, Count("FailPanel(Clone)"));
		Assert.Equal("Game Over", Text("Title"));
	}

	[Fact]
	public void TimeUpShowsOneTimeUpPanel()
	{
		Level level = Play(1, 12);
		// Level 12 is timed, so the Time Up panel comes between 119 and 121 s.
		Engine.Run(119f, 0.25f);
		Assert.Equal(0, Count("FailPanel(Clone)"));
		Engine.Run(2f, 0.25f);
		Assert.Equal(1, Count("FailPanel(Clone)"));
		Assert.Equal("Time Up", Text("Title"));
		Assert.True(MyDefine.isStoped);
		Assert.True(level.lifeLeft <= 0);
	}

	[Fact]
	public void StoredLifeHealsOnlyBelowFullHealth()
	{
		Level level = Play(4, 1);
		level.AddLifeNum(2);
		GameObject button = GameObject.Find("ButtonAddLife");
		// At full health the click changes nothing and the stored count stays 2.
		Engine.Click(button);
		Assert.Equal(2, level.addLifeNum);

		Player().ApplyDamage(30);
		Assert.Equal(0.7f, level.theSlider.sliderValue, 3);
		Engine.Click(button);
		Assert.Equal(1f, level.theSlider.sliderValue);
		Assert.Equal(1, level.addLifeNum);
		Assert.Equal("1", Text("AddNum"));
		// 90 after 10 damage shows that the heal restored the full 100.
		Player().ApplyDamage(10);
		Assert.Equal(90, level.lifeLeft);
	}
}
