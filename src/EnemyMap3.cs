/*
 * Drives one enemy soldier through a repeating timed cycle: run to a random hide point, pause, run
 * to a random shooting point, then turn toward the player and fire whenever the target is inside
 * its view cone with nothing blocking it. Update compares one running clock, theEnemyTime, against
 * phase deadlines that each phase sets for the next, and one-shot flags make each phase's setup
 * run once per cycle. Start must run first; it finds the player targets and tagged waypoints and
 * scales stats from the current level. When Die brings the shared static enemy count to zero, the
 * level is advanced or a buy panel is shown after a delay.
 */
using UnityEngine;
using UnityEngine.AI;

public class EnemyMap3 : MonoBehaviour
{
	//材质组
	public Texture[] clothes;

	//游戏备用参数
	public int mRotSpeed = 90;
	public float OneShootTime = 1f;
	//视野参数，单位度  
	public float viewAngle;
	//声音距离
	public float hearRange;
	//判断障碍的遮罩类型  
	public LayerMask blocksVision;
	/// <summary>
	/// Health that Update's death guard and the health bar read; Start sets it from fullLife and
	/// Hit lowers it.
	/// </summary>
	float life = 100;
	//满血量
	public int fullLife;
	bool shootOn;

	//玩家位置
	public Transform frontPoint;
	public Transform backPoint;
	public Transform rightPoint;
	public Transform leftPoint;
	public Transform centerPoint;

	//本类的transform  
	Transform mTransform;
	//玩家的transform 
	Transform thePlayerTransform;
	Transform theTarget1Transfrom;
	//血条的位置
	Transform theLifeBarPosTransform;
	//导航
	NavMeshAgent mAgent;
	//动画 
	Animator mAnimator;
	AnimatorStateInfo stateInfo;
	AnimatorStateInfo stateInforNext;
	//内部时间 
	public Transform theFirePositionTransform;
	/// <summary>
	/// Seconds since the last shot attempt; Update stops adding once it reaches OneShootTime.
	/// </summary>
	float theFireTime;
	/// <summary>
	/// Phase deadlines on the theEnemyTime clock: hiding lasts until findHideTime, the pause until
	/// waitTime, and the move to a shooting point until findShootPosTime.
	/// </summary>
	float findHideTime, waitTime;
	float findShootPosTime;
	float jumpTime, jumpTimeDelay;
	float shootTime, shootHalfTime;
	float temp;
	/// <summary>
	/// Running phase clock; arriving at a waypoint jumps it forward to the next phase's start.
	/// </summary>
	float theEnemyTime;
	//目标
	Transform[] targetsHide;
	Transform[] targetShoot;
	Transform theOther;

	int nowLevel;
	int mapID;
	public AudioClip dieSound;
	public AudioClip hitSound;
	bool isDie;

	/// <summary>
	/// Shared by every enemy instance; Die lowers it and treats zero or less as all enemies dead.
	/// </summary>
	public static int enemyNumNow = 0;
	public static int headShooteNum = 0;
	//初始化

	public void SetEnemy(int wave)
	{

		// Wave multiplier: below 4 gives 0.6, 4 to 6 gives 0.8, 31 to 39 gives 1.2, 40 and above
		// gives 1.6, any other wave gives 1. At wave 10 this sets hit 32, life 110 and damage 18, or 9
		// when mapID is above 3.
		float temp = 1;
		if (wave < 4)
		{
			temp = 0.6f;
		}
		else if (wave > 3 && wave < 7)
		{
			temp = 0.8f;
		}
		else if (wave > 30 && wave < 40)
		{
			temp = 1.2f;
		}
		else if (wave >= 40)
		{
			temp = 1.6f;
		}

		//命中概率
		gameObject.GetComponent<EnemyShoot>().SetHitPercentage((int)((25 + wave * 0.7f) * temp));

		if (mapID > 3)
		{
			gameObject.GetComponent<EnemyShoot>().SetDamage((int)(9 * temp));
		}
		else
		{
			gameObject.GetComponent<EnemyShoot>().SetDamage((int)(18 * temp));
		}

		//生命
		fullLife = (int)((100 + wave) * temp);
		gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = fullLife;



		//等待射击时间 0.5 - 0.1
		float shootWaitTime = (0.5f - wave * 0.04f);
		if (shootWaitTime < 0.1f)
			shootWaitTime = 0.1f;
		gameObject.GetComponent<EnemyShoot>().waitTime = shootWaitTime;

		//视线
		viewAngle = (35 + wave);

		//敌人射击速度  
		OneShootTime = 2.2f - wave * 0.02f;
		if (OneShootTime < 0.5f)
		{
			OneShootTime = 0.5f;    //射击速度
		}
	}


