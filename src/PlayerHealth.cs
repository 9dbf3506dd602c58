using UnityEngine;

/// <summary>
/// The player's health, on the Player-tagged object. Damage moves the HUD life bar; at 0 the level
/// is lost once. After the level is won (GameOver broadcast) damage is ignored.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
	private int health = 100;
	
	private bool isOver;
	
	public void ApplyDamage(int damage)
	{
		if(isOver)
		{
			return;
		}
		health -= damage;
		Level.theLevel.SetLifeBar(health);
		if(health <= 0)
		{
			isOver = true;
			Level.theLevel.GameOver();
		}
	}
	
	/// <summary>
	/// Keeps health in step with Level.SetLife, e.g. when a stored life is used.
	/// </summary>
	void SetHealth(int theHealth)
	{
		health = theHealth;
	}
	
	void GameOver()
	{
		isOver = true;
	}
}
