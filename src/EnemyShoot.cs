using UnityEngine;

/// <summary>
/// The enemy's gun. The shoot animation sends Attack: a real shot hits the player waitTime seconds
/// later with a chance of hitPercentage in 100; a feint never hurts.
/// </summary>
public class EnemyShoot : MonoBehaviour
{
	public float waitTime = 0.5f;
	
	private int hitPercentage = 30;
	private int damage = 10;
	
	public void SetHitPercentage(int percentage)
	{
		hitPercentage = percentage;
	}
	
	public void SetDamage(int theDamage)
	{
		damage = theDamage;
	}
	
	void Attack(bool isRealShoot)
	{
		if(isRealShoot && Random.Range(0, 100) < hitPercentage)
		{
			Invoke("HitPlayer", waitTime);
		}
	}
	
	void HitPlayer()
	{
		GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().ApplyDamage(damage);
	}
}