	//初始化变量 
	void Start()
	{
		//transform初始化  
		mTransform = gameObject.transform;
		//玩家在场景中的transform  
		thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget").transform;
		theTarget1Transfrom = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget1").transform;

		//自身移动的组件  
		mAgent = mTransform.GetComponent<NavMeshAgent>();
		//自身的动画Animtor组件  
		mAnimator = GetComponent<Animator>();
		//血条的位置
		theLifeBarPosTransform = mTransform.Find("LifeBarPos").transform;

		//目标  
		GameObject[] tempTargets = GameObject.FindGameObjectsWithTag("TargetHide");
		targetsHide = new Transform[tempTargets.Length];
		for (int i = 0; i < tempTargets.Length; i++)
		{
			targetsHide[i] = tempTargets[i].transform;
		}

		tempTargets = GameObject.FindGameObjectsWithTag("TargetShoot");
		targetShoot = new Transform[tempTargets.Length];
		for (int i = 0; i < tempTargets.Length; i++)
		{
			targetShoot[i] = tempTargets[i].transform;
		}

		//换装
		mTransform.Find("smdimport").GetComponent<SkinnedMeshRenderer>().material.mainTexture = clothes[Random.Range(0, clothes.Length)];

		//内部时间 
		findHideTime = 1000;
		// mapID has to be set before SetEnemy runs, because SetEnemy picks the damage value from
		// it.
		nowLevel = MyDefine.nowLevel;
		mapID = MyDefine.mapID;
		SetEnemy(nowLevel);
		// Must come after SetEnemy, which computes fullLife.
		life = fullLife;

		//根据游戏设置音乐大小
		gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
	}



	bool bShootFirst = true, bFindShootPosFirst = true;
	bool findHideFirst = true;
	bool bHideWaitingFirst = true;
	bool shootFirstHalfFirst = true;
	bool shootSecondHalfFirst = true;
	private bool isShootFirstHalfStand = true;

