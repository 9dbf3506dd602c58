using UnityEngine;

/// <summary>
/// The enemy's damage receiver. A bullet sends ApplyDamage; the enemy script on the same object gets
/// "Hit" with the damage, and "Die" with the killing damage once its hit points run out. A damage
/// over 1000 is a head shot, which Die tells apart.
/// </summary>
public class EnemyDamageReceiver : MonoBehaviour
{
	public int hitPoints = 100;
	
	private bool isDead;
	
	public void ApplyDamage(int damage)
	{
		// Damage after the death is ignored, so Die is sent only once.
		if(isDead)
		{
			return;
		}
		hitPoints -= damage;
		SendMessage("Hit", (float)damage);
		if(hitPoints <= 0)
		{
			isDead = true;
			SendMessage("Die", damage);
		}
	}
}
