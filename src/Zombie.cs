/*
 * Drives one zombie through a repeating timed cycle on a NavMeshAgent: walk to a waypoint, chase
 * the player, then stand and attack when close, then reset. Start picks one of four named
 * waypoints, reads the level and map from MyDefine and scales its stats through SetEnemy. Update
 * maps the animator state to animateID, handles death, and moves through the cycle by comparing
 * theEnemyTime with findOtherTime, findPlayerTime and standTime. Die awards score and decrements
 * the shared enemyNumNow. When no enemies of either kind remain and all have appeared, it starts a
 * delay, after which enemyAllDie levels up or shows the buy panel.
 */
using UnityEngine;
using UnityEngine.AI;

public class Zombie : MonoBehaviour {
	private Transform mTransform;
	public int mRotSpeed = 90;
	private Transform thePlayerTransform;
	private NavMeshAgent mAgent;
	private Animator mAnimator;
	private AnimatorStateInfo stateInfo;

	public float OneShootTime = 1f;
	private float theFireTime=0;

	private float life= 100f;
	private int damage = 20;
	/// <summary>
	/// Attacks land only within 2 units; Update checks this before attacking and ShootTrue checks
	/// it again.
	/// </summary>
	private int fireDistance=2;
	
	private float findOtherTime;
	private float findPlayerTime;
	private float standTime;
	private float standTimeDelay;
	private float temp;
	private float dis;
	private float theEnemyTime;
	private bool bStandFirst = true;
	private bool bFindFirst = true;
	private bool bFindTheOtherFirst = true;
	private Transform theOther0;
	private Transform theOther1;
	private Transform theOther2;
	private Transform theOther3;
	private Transform theOther;
	private float stopDis=1.5f;

	public float timeToShowOverPanel = 2f;
	private int nowLevel;
	private int mapID;

	public AudioClip dieSound;
	public AudioClip hitSound;
	public AudioClip attackSound;
	public AudioClip walkSound;
	public AudioClip runSound;
	
	private bool isDie;
	public static int headShooteNum=0;
	private Level theLevel;

	/// <summary>
	/// Shared count of live zombies; Die decrements it and checks it together with
	/// Enemy.enemyNumNow.
	/// </summary>
	public static int enemyNumNow = 0;

	public int fullLife;
	/// <summary>
	/// Rate bands: waves below 4 use 0.6, 4 to 7 use 0.8, 8 to 30 keep 0.9, 31 to 42 use 1.0 and
	/// above 42 use 1.2. For example, wave 10 gives damage (int)(15 × 0.9) = 13, fullLife 110,
	/// hitPoints 99, OneShootTime 2.05 and standTimeDelay 2.5.
	/// </summary>
	public void SetEnemy(int wave){
		float temp;
		float rate=0.9f;
		if(wave <4){
			rate = 0.6f;
		}else if(wave >3 && wave <8){
			rate = 0.8f;
		}else if(wave >30 && wave <43){
			rate = 1f;
		}else if(wave >42){
			rate = 1.2f;
		}
		damage = (int)((5 + wave) * rate);
		fullLife = 100 + wave;
		this.gameObject.GetComponent<EnemyDamageReceiver>().hitPoints = (int)(fullLife * rate);
		// The attack interval shrinks by 0.015 s per wave and stays at 0.5 s from wave 114 on.
		OneShootTime =  2.2f - wave * 0.015f;
		if(OneShootTime <0.5f){
			OneShootTime = 0.5f;
		}
		// The stand phase shortens by 0.05 s per wave and stays at 0.5 s from wave 50 on.
		temp = 3 - 0.05f * wave;
		if(temp < 0.5f){
			temp = 0.5f;
		}
		standTimeDelay = temp;
	}
	void Start () {
		mTransform = this.gameObject.transform;
		// All player distances and damage use the child "theTarget" of the Player-tagged object.
		thePlayerTransform = GameObject.FindGameObjectWithTag("Player").transform.Find("theTarget").transform;
		mAgent = mTransform.GetComponent<NavMeshAgent>();
		mAgent.stoppingDistance = stopDis;
		mAnimator = this.GetComponent<Animator>();
		theLevel = GameObject.FindGameObjectWithTag("Level").GetComponent<Level>();
		theLifeBarPosTransform = mTransform.Find("LifeBarPos").transform;
		
		theOther0 = GameObject.Find("Target2").transform;
		theOther1 = GameObject.Find("Target1").transform;
		theOther2 = GameObject.Find("Target6").transform;
		theOther3 = GameObject.Find("Target5").transform;
		// Two coin flips pick each of the four waypoints with equal chance.
		if(Random.Range(0,2) == 0){
			if(Random.Range(0,2) == 0){
				theOther = theOther0;
			}else{
				theOther = theOther1;
			}
		}else{
			if(Random.Range(0,2) == 0){
				theOther = theOther2;
			}else{
				theOther = theOther3;
			}
		}
		mAgent.SetDestination(theOther.position);

		dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
		// The integer overload of Random.Range excludes the maximum, so the first roaming phase
		// lasts 4 to 7 seconds.
		findOtherTime = Random.Range(4,8);
		nowLevel = MyDefine.nowLevel;
		mapID = MyDefine.mapID;
		SetEnemy(nowLevel);
		// life starts at the unscaled fullLife, while EnemyDamageReceiver.hitPoints got fullLife
		// times the rate.
		life = fullLife;
		this.gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
	}
	