	/// <summary>
	/// Seconds between the last death and the end-of-level result.
	/// </summary>
	public float timeToShowOverPanel = 2f;
	//更新
	void Update()
	{
		//如果敌人全部阵亡
		if (isEnemyAllDie)
		{
			timeToShowOverPanel -= Time.deltaTime;
			if (timeToShowOverPanel < 0)
			{
				enemyAllDie();
				isEnemyAllDie = false;
			}
		}

		if (life <= 0 || MyDefine.isStoped == true)  //死亡的时候不进行更新 
		{
			return;
		}

		//内部时间  
		theEnemyTime += Time.deltaTime;

		// Capped so the shot check below fires as soon as a full interval has passed.
		if (theFireTime < OneShootTime)
		{
			theFireTime += Time.deltaTime;
		}

		//如果还没把自己藏起来寻找目标
		if (theEnemyTime < findHideTime)
		{
			//如果是第一次
			if (findHideFirst == true)
			{
				findHideFirst = false;

				//判断目标 
				SetTheOther(true);
				//移动到目标 
				mAgent.SetDestination(theOther.position);
				mAgent.Resume();
				mAnimator.SetBool("isRunAwayFinish", false);
				// The pause after arriving lasts 1, 2 or 3 seconds, since the integer Random.Range
				// excludes its upper bound.
				waitTime = findHideTime + Random.Range(1, 4);
			}
			else
			{
				//判断有没有找到目标藏起来 
				if (mAgent.remainingDistance < 0.1f)
				{
					theEnemyTime = findHideTime;
				}
			}
			return;
		}

		//如果已经藏起来了，等待一下
		if (theEnemyTime < waitTime)
		{
			//播放路途中疲累的动画 
			if (bHideWaitingFirst == true)
			{
				bHideWaitingFirst = false;
				//停止寻路
				mAgent.Stop();
				//播放动画  
				mAnimator.SetBool("isRunAwayFinish", true);
				//在下一个时间段之前不会再播放此代码
				findShootPosTime = waitTime + 1000;
			}
			else
			{
			}
			return;
		}

		//如果藏起来后等待时间过了没出来
		if (theEnemyTime < findShootPosTime)
		{
			//判断射击攻击目标
			if (bFindShootPosFirst == true)
			{
				//设置
				bFindShootPosFirst = false;
				//找射击位置目标
				SetTheOther(false);
				//移动
				mAgent.SetDestination(theOther.position);
				mAgent.Resume();
				//设置动画  
				mAnimator.SetBool("findplayer", true);
				// With ra = 10, shooting lasts 10 seconds after arrival and the first 2.7 seconds
				// are spent on a posture animation.
				int ra = Random.Range(8, 14);
				shootTime = findShootPosTime + ra;
				shootHalfTime = findShootPosTime + ra * 0.27f;
			}
			else
			{
				//判断有没有到达目标地点 
				if (mAgent.remainingDistance < 0.1f)
				{
					//切换状态为射击中 
					theEnemyTime = findShootPosTime;
				}
			}
			return;
		}

		//射击中 
		if (theEnemyTime < shootTime) //shootTime > findShootPosTime
		{
			//如果调用一次
			if (bShootFirst == true)
			{
				bShootFirst = false;
				//设置动画  
				mAnimator.SetBool("findplayer", false);
				//停止寻路
				mAgent.Stop();
			}
			else//如果已经开始射击
			{
				// The first part plays one random idle move or a reload, chosen once, and the
				// second part aims and fires.
				if (theEnemyTime < shootHalfTime)//第一段
				{
					if (shootFirstHalfFirst)
					{
						shootFirstHalfFirst = false;
						if (Random.Range(0, 2) == 1)//如果需要动一下
						{
							mAnimator.SetBool("actFinish", false);
							//选择动作1 或者 2
							if (Random.Range(0, 2) == 0)
							{
								mAnimator.SetBool("isIdle3", true);  //转身180°
							}
							else
							{
								mAnimator.SetBool("isIdle2", true);  //一边走一边转体上下移动
							}
						}
						else  //换弹夹
						{
							mAnimator.SetBool("isReload", true);
						}
					}
					else
					{

					}
				}
				else//第二段
				{
					if (shootSecondHalfFirst)
					{
						shootSecondHalfFirst = false;
						mAnimator.SetBool("isIdle3", false);
						mAnimator.SetBool("isIdle2", false);
						mAnimator.SetBool("actFinish", true);
						mAnimator.SetBool("isReload", false);

						//有可能蹲射的情况
						if (Random.Range(0, 2) == 1)
						{
							mAnimator.SetBool("isCrouch", true);
						}
						else
						{

						}
					}
					else
					{
						//转身对着玩家
						RotateTo();

						//射击
						if (theFireTime >= OneShootTime)
						{
							if (CanSeeTarget())
							{
								mAnimator.SetBool("shoot", true);
							}
							theFireTime = 0;
						}

					}
				}
			}
			return;
		}



		//回到下一次  
		if (theEnemyTime > shootTime)
		{
			//站起来
			mAnimator.SetBool("isCrouch", false);

			//设置下一次
			bShootFirst = true;
			bFindShootPosFirst = true;
			bHideWaitingFirst = true;
			findHideFirst = true;
			shootFirstHalfFirst = true;
			shootSecondHalfFirst = true;
			findHideTime = 1000;
			//1/3 的立即开火几率 
			if (Random.Range(0, 3) == 1)
			{
				theEnemyTime = 0;
			}
			else   //默认的回到等待隐蔽状态
			{
				theEnemyTime = waitTime;
			}


		}

	}






	//选择前往的目标点 
	void SetTheOther(bool isHide)
	{
		//藏起来的点  
		if (isHide)
		{
			// The integer Random.Range gives any index from 0 to Length - 1, so every tagged point
			// can be chosen.
			theOther = targetsHide[Random.Range(0, targetsHide.Length)];
		}
		else//射击的点 
		{
			theOther = targetShoot[Random.Range(0, targetShoot.Length)];
		}
	}


