/*
 * Fills one result label, chosen by its GameObject name, from Level's counters: headshots count
 * 150, kills 100, seconds left 10 and lives left 5. For TotalScore, 2 headshots, 5 kills, 30 s and
 * 3 lives give 300+500+300+15=1115.
 */
using UnityEngine;
public class SetScores : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if(gameObject.name=="HeadScore")
		{
			GetComponent<UILabel>().text=Level.theLevel.headShootNum+" X 150";
		}
		else if(gameObject.name=="KillScore")
		{
			GetComponent<UILabel>().text=Level.theLevel.usalKillNum+" X 100";
		}
		else if(gameObject.name=="TimeScore")
		{
			GetComponent<UILabel>().text=Level.theLevel.secondsLeft+" X 10 ";
		}
		else if(gameObject.name=="TotalScore")
		{
			GetComponent<UILabel>().text=Level.theLevel.lifeLeft*5+Level.theLevel.secondsLeft*10+Level.theLevel.headShootNum*150+Level.theLevel.usalKillNum*100+"";
		}
		else if(gameObject.name=="LifeScore")
		{
			GetComponent<UILabel>().text=Level.theLevel.lifeLeft+" X 5 ";
		}
		
	}
}