	private int animateID;
	// Update is called once per frame
	public bool isEnemyAllDie=false;
	/// <summary>
	/// The all-dead countdown runs before the death return below, so the zombie that died last
	/// still calls enemyAllDie after the delay, within the 5 s before it is destroyed.
	/// </summary>
	void Update () {
		if(isEnemyAllDie){
			timeToShowOverPanel -= Time.deltaTime;
			if(timeToShowOverPanel < 0){
				enemyAllDie();
				isEnemyAllDie = false;
			}
		}
		// Ids: 1 idle, 2 walk, 3 run, 4 attack, 5 attacked; any other state keeps the previous id.
		stateInfo = mAnimator.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.nameHash==Animator.StringToHash("Base Layer.attack")){
			animateID = 4;
		}else if(stateInfo.nameHash==Animator.StringToHash("Base Layer.stand_idle")){
			animateID = 1;
		}else if(stateInfo.nameHash==Animator.StringToHash("Base Layer.stand_walk")){
			animateID = 2;
		}else if(stateInfo.nameHash==Animator.StringToHash("Base Layer.run")){
			animateID = 3;
		}else if(stateInfo.nameHash==Animator.StringToHash("Base Layer.attacked")){
			animateID = 5;
		}
		// shootOn lasts one frame; the shoot flag is cleared then only if the attack state is
		// already playing, otherwise it stays set until the cycle resets.
		if(shootOn){
			if(animateID == 4){
				mAnimator.SetBool("shoot", false);
			}
			shootOn = false;
		}
		// The die flags are cleared once their state starts, so the clip plays once; a dead zombie
		// does no more AI.
		if(isDie){
			if(stateInfo.nameHash==Animator.StringToHash("Base Layer.dieA")){
				mAnimator.SetBool("dieA", false);
			}
			if(stateInfo.nameHash==Animator.StringToHash("Base Layer.dieB")){
				mAnimator.SetBool("dieB", false);
			}
			return;
		}
		if(life <=0 || MyDefine.isStoped){
			return;
		}
		theEnemyTime+=Time.deltaTime;
		if(theFireTime < OneShootTime){
			theFireTime+=Time.deltaTime;
		}
		
		mAnimator.SetFloat("speed", mAgent.desiredVelocity.magnitude);
		dis = Vector3.Distance(mTransform.position, thePlayerTransform.position);
		// Speed bands: 8 beyond 20 units, 4 beyond 5 units, otherwise 2.
		if(dis > 20){
			mAgent.speed = 8;
		}else if(dis > 5){
			mAgent.speed = 4;
		}else{
			mAgent.speed = 2;
		}
		