	//播放攻击特效
	public GameObject shootEffect;
	public void ShootTrue()
	{
		// Passes the flag as the Attack message to every component on this object.
		SendMessage("Attack", true);
		shootEffect.GetComponent<EnemyGunEffect>().OneShow();
	}
	public void ShootFalse()
	{
		SendMessage("Attack", false);
		shootEffect.GetComponent<EnemyGunEffect>().OneShow();
	}
	//动画播放完成 
	void shootAnimationFinish()
	{
		// Clears the flag so the next shot can set it again.
		mAnimator.SetBool("shoot", false);
	}


	//逻辑处理
	//能否看到目标
	bool CanSeeTarget()
	{
		bool r = false;

		// Both vectors lie flat in the XZ plane, so a difference in height does not affect the
		// angle test.
		Vector2 targetDir = new Vector2(theTarget1Transfrom.position.x - theFirePositionTransform.position.x,//目标向量
									   theTarget1Transfrom.position.z - theFirePositionTransform.position.z);
		//枪口朝向 
		Vector2 selfDir = new Vector2(theFirePositionTransform.forward.x,
									   theFirePositionTransform.forward.z);
		//夹角
		float angleTo = Vector2.Angle(targetDir, selfDir);

		//射线向量 
		if (Mathf.Abs(angleTo) < viewAngle / 2)   //比较夹角
		{
			// Linecast returns false when no collider on the blocksVision layers lies between the
			// muzzle and the target.
			if (Physics.Linecast(theFirePositionTransform.position, theTarget1Transfrom.position, blocksVision) == false)
			{
				r = true;
			}
		}
		return r;
	}



	//转向面向玩家 
	void RotateTo()
	{
		//目前 
		Vector3 oldAngle = mTransform.eulerAngles;
		// LookAt is used only to get the target yaw; the final line turns back to at most the
		// allowed step, with pitch and roll set to zero. When the yaw is already within 1 degree,
		// the LookAt result is kept.
		mTransform.LookAt(thePlayerTransform); //看向 

		//看向后的
		Vector3 targetAngle = mTransform.eulerAngles;
		if (Mathf.Abs(Mathf.DeltaAngle(oldAngle.y, targetAngle.y)) < 1)  //面向得太近了
		{
			return;
		}
		// With mRotSpeed 90 and a 0.02 second frame, the enemy turns at most 1.8 degrees.
		float maxRotationEvery = mRotSpeed * Time.deltaTime; //夹角位置

		float rotationTo = Mathf.MoveTowardsAngle(oldAngle.y, targetAngle.y, maxRotationEvery);

		mTransform.eulerAngles = new Vector3(0, rotationTo, 0);
	}



	//受到玩家攻击
	void Hit(float cut)
	{
		//播放击中音效
		gameObject.GetComponent<AudioSource>().PlayOneShot(hitSound);
		//血量
		Level.theLevel.SetEnemyLifeBar((life * 1.0f) / fullLife, cut / fullLife, theLifeBarPosTransform);
		life -= cut;
	}


	//过关
	void LevelUp()
	{
		//进程停止
		MyDefine.isStoped = true;
		//玩家画面停止
		GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");
		if (mapID == 1)
		{
			//修改最高记录
			if (PlayerPrefs.GetInt("blockIDMap1", 1) == nowLevel && nowLevel < 45)//通的最大关卡再加1
			{
				PlayerPrefs.SetInt("blockIDMap1", nowLevel + 1);
			}
		}
		else if (mapID == 2)
		{
			if (PlayerPrefs.GetInt("blockIDMap2", 1) == nowLevel && nowLevel < 45)//通的最大关卡再加1
			{
				PlayerPrefs.SetInt("blockIDMap2", nowLevel + 1);
			}
		}
		else if (mapID == 3)
		{
			if (PlayerPrefs.GetInt("blockIDMap3", 1) == nowLevel && nowLevel < 45)//通的最大关卡再加1
			{
				PlayerPrefs.SetInt("blockIDMap3", nowLevel + 1);
			}
		}

		//标记过关
		Level.theLevel.isLevelUp = true;
	}

