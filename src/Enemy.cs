/*
 * Runs one enemy soldier through a repeating, timed behaviour cycle and handles its shooting,
 * damage and death. Start picks a random waypoint, then calls SetEnemy to scale hit rate, damage,
 * health, vision and timing by the current wave. Update advances theEnemyTime and picks a phase by
 * comparing it against thresholds. Each threshold is computed from the previous one the first time
 * its phase runs: run to a waypoint, idle, chase, pause or reload, stand and fire, then reset and
 * pick a new waypoint with SetTheOther. Die lowers the shared static enemy count and, once no
 * enemies are left, starts a short countdown to the win or buy-panel step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemy : MonoBehaviour {
	
	/// <summary>
	/// Start puts one random entry on the body mesh, so this array must hold at least one texture.
	/// </summary>
	public Texture[] clothes;
    //设置怪物的视野参数
    public float viewAngle;
    public float viewRange;
    public float hearRange;
    /// <summary>
    /// Layers that block the Linecast in CanSeeTarget, such as walls.
    /// </summary>
    public LayerMask blocksVision;

    /// <summary>
    /// Body-direction markers around centerPoint; Die compares the shot direction against each one
    /// to pick a death animation.
    /// </summary>
    public Transform frontPoint;
    public Transform backPoint;
    public Transform rightPoint;
    public Transform leftPoint;
    public Transform centerPoint;

    private Transform mTransform;
    private Transform thePlayerTransform;
    /// <summary>
    /// Used only for the view-angle test in CanSeeTarget; thePlayerTransform is used for distance,
    /// chasing, turning and line of sight.
    /// </summary>
    private Transform theTarget1Transfrom;
    private UnityEngine.AI.NavMeshAgent mAgent;
	private Animator mAnimator;

	public Transform theFirePositionTransform;
	/// <summary>
	/// Counts up to OneShootTime and stops there; a shot needs it to reach OneShootTime and then
	/// resets it to 0.
	/// </summary>
	private float theFireTime;

	/// <summary>
	/// End times of the phases, measured on theEnemyTime, in cycle order: findOtherTime,
	/// crouchTime, findPlayerTime, jumpTime, standTime.
	/// </summary>
	private float findOtherTime;
	private float crouchTime;
	private float findPlayerTime;
	private float jumpTime;
	private float standTime;
	private float standTimeDelay;
	private float standCrouchTime;

	//跑
	private bool Started_walkOrCourchRun;

	public int mRotSpeed=90;
	private float temp;


	//怪物距离玩家的距离
	private float dis;
	
	public float OneShootTime=1;
	/// <summary>
	/// Seconds since the current cycle began. It is pushed forward to end a phase early and reset
	/// to 0 after standTime.
	/// </summary>
	private float theEnemyTime;
	
	//另一个目的地
	private Transform theOther0;
	private Transform theOther1;
	private Transform theOther2;
	private Transform theOther3;
	/// <summary>
	/// The waypoint currently chosen from the four above; Start and SetTheOther set it.
	/// </summary>
	private Transform theOther;

    private int rotateDistance = 30;
    private int fireDistance = 15;

    /// <summary>
    /// One-time setup flags, one per phase; all of them are set back to true together when the
    /// cycle resets.
    /// </summary>
    private bool bStandFirst = true;
    private bool bFindFirst = true;
	private bool bFindTheOtherFirst=true;
	private bool bCrouchFirst = true;
	private bool bJumpFirst=true;

	private bool standCrouchFirst=true;
	private bool standCrouchLast=true;

    
    //记录当前关卡，也就是怪物生成的波数，也有影响
    private int nowLevel;
    //mapID，根据地图类型来设置敌人
    private int mapID;

    public AudioClip dieSound;
    public AudioClip hitSound;
    
    //怪物的血量
    private float life = 100;
    
    private bool isDie;
    //头击中数，有分数统计的
    public static int headShooteNum=0;

	//设置寻路间隔为0.5秒
	private float setDesTime=0.5f;
	/// <summary>
	/// Starts above zero and only resets during the chase, so the first chase frame of each cycle
	/// usually re-paths at once.
	/// </summary>
	private float setDesTimeElapse=0.5f;

    private Level theLevel;

    public int fullLife;
    private Transform theLifeBarPosTransform;

    public GameObject shootEffect;

    /// <summary>
    /// Set by Die on the enemy that died last; Update then counts down timeToShowOverPanel before
    /// ending the level.
    /// </summary>
    public bool isEnemyAllDie;
    
    //记录怪物的数量
    public static int enemyNumNow = 0;

    
    
    //玩家胜利，展示UI的时间设置
    public float timeToShowOverPanel = 2;

    

    public void SetEnemy(int wave){
        float tempBL;
        // Waves 7 to 30 keep the multiplier of 1. For example, wave 5 gives 0.8, hit rate
        // (int)(28.25*0.8)=22, damage (int)(18*0.8)=14 on maps up to 3, hitPoints
        // (int)(105*0.8)=84.
        float dangerBL=1;
        if (wave < 4)
        {
            dangerBL = 0.6f;
        }
        else if (wave > 3 && wave < 7)
        {
            dangerBL = 0.8f;
        }
        else if (wave > 30 && wave < 43)
        {
            dangerBL = 1.2f;
        }
        else if (wave > 42)
        {
            dangerBL = 1.6f;
        }

        //设置射击命中率
        gameObject.GetComponent<EnemyShoot>().SetHitPercentage((int)((25 + wave * 0.65f) * dangerBL));
        //设置怪物的攻击力
        if (mapID > 3)
        {
            gameObject.GetComponent<EnemyShoot>().SetDamage((int)(9 * dangerBL));
        }
        else
        {
            gameObject.GetComponent<EnemyShoot>().SetDamage((int)(18 * dangerBL));
        }
        
        //设置怪物的血量
        fullLife = 100 + wave;
		// Only the damage receiver gets the scaled value; life in this class is later set from the
		// unscaled fullLife.
		gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = (int)(fullLife * dangerBL);

        //设置攻击怪物的射击间隔
        tempBL = 0.6f - wave * 0.04f;
        // Wait time reaches the 0.1 floor from wave 13, where 0.6-0.52 gives 0.08.
        if (tempBL < 0.1f)
            tempBL = 0.1f;
        gameObject.GetComponent<EnemyShoot>().waitTime =tempBL;

		//设置怪物的攻击范围
		viewRange = (int)((30 + wave * 2) * dangerBL);
        //设置怪物可以看到的视野范围
        viewAngle = (int)((35 + wave) * dangerBL);
        

        //设置怪物的移动和攻击间隔，越来越快
        OneShootTime = 2.2f - wave * 0.015f;
        // Reaches the 0.5 floor from wave 114; wave 5 gives 2.125 seconds between shots.
        if (OneShootTime < 0.5)
            OneShootTime = 0.50f;

		// Has no upper limit: wave 10 turns toward the player from 60 units away.
		rotateDistance=30+wave*3;

        tempBL = 12 - 0.3f * wave;
        // Stand delay floors at 2 from wave 34; wave 5 gives 10.5 seconds.
        if (tempBL < 2)
            tempBL = 2;
        standTimeDelay = tempBL;
    }
    void Start()
    {
        mTransform = gameObject.transform;
        //获取玩家的对象
        thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget").transform;
        theTarget1Transfrom = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget1").transform;
        mAgent = mTransform.GetComponent<UnityEngine.AI.NavMeshAgent>();

        mAnimator=GetComponent<Animator>();

        theLevel = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>();

        theLifeBarPosTransform = mTransform.Find("LifeBarPos").transform;

        
		mTransform.Find("smdimport").GetComponent<SkinnedMeshRenderer>().material.mainTexture = clothes[Random.Range(0, clothes.Length)];



		// These four scene objects must exist under these names; SetTheOther picks from the same
		// four.
		theOther0 = GameObject.Find("Target2").transform;
		theOther1 = GameObject.Find("Target1").transform;
		theOther2 = GameObject.Find("Target6").transform;
		theOther3 = GameObject.Find("Target5").transform;



		// Two coin flips, so each of the four waypoints is chosen with equal chance.
		if(Random.Range(0,2)==0){

			if(Random.Range(0,2)==0)
				theOther=theOther0;
			else
				theOther=theOther1;

		}else{
			if(Random.Range(0,2)==0)
				theOther=theOther2;
			else
				theOther=theOther3;
		}

		mAgent.SetDestination(theOther.position);


		dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);

        // The integer overload excludes the upper bound, so the first run phase lasts 2, 3 or 4
        // seconds.
        findOtherTime = Random.Range(2, 5);
			    
        

        //设置怪物配置
		nowLevel = MyDefine.nowLevel;
        // mapID must be set before SetEnemy, since SetEnemy picks the damage by map.
        mapID = MyDefine.mapID;
        SetEnemy(nowLevel);

		// Has to come after SetEnemy, which is what sets fullLife.
		life = fullLife;

		GetComponent<AudioSource>().volume = MyDefine.volumn;





	}
	void Update () {
        // Checked before the isDie return, because the enemy that sets this flag is already dead
        // and still has to run the countdown.
        if (isEnemyAllDie) {
            timeToShowOverPanel -= Time.deltaTime;
            if (timeToShowOverPanel < 0) {
                enemyAllDie();
                isEnemyAllDie = false;
            }
        }
        if (isDie)
        {
            return;
        }
        if (life <= 0)
        {
            return;
        }
        if (MyDefine.isStoped) { return; }

        //记录敌人存活的时间
        theEnemyTime += Time.deltaTime;
        //记录开火的间隔时间
		if(theFireTime<OneShootTime){
			theFireTime+=Time.deltaTime;
		}
		//记录寻路间隔
		setDesTimeElapse+=Time.deltaTime;
		//记录与玩家的距离
		dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
        // Phase 1: run to the waypoint at speed 6.
        if (theEnemyTime < findOtherTime)
        {

			if(bFindTheOtherFirst){
				bFindTheOtherFirst=false;
				mAgent.Resume();
				mAnimator.SetBool("isRunAwayFinish", false);

				mAgent.SetDestination(theOther.position);
				mAgent.stoppingDistance=0.5f;
				mAgent.speed=6;



				// The idle phase then lasts 3 to 7 more seconds.
				crouchTime=findOtherTime+Random.Range(3,8);
			}
			else if(mAgent.remainingDistance<1){
				theEnemyTime=findOtherTime;
			}

        }
		else if (theEnemyTime < crouchTime)
        {
			if(bCrouchFirst){
				bCrouchFirst=false;
				mAgent.Stop();



				mAnimator.SetBool("isRunAwayFinish", true);
				mAnimator.SetBool("actFinish", false);

				if(Random.Range(0,2)==1)
					mAnimator.SetBool("isIdle3", true);
				else
					mAnimator.SetBool("isIdle2", true);

				// Gives the chase an effective 100-second limit; it normally ends when the enemy
				// gets within stopping distance of the player.
				findPlayerTime=crouchTime+100;

			}


        }
		else if(theEnemyTime<findPlayerTime){


			// Re-paths to the player at most every 0.5 seconds, not every frame.
			if(setDesTimeElapse>setDesTime){
				mAgent.SetDestination(thePlayerTransform.position);
				setDesTimeElapse=0;
			}



			if(bFindFirst){

				bFindFirst=false;
				mAgent.Resume();
				mAnimator.SetBool("isIdle3", false);
				mAnimator.SetBool("isIdle2", false);
				mAnimator.SetBool("actFinish", true);
				mAnimator.SetBool("findplayer", true);

				//设置怪物距离玩家的停止距离
				mAgent.stoppingDistance=Random.Range(9,16);


				// Set before the chase can end, so the pause phase always has a valid end time.
				jumpTime=findPlayerTime+Random.Range(2,4);

			}
			else{


				// Skipped on the first chase frame because this sits in the else branch. For
				// example, a stopping distance of 12 ends the chase once dis is 13 or less.
				if(dis<=mAgent.stoppingDistance+1){
					theEnemyTime=findPlayerTime;
				}

				if(dis<30){


					// The gait is chosen once per cycle: 0 keeps running at speed 6, 1 walks at
					// speed 2, 2 crouch-runs at speed 4.
					if(!Started_walkOrCourchRun){
						Started_walkOrCourchRun = true;
						int temp=Random.Range(0,3);
						//走
						if (temp==1)
						{

							mAgent.speed=2;
							mAnimator.SetBool("walk", true);

						}
						//跑
						else if(temp==2)
						{
							mAgent.speed=4;

							mAnimator.SetBool("crouch_run", true);
						}



					}

				}

				
				if (dis < rotateDistance)
				{
					RotateTo();
				}
				// fireDistance of 15 is usually inside rotateDistance, so the enemy is turning
				// toward the player by the time it fires.
				if(dis<fireDistance){

					AimAt();
					if (theFireTime >= OneShootTime)
					{
						Shoot();
						Debug.Log("find player shoot");
						theFireTime=0;
					}

				}

			}


		}
		else if(theEnemyTime<jumpTime){

			if(bJumpFirst){
				bJumpFirst=false;

				mAnimator.SetBool("walk", false);
				mAnimator.SetBool("crouch_run", false);
				mAnimator.SetBool("findplayer", false);
				mAgent.Stop();

				//跳起来
				if(Random.Range(0,2)==1&&dis>15){
					mAnimator.SetBool("actFinish", false);
					if(Random.Range(0,2)==1)
						mAnimator.SetBool("isIdle3", true);
					else
						mAnimator.SetBool("isIdle2", true);
				}
				else
					mAnimator.SetBool("isReload", true);

				// The stand phase starts at jumpTime; it crouches for the first half and stands
				// for the second. For example, a delay of 10.5 crouches until jumpTime+5.25.
				standTime=jumpTime+standTimeDelay;

				standCrouchTime=jumpTime+standTimeDelay*0.5f;
			}
		}
		else if(theEnemyTime<standTime){

			if(bStandFirst){
				mAgent.Stop();
				bStandFirst=false;


				mAnimator.SetBool("isIdle3", false);
				mAnimator.SetBool("isIdle2", false);
				mAnimator.SetBool("actFinish", true);


				mAnimator.SetBool("isReload", false);

			}
			else{

				//站立过程中随机站半天
				if(theEnemyTime<standCrouchTime){
					if(standCrouchFirst){
						mAnimator.SetBool("isCrouch", true);
						standCrouchFirst=false;
					}

				}
				else if(standCrouchLast){
					standCrouchLast=false;
					mAnimator.SetBool("isCrouch", false);
				}


				if (dis < rotateDistance)
				{
					RotateTo();
				}
				if(dis<fireDistance){
					
					AimAt();
					if (theFireTime >= OneShootTime)
					{
						Shoot();
						theFireTime=0;
					}
				}
			}
		}
		else if(theEnemyTime>standTime){
			theEnemyTime=0;
			bStandFirst=true;
			bFindFirst = true;
			bCrouchFirst = true;
			bFindTheOtherFirst=true;
			bJumpFirst=true;
			standCrouchFirst=true;
			standCrouchLast=true;
			Started_walkOrCourchRun=false;
			// Later run phases last 4 to 7 seconds, longer than the first.
			findOtherTime = Random.Range(4, 8);

			//设置怪物再次寻路
			SetTheOther();

		}
        

    }
    //设置怪物的另一个寻路点，绕开玩家眼前一段距离
    private void SetTheOther()
    {
        // The point (-65, -67) in x and z splits the map into four areas. Diagonally opposite
        // areas share a waypoint pair: 0/2 for one diagonal, 1/3 for the other.
        Vector3 playerPos = thePlayerTransform.position;


        if (playerPos.x > -65)
        {
            if (playerPos.z > -67)
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther0;
                else
                    theOther = theOther2;
            }
            else
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther1;
                else
                    theOther = theOther3;
            }


        }
        else
        {
            if (playerPos.z > -67)
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther1;
                else
                    theOther = theOther3;
            }
            else
            {
                if (Random.Range(0, 2) == 0)
                    theOther = theOther0;
                else
                    theOther = theOther2;
            }
        }

    }
    //是否击中玩家
    public void ShootTrue(){

        // Sight is checked again when this is called, so a player who moved out of view is not
        // attacked; the flash is shown only then as well.
        if (CanSeeTarget())
        {
			// Goes to any component on this GameObject with an Attack method; true marks a real
			// hit.
			SendMessage("Attack",true);
            shootEffect.GetComponent<EnemyGunEffect>().OneShow();
        }

    }
    //仅仅是模拟攻击，就像虚张声势
    public void ShootFalse()
    {

        if (CanSeeTarget())
        {
			SendMessage("Attack",false);
            shootEffect.GetComponent<EnemyGunEffect>().OneShow();
        }
    }
	public void shootAnimationFinish(){
		mAnimator.SetBool("shoot", false);
	}
    private void Shoot()
    {
        

        // Only starts the shoot animation when the player is visible; shootAnimationFinish clears
        // the flag again.
        if (CanSeeTarget()){

			mAnimator.SetBool("shoot", true);

        }
    }
    //瞄准玩家
    private void AimAt(){

    }
    //判断是否可以看到玩家，主要可以判断玩家是否在怪物的视野范围
    bool CanSeeTarget()
    {
        bool rest = false;
        //根据怪物的面向视线，来判断玩家是否在视野范围，又是新创建的enemy_fiure的位置，所这里做了修改
        Vector2 targetDir = new Vector2(theTarget1Transfrom.position.x - theFirePositionTransform.position.x, theTarget1Transfrom.position.z - theFirePositionTransform.position.z);
        // Both directions are flattened onto the XZ plane, so height differences do not affect the
        // angle.
        Vector2 selfDir = new Vector2(theFirePositionTransform.forward.x, theFirePositionTransform.forward.z);
        //根据向量求出两者的夹角
        float angle = Vector2.Angle(targetDir, selfDir);
        // This uses the distance cached in Update, measured to theTarget, not theTarget1.
        //判断玩家是否在视野角度和距离内,以及是否有阻挡物，比如墙等
        if (dis < viewRange && Mathf.Abs(angle) < viewAngle / 2 && !Physics.Linecast(this.transform.position, thePlayerTransform.position, blocksVision))
        {
            rest = true;
        }

        return rest;
    }
    
    //计算旋转的大小
    private void RotateTo(){

        
		Vector3 oldAngle=mTransform.eulerAngles;
		// LookAt is used only to read the target yaw. If the yaw differs by under 1 degree, the
		// LookAt result, pitch included, is kept.
		mTransform.LookAt(thePlayerTransform);
		float targetAngleY=mTransform.eulerAngles.y;
		if(Mathf.Abs(Mathf.DeltaAngle(oldAngle.y,targetAngleY))<1){
			return;
		}
		//平滑记录移动状态
		float maxRotationEvery=mRotSpeed*Time.deltaTime;
		float rotationTo=Mathf.MoveTowardsAngle(oldAngle.y,targetAngleY,maxRotationEvery);
        mTransform.eulerAngles=new Vector3(0,rotationTo,0);
    }
    
    
    #region 计算怪物被击中的
    //怪物被击中
    void Hit(float cut)
    {
        
		mAnimator.SetBool("damaged", true);
        GetComponent<AudioSource>().PlayOneShot(hitSound);
        // Passes the fractions from before the hit. For example, life 80, fullLife 105 and cut 20
        // give 0.76 remaining and 0.19 lost.
        theLevel.SetEnemyLifeBar((life * 1f) / fullLife, cut / fullLife, theLifeBarPosTransform);
        life -= cut;
        
    }
    //击打动画播放完毕
    void HitAnimationFinish()
    {
		mAnimator.SetBool("damaged", false);
    }
    //完成一关，游戏胜利
    void LevelUp()
    {
        MyDefine.isStoped = true;
        GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");

        if (mapID == 1)
        {
            // Progress moves forward only when the stored value equals this level, so replaying an
            // earlier level changes nothing. It stops at 45, and an unset key counts as 1.
            if (PlayerPrefs.GetInt("blockIDMap1",1) == nowLevel)
            {
                if(nowLevel<45)
                	PlayerPrefs.SetInt("blockIDMap1", nowLevel + 1);
            }
        }
        else if (mapID == 2)
        {
            if (PlayerPrefs.GetInt("blockIDMap2",1) == nowLevel)
            {
                if (nowLevel < 45)
                    PlayerPrefs.SetInt("blockIDMap2", nowLevel + 1);
            }
        }
        else if (mapID == 3)
        {
            if (PlayerPrefs.GetInt("blockIDMap3",1) == nowLevel)
            {
                if (nowLevel < 45)
                    PlayerPrefs.SetInt("blockIDMap3", nowLevel + 1);
            }
        }else if (mapID == 31)
        {
            if (PlayerPrefs.GetInt("blockIDMap31",1) == nowLevel)
            {
                if (nowLevel < 45)
                    PlayerPrefs.SetInt("blockIDMap31", nowLevel + 1);
            }
        }
        
		// Set last, after the player has been sent GameOver and the progress saved.
		Level.theLevel.isLevelUp = true;
    }
    //怪物死亡
    void Die(int damage)
    {

		GetComponent<AudioSource>().PlayOneShot(dieSound);

		mAnimator.SetBool("isReload", false);
		
		mAnimator.SetBool("shoot", false);
		mAnimator.SetBool("walk", false);
		
		mAnimator.SetBool("isCrouch", false);
		mAnimator.SetBool("crouch_run", false);

        //击中头部
        if (damage > 1000)
        {
            Level.theLevel.AddScore(150);
            ShowScore("l3");
            mAnimator.SetBool("head_shot", true);
        }
        else
        {
            Level.theLevel.AddScore(100);
            ShowScore("l1");
            //判断击中部位
            Vector3 dir = centerPoint.position - thePlayerTransform.position;
            Vector3 frontPointDir = frontPoint.position - centerPoint.position;
            Vector3 backPointDir = backPoint.position - centerPoint.position;
            Vector3 rightPointDir = rightPoint.position - centerPoint.position;
            Vector3 leftPointDir = leftPoint.position - centerPoint.position;
            float frontDot = Vector3.Dot(frontPointDir, dir);
            float backDot = Vector3.Dot(backPointDir, dir);
            float rightDot = Vector3.Dot(rightPointDir, dir);
            float leftDot = Vector3.Dot(leftPointDir, dir);
            float maxDot = 0;
            int side = 0;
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
            switch (side)
            {
                //面部击中
                case 1:
                    {
                        mAnimator.SetBool("forward", true);
                    }
                    break;
                //右侧击中
                case 2:
                    {
                        mAnimator.SetBool("right", true);
                    }
                    break;
                //背部击中
                case 3:
                    {

                        //击中身体后面时，根据武器不同来设置怪物的不同死亡动作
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
                            mAnimator.SetBool("backBigDown", true);

                        }
                        else
                        {
                            // Any other weapon picks the back animation by damage: under 60, 60 to
                            // 119, or 120 and up.
                            if (damage < 60)
                            {

                                mAnimator.SetBool("back", true);
                            }
                            else if (damage < 120)
                            {

                                mAnimator.SetBool("isAWP", true);
                            }
                            else
                            {

                                mAnimator.SetBool("backBigDown", true);
                            }
                        }

                    }
                    break;
                //左侧击中
                case 4:
                    {
                        mAnimator.SetBool("left", true);
                    }
                    break;
                default:
                    break;
            }




        }



        // Stops the AI branch of Update while the flag countdown above keeps running.
        isDie=true;
        //关卡中，怪物数量减1
        enemyNumNow--;
        mAgent.Stop();
        //过5s 后销毁自身
        Object.Destroy(gameObject, 5f);

        //如果场中怪物已消失，且没有剩余的，则怪物全部死亡
        if (enemyNumNow <= 0 && Zombie.enemyNumNow <= 0 && Level.theLevel.isEnemyAllAppear) {
            isEnemyAllDie = true;
        }
        

    }
    //怪物都死亡，则加载关卡
    private void enemyAllDie()
    {
        // Maps below 4, and map 31, complete a level; every other map opens the buy panel.
        if (mapID < 4 || mapID == 31)
        {
            LevelUp();
        }
        else
        {
            Level.theLevel.ShowBuyPanel();
        }
    }
    private void ShowScore(string name) {
        // The score label appears 1 unit above the enemy's origin.
        ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0, 1, 0), name);
    }
    #endregion
	
}