		// Phases: before findOtherTime it roams, before findPlayerTime it chases, before standTime
		// it stands and attacks, and after that it resets.
		if(theEnemyTime < findOtherTime){
			if(bFindTheOtherFirst){
				// During an attack the new destination waits until the clip has finished
				// (normalizedTime of 1 or more).
				if(animateID == 4){
					if(stateInfo.normalizedTime >= 1){
						mAgent.SetDestination(theOther.position);
						bFindTheOtherFirst = false;
						// Example: findOtherTime 5 and a roll of 17 give findPlayerTime 22. The
						// reset sets findOtherTime to 0 and never sets bFindTheOtherFirst again,
						// so later cycles skip roaming.
						findPlayerTime  = findOtherTime + Random.Range(15,20);
						
					}
				}else{
					mAgent.SetDestination(theOther.position);
					bFindTheOtherFirst = false;
					findPlayerTime  = findOtherTime + Random.Range(15,20);
				}
			}
		}else if(theEnemyTime < findPlayerTime){
			if(animateID == 4){
				if(stateInfo.normalizedTime >= 1){
					mAgent.SetDestination(thePlayerTransform.position);
				}
			}else{
				mAgent.SetDestination(thePlayerTransform.position);
			}
			if(bFindFirst){
				
				bFindFirst = false;
				// standTime is fixed on the first chase frame as the chase end plus
				// standTimeDelay.
				standTime  = findPlayerTime + standTimeDelay;
			}else if(dis <= mAgent.stoppingDistance + 0.1f){
				
				// Reaching the stopping distance jumps the clock to the end of the chase, which
				// starts the stand phase at once.
				theEnemyTime = findPlayerTime;
				mAnimator.SetBool("run", false);
				mAnimator.SetFloat("speed", 0);
			}
		}else if(theEnemyTime < standTime){
			if(bStandFirst){
				
				bStandFirst = false;
				// The first stand frame only clears the path; after that it turns and attacks
				// whenever the player is within fireDistance and theFireTime has reached
				// OneShootTime.
				mAgent.ResetPath();
			}else if(dis < fireDistance){
				RotateTo();
				if(theFireTime >=OneShootTime){
					Shoot();
					theFireTime = 0;
				}
			}
		}else if(theEnemyTime > standTime){
			// The reset restarts the clock; standTime is recomputed on the next chase's first
			// frame because bFindFirst is true again.
			mAgent.ResetPath();
			mAnimator.SetBool("shoot", false);
			theEnemyTime = 0;
			findOtherTime = 0;
			findPlayerTime  = findOtherTime + Random.Range(15,20);
			bStandFirst = true;
			bFindFirst = true;
			animateID = 0;
		}
	}
	/// <summary>
	/// Picks a waypoint pair by which side of x = -65 and z = -67 the player is on, then one of
	/// that pair at random.
	/// </summary>
	void SetTheOther(){
		if(thePlayerTransform.position.x > -65){
			if(thePlayerTransform.position.z > -67){
				if(Random.Range(0,2) == 0){
					theOther = theOther0;
				}else{
					theOther = theOther2;
				}
			}else{
				if(Random.Range(0,2) == 0){
					theOther = theOther1;
				}else{
					theOther = theOther3;
				}
			}
		}else{
			if(thePlayerTransform.position.z > -67){
				if(Random.Range(0,2) == 0){
					theOther = theOther1;
				}else{
					theOther = theOther3;
				}
			}else{
				if(Random.Range(0,2) == 0){
					theOther = theOther0;
				}else{
					theOther = theOther2;
				}
			}
		}
	}

	public void PlayWlakSound(){
	}
	public void PlayRunSound(){
	}
	
	public void ShootTrue(){
		// Distance is checked again here, so a player who has stepped out of range takes no
		// damage; a missing receiver is not an error.
		if(Vector3.Distance(mTransform.position, thePlayerTransform.position) < fireDistance){
			thePlayerTransform.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
		}
	}
	public void ShootFalse(){

	}
	private bool shootOn;
	void Shoot(){
		mAnimator.SetBool("shoot", true);
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(attackSound);
		shootOn = true;
	}
	
	/// <summary>
	/// LookAt is used only to read the yaw toward the player; the turn is then limited to mRotSpeed
	/// degrees per second, and pitch and roll are zeroed.
	/// </summary>
	private void RotateTo () {
		Vector3 oldAngle = mTransform.eulerAngles;
		mTransform.LookAt(thePlayerTransform);
		float to = mTransform.eulerAngles.y;
		float step = mRotSpeed * Time.deltaTime;
		float newY = Mathf.MoveTowardsAngle(oldAngle.y, to, step);
		mTransform.eulerAngles = new Vector3 (0, newY, 0);
	}
	private Transform theLifeBarPosTransform;
	private void Hit(float cut){
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(hitSound);
		// The life bar receives the fraction left before the hit and the fraction lost, for
		// example life 80, full 110 and cut 20 give 0.727 and 0.182.
		theLevel.SetEnemyLifeBar(life * 1f / fullLife, cut / fullLife, theLifeBarPosTransform);
		life -= cut;
	}
	
	void LevelUp(){
		MyDefine.isStoped = true;
		GameObject.FindGameObjectWithTag("Player").BroadcastMessage("GameOver");
		if(mapID == 1){
			// The next level unlocks only when the level played is the highest unlocked one and
			// below 45, so replaying an older level leaves progress unchanged.
			if(PlayerPrefs.GetInt("blockIDMap1",1) == nowLevel && nowLevel < 45){
				PlayerPrefs.SetInt("blockIDMap1", nowLevel+1);
			}
		}else if(mapID == 2){
			if(PlayerPrefs.GetInt("blockIDMap2",1) == nowLevel && nowLevel < 45){
				PlayerPrefs.SetInt("blockIDMap2", nowLevel+1);
			}
		}else if(mapID == 31){
			if(PlayerPrefs.GetInt("blockIDMap31",1) == nowLevel && nowLevel < 45){
				PlayerPrefs.SetInt("blockIDMap31", nowLevel+1);
			}
		}
		
		Level.theLevel.isLevelUp = true;
	}
	void Die(int damage){
		this.gameObject.GetComponent<AudioSource>().PlayOneShot(dieSound);
		mAnimator.SetFloat("speed", 0);
		// A hit above 1000 damage scores 150 with label "l3"; any other hit scores 100 with "l1".
		if(damage > 1000){
			Level.theLevel.AddScore(150);
			ShowScore("l3");
		}else{
			Level.theLevel.AddScore(100);
			ShowScore("l1");
		}
		

		
		if(Random.Range(0,2) == 1){
			mAnimator.SetBool("dieA", true);
		}else{
			mAnimator.SetBool("dieB", true);
		}
		isDie = true;
		enemyNumNow--;
		mAgent.Stop();
		// The object lives 5 more seconds, which leaves time for the death animation and the 2 s
		// over-panel delay.
		Destroy(this.gameObject, 5);
		
		if(enemyNumNow <= 0 && Enemy.enemyNumNow <=0 && Level.theLevel.isEnemyAllAppear){
			isEnemyAllDie = true;
		}
	}
	private void enemyAllDie(){
		// Maps below 4 and map 31 level up; every other map shows the buy panel instead.
		if(mapID < 4 || mapID == 31){
			LevelUp();
		}else{
			Level.theLevel.ShowBuyPanel();
		}
	}
	
	private void ShowScore( string name){
		// The label appears one unit above the zombie.
		ScoreLabel.theScoreLabel.Show(mTransform.position + new Vector3(0,1,0), name);
	}
}