	//死亡 
	void Die(int damage)
	{
		//播放死亡音效
		gameObject.GetComponent<AudioSource>().PlayOneShot(dieSound);
		//关闭动画  
		mAnimator.SetBool("isReload", false);
		mAnimator.SetBool("shoot", false);
		mAnimator.SetBool("walk", false);
		mAnimator.SetBool("isCrouch", false);
		mAnimator.SetBool("crouch_run", false);


		//一枪死亡
		if (damage > 1000)
		{
			//加分 
			Level.theLevel.AddScore(150);
			//显示分值
			ShowScore("l3");
			//死亡动画				
			mAnimator.SetBool("head_shot", true);
		}
		else
		{
			//加分 
			Level.theLevel.AddScore(100);
			//显示分值
			ShowScore("l1");

			// dir runs from the player through the enemy, so the side marker with the largest
			// projection is the one facing away from the player, where the shot passes out.
			Vector3 dir = centerPoint.position - thePlayerTransform.position;
			Vector3 frontPointDir = frontPoint.position - centerPoint.position;
			Vector3 backPointDir = backPoint.position - centerPoint.position;
			Vector3 rightPointDir = rightPoint.position - centerPoint.position;
			Vector3 leftPointDir = leftPoint.position - centerPoint.position;

			//求各个方向的投影
			float frontDot = Vector3.Dot(frontPointDir, dir);
			float backDot = Vector3.Dot(backPointDir, dir);
			float rightDot = Vector3.Dot(rightPointDir, dir);
			float leftDot = Vector3.Dot(leftPointDir, dir);

			//找出投影值最大的
			float maxDot = 0;
			int side = 0;
			// Only a positive projection counts, and ties keep the earlier check in the order
			// front, right, back, left. If none is positive, side stays 0 and no direction
			// animation is set.
			if (maxDot < frontDot)
			{
				maxDot = frontDot;
				side = 1;
			}
			if (maxDot < rightDot)
			{
				maxDot = rightDot;
				side = 2;
			}
			if (maxDot < backDot)
			{
				maxDot = backDot;
				side = 3;
			}
			if (maxDot < leftDot)
			{
				maxDot = leftDot;
				side = 4;
			}

			//播放对应的动画
			switch (side)
			{
				case 1:
					//从前往后子弹击穿
					mAnimator.SetBool("forward", true);
					break;
				case 2:
					//从右侧子弹击穿
					mAnimator.SetBool("right", true);
					break;
				case 3:
					//根据武器类型和伤害播放从背后的死亡动画
					if (GameObject.FindGameObjectWithTag("Player").transform.Find("Weapon Camera").GetComponent<PlayerWeapons>().selectedWeapon == 1)
					{
						if (Random.Range(0, 3) == 0)
						{
							mAnimator.SetBool("backBigDown", true);
						}
						else
						{
							mAnimator.SetBool("back", true);
						}
					}
					else if (GameObject.FindGameObjectWithTag("Player").transform.Find("Weapon Camera").GetComponent<PlayerWeapons>().selectedWeapon == 6)
					{
						//狙击波
						mAnimator.SetBool("backBigDown", true);
					}
					else//根据伤害判，小于60则是小气流，60至120为大气流，120以上为波
					{
						// For example, damage 59 gives back, 60 to 119 gives isAWP, and 120 or
						// more gives backBigDown.
						if (damage < 60)
						{
							mAnimator.SetBool("back", true);
						}
						else if (damage < 120)
						{
							mAnimator.SetBool("isAWP", true);//狙击气流
						}
						else
						{
							mAnimator.SetBool("backBigDown", true);
						}
					}
					break;
				case 4:
					//从左侧子弹击穿
					mAnimator.SetBool("left", true);
					break;
				default:
					break;
			}
		}

		isDie = true;
		//死亡之后敌人总数减少
		enemyNumNow--;
		//停止寻路
		mAgent.Stop();
		//摧毁自己
		Destroy(gameObject, 5);

		//判断是否敌人全部都死亡
		if (enemyNumNow <= 0 && Level.theLevel.isEnemyAllAppear)
		{
			//如果敌人全部阵亡
			isEnemyAllDie = true;
		}
	}


	//如果敌人全部阵亡
	public bool isEnemyAllDie;
	void enemyAllDie()
	{
		//显示游戏结果面板
		if (mapID < 4)
		{
			//进入下一关
			LevelUp();
		}
		else
		{
			//没有下一关了，显示购买面板
			Level.theLevel.ShowBuyPanel();
		}
	}

	//显示得分
	void ShowScore(string name)
	{
		// Places the score label one unit above the enemy's position.
		ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0, 1, 0), name);
	}


}
