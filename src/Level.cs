/*
 * Runs one play session of a shooting level. Awake copies the chosen level and map from MyDefine,
 * resets the shared static counters and score, and places the player at a random born point. Start
 * collects eight enemy spawn points and sets the countdown from the map and level, or spawns the
 * first wave on wave maps (4, 5, 6, 61). Each frame Update spawns timed maps' enemies in once-only
 * stages until isEnemyAllAppear is set, runs the countdown, and after isLevelUp saves a best score
 * and counts leftover seconds into points. Other components feed back health, enemy-hit bars,
 * score and game over through the public methods, and scores and money are written to PlayerPrefs.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
    /// <summary>
    /// Regular enemy prefabs. Every spawn picks one with Random.Range(0, Length), so the array must
    /// hold at least one prefab or the index throws.
    /// </summary>
    public GameObject[] theEnemy;

    /// <summary>
    /// Zombie prefabs, picked the same way; zombie spawns raise Zombie.enemyNumNow instead of
    /// Enemy.enemyNumNow.
    /// </summary>
    public GameObject[] zombieEnemy;
    /// <summary>
    /// Eight spawn points filled in Start. Every spawner indexes into this array, so it has to be
    /// filled before any spawn; Start fills it before it calls GenerateOneWave.
    /// </summary>
    private Transform[] EnemyBornPoses = new Transform[8];
    /// <summary>
    /// Time.time when Start ran. The stage timers in Update and the one-off life-bar hiding measure
    /// elapsed time from here.
    /// </summary>
    private float beginTime;


    private bool isOk;

    /// <summary>
    /// One flag per spawn stage in Update. Each flag makes its stage fire once. The same ten flags
    /// serve every map branch, because only one branch runs in a session.
    /// </summary>
    private bool isFirstTwo;
    private bool isSecondTwo;
    private bool isThirdTwo;
    private bool isFourthTwo;
    private bool isFifthTwo;
    private bool isSixTwo;
    private bool isSevenTwo;
    private bool isEightTwo;
    private bool isNineTwo;
    private bool isTenTwo;

    /// <summary>
    /// Whole seconds shown on the time label. During the countdown it drops by one each time
    /// theTimeLeft falls below it. After a win it is counted down into score, and it is also
    /// multiplied into the saved score.
    /// </summary>
    private int labelTime = 90;

    public UILabel theTimeLabel;

    /// <summary>
    /// Seconds remaining as a float, lowered every frame on timed maps only. ShowFailPanel reads it
    /// to pick the "Time Up" title, so on wave maps it stays at 90 and that title never shows.
    /// </summary>
    private float theTimeLeft = 90f;
    /// <summary>
    /// Once true, Update returns right after the fall check, so spawning, the countdown, scoring
    /// and the hit bar all stop.
    /// </summary>
    private bool timeUp = false;

    public UILabel levelLabel;


    public GameObject failPanel;


    /// <summary>
    /// Points per leftover second in the win score, and also the step added on each tick while
    /// those seconds are counted into the displayed score.
    /// </summary>
    private int scorePerSecond = 10;

    /// <summary>
    /// Static so other code can reach the score label without a Level reference; Start finds it by
    /// the object name "Score".
    /// </summary>
    public static UILabel theScoreLabel;

    /// <summary>
    /// Makes the win bookkeeping (score save, ad, sound, panel) run only in the first frame that
    /// isLevelUp is true, while the time drain goes on in later frames.
    /// </summary>
    private bool saveTheLevelScore = false;

    /// <summary>
    /// Scratch vector for a world position converted to UI coordinates. SetEnemyLifeBar and Update
    /// both write it before placing enemyLifeBar.
    /// </summary>
    private Vector3 labelPosNGUI = Vector3.zero;

    public UISlider theSlider;


    public UISlider enemyLifeBar;
    private Camera theCamera;
    private Vector3 pos = Vector3.zero;

    /// <summary>
    /// Screen-to-UI scale factors set in Start as 800/Screen.width and 480/Screen.height. For
    /// example, on a 1600-pixel-wide screen the factor is 0.5, so screen x 1600 becomes 800, and
    /// after the -400 offset it becomes 400. The UI x range is therefore -400 to 400.
    /// </summary>
    private float screenWidthR;
    private float screenHeightR;


    /// <summary>
    /// While false, Update still plays ambient sounds and hides the bar, but returns before
    /// spawning, the countdown and win handling.
    /// </summary>
    public bool guideOk = true;

    /// <summary>
    /// Hit-bar state: isShow keeps the enemy bar following its target, and showOldTime measures how
    /// long it has been shown since the last hit.
    /// </summary>
    private bool isShow = false;
    private float showOldTime = 0;

    /// <summary>
    /// Slider value that the enemy bar jumps to 0.1 s after a hit, set by SetEnemyLifeBar as
    /// oldLife minus deltaLife.
    /// </summary>
    private float newLife;

    private Transform theEnemyTransform;

    /// <summary>
    /// Static handle to the running Level, set in Awake so other components can call AddScore,
    /// SetLife and the rest.
    /// </summary>
    public static Level theLevel;

    /// <summary>
    /// Public flag. Once it is true, Update stops the countdown and runs the win bookkeeping and
    /// the leftover-time drain.
    /// </summary>
    public bool isLevelUp = false;

    /// <summary>
    /// Frame-time accumulator for the drain. It is reset to zero on each tick, so at most one tick
    /// happens per frame.
    /// </summary>
    private float timeCounter = 0;
    /// <summary>
    /// One leftover second is drained every 0.04 s, which is about 25 per real second at high frame
    /// rates. For example, labelTime 40 gives 41 ticks (40 down to 0), about 1.64 s.
    /// </summary>
    private float secondToScoreTime = 0.04f;

    /// <summary>
    /// Copied from MyDefine in Awake. nowLevel chooses how many stages run and how much extra time
    /// is given; mapID chooses the spawner family, the timer mode and the score keys.
    /// </summary>
    private int nowLevel = 0;
    private int mapID = 0;

    /// <summary>
    /// Candidate player start points. Awake picks one at random, so the array must not be empty.
    /// </summary>
    public Transform[] bornPositions;

    public GameObject player;

    private int playerBornPositionID;

    private Transform playerTransfrom;

    /// <summary>
    /// Runs before any Start, so the statics are reset before other objects in the scene begin. The
    /// static counters and score keep their values across scene loads, which is why they are
    /// cleared here on every entry.
    /// </summary>
    private void Awake()
    {
        nowLevel = MyDefine.nowLevel;
        mapID = MyDefine.mapID;

        theLevel = this;
        Enemy.enemyNumNow = 0;
        Enemy.headShooteNum = 0;
        Level.scoreInThisLevel = 0;
        MyDefine.isStoped = false;
        // Time.timeScale is global, so setting it to 1 undoes any pause left over from an earlier
        // scene.
        Time.timeScale = 1;
        Enemy.enemyNumNow = 0;
        EnemyMap3.enemyNumNow = 0;
        Zombie.enemyNumNow = 0;

        // The player object must exist with the "Player" tag; Update reads playerTransfrom every
        // frame.
        player = GameObject.FindGameObjectWithTag("Player");
        // Random.Range with ints excludes the upper bound, so every index of bornPositions can be
        // picked.
        playerBornPositionID = Random.Range(0, bornPositions.Length);
        playerTransfrom = player.transform;
        playerTransfrom.position = bornPositions[playerBornPositionID].position;
        // If an object tagged "Music" exists, it is destroyed and MyDefine.sceneMusicOn is
        // cleared.
        if (GameObject.FindGameObjectWithTag("Music") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("Music"));
            MyDefine.sceneMusicOn = false;
        }

    }

    /// <summary>
    /// Start runs after every Awake in the scene, so the tagged and named objects it looks up are
    /// already set up.
    /// </summary>
    void Start()
    {
        Ads.instance.HideBanner();
        gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
        // DontRequireReceiver makes the broadcast silent when no script on the player handles
        // SetVolum.
        GameObject.FindGameObjectWithTag("Player").BroadcastMessage("SetVolum", MyDefine.volumn, SendMessageOptions.DontRequireReceiver);
        // Maps 3 and 6 take the first eight objects tagged "TargetHide" as spawn points. There
        // must be at least eight, or the loop throws.
        if (mapID == 3 || mapID == 6)
        {
            GameObject[] theBornPos = GameObject.FindGameObjectsWithTag("TargetHide");
            for (int i = 0; i < 8; i++)
            {
                EnemyBornPoses[i] = theBornPos[i].transform;
            }
        }
        else
        {
            // Other maps use the children Target1 to Target8 of the object tagged "EnemyBornPos".
            // A missing child makes Find return null, and reading .transform on it throws.
            GameObject goTarget = GameObject.FindGameObjectWithTag("EnemyBornPos");
            EnemyBornPoses[0] = goTarget.transform.Find("Target1").transform;
            EnemyBornPoses[1] = goTarget.transform.Find("Target2").transform;
            EnemyBornPoses[2] = goTarget.transform.Find("Target3").transform;
            EnemyBornPoses[3] = goTarget.transform.Find("Target4").transform;
            EnemyBornPoses[4] = goTarget.transform.Find("Target5").transform;
            EnemyBornPoses[5] = goTarget.transform.Find("Target6").transform;
            EnemyBornPoses[6] = goTarget.transform.Find("Target7").transform;
            EnemyBornPoses[7] = goTarget.transform.Find("Target8").transform;
        }

        beginTime = Time.time;
        // Shows the default 90 and then steps labelTime to 89. Timed maps overwrite both values
        // below, so the 89 lasts only on wave maps, where the time label is then disabled.
        theTimeLabel.text = string.Empty + labelTime;
        labelTime--;
        levelLabel.text = "L" + nowLevel;
        theCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // Ratios that map screen pixels onto an 800 by 480 UI space centred at the origin; they
        // are used by both hit-bar placement paths.
        screenWidthR = 800f / Screen.width;
        screenHeightR = 480f / Screen.height;
        // The enemy bar starts hidden; Update hides it once more 0.1 s after start.
        enemyLifeBar.transform.Find("Foreground").GetComponent<UISprite>().enabled = false;
        theScoreLabel = GameObject.Find("Score").GetComponent<UILabel>();

        // Extra seconds that shrink as the level rises: 50 below level 3, 30 below 10, 20 below
        // 20, 10 below 30, then 0. For example, map 2 at level 12 gets 65 + 20 = 85 seconds.
        int addTime = 0;
        if (nowLevel < 3)
        {
            addTime += 50;
        }
        else if (nowLevel < 10)
        {
            addTime += 30;
        }
        else if (nowLevel < 20)
        {
            addTime += 20;
        }
        else if (nowLevel < 30)
        {
            addTime += 10;
        }
        else
        {
            addTime += 0;
        }
        // Base time per timed map: 100 for map 1, 65 for map 2, and 75 for maps 3 and 31.
        // labelTime and theTimeLeft start equal, so the countdown shows the first number after one
        // frame.
        if (mapID == 1)
        {
            labelTime = 100 + addTime;
            theTimeLeft = 100 + addTime;
        }
        else if (mapID == 2)
        {
            labelTime = 65 + addTime;
            theTimeLeft = 65 + addTime;
        }
        else if (mapID == 3)
        {
            labelTime = 75 + addTime;
            theTimeLeft = 75 + addTime;
        }
        else if (mapID == 31)
        {
            labelTime = 75 + addTime;
            theTimeLeft = 75 + addTime;
        }
        else if (mapID == 4)
        {
            GenerateOneWave();
            GameObject.Find("Time").GetComponent<UILabel>().enabled = false;
            GameObject.Find("ButtonAddLife").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("Background").GetComponent<UISprite>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("AddNum").GetComponent<UILabel>().enabled = true;
            GameObject.Find("ClockBackground").GetComponent<UISprite>().enabled = false;
        }
        else if (mapID == 5)
        {
            GenerateOneWave();
            GameObject.Find("Time").GetComponent<UILabel>().enabled = false;
            GameObject.Find("ButtonAddLife").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("Background").GetComponent<UISprite>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("AddNum").GetComponent<UILabel>().enabled = true;
            GameObject.Find("ClockBackground").GetComponent<UISprite>().enabled = false;
        }
        else if (mapID == 6)
        {
            GenerateOneWave();
            GameObject.Find("Time").GetComponent<UILabel>().enabled = false;
            GameObject.Find("ButtonAddLife").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("Background").GetComponent<UISprite>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("AddNum").GetComponent<UILabel>().enabled = true;
            GameObject.Find("ClockBackground").GetComponent<UISprite>().enabled = false;
        }
        else if (mapID == 61)
        {
            GenerateOneWave();
            GameObject.Find("Time").GetComponent<UILabel>().enabled = false;
            GameObject.Find("ButtonAddLife").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("Background").GetComponent<UISprite>().enabled = true;
            GameObject.Find("ButtonAddLife").transform.Find("AddNum").GetComponent<UILabel>().enabled = true;
            GameObject.Find("ClockBackground").GetComponent<UISprite>().enabled = false;
        }

        // Only the timed maps start with isEnemyAllAppear false, so only they enter the staged
        // spawning in Update; wave maps skip it from the first frame.
        if (mapID == 1 || mapID == 2 || mapID == 3 || mapID == 31)
        {
            isEnemyAllAppear = false;
        }
        else
        {
            isEnemyAllAppear = true;
        }

        MyDefine.isBack = true;
    }

    /// <summary>
    /// Draws one of spawn points 0 to 5 at random until one lies more than dis from the player,
    /// then spawns a zombie there. At least one of those six points must be that far away for the
    /// loop to end.
    /// </summary>
    void GenerateAZombieMap1(int dis)
    {
        while (true)
        {
            int index = Random.Range(0, 6);
            if (Vector3.Distance(EnemyBornPoses[index].position, player.transform.position) > dis)
            {
                Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[index].position, Quaternion.identity);
                Zombie.enemyNumNow++;
                return;
            }
        }
    }

    /// <summary>
    /// Same retry loop as GenerateAZombieMap1 but for a regular enemy; points 6 and 7 are never
    /// chosen here.
    /// </summary>
    void GenerateAEnemyMap1(int dis)
    {
        while (true)
        {
            int index = Random.Range(0, 6);
            if (Vector3.Distance(EnemyBornPoses[index].position, player.transform.position) > dis)
            {
                Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[index].position, Quaternion.identity);
                Enemy.enemyNumNow++;
                break;
            }
        }
    }

    /// <summary>
    /// Checks only the even points 0, 2, 4 and 6 and spawns at the one closest to the player.
    /// oldDis starts at 1000, so if every point is farther than that, index 0 is used.
    /// </summary>
    void GenerateANearestEnemyMap1()
    {
        float oldDis = 1000;
        float dis;
        int index = 0;
        for (int i = 0; i < 8; i += 2)
        {
            dis = Vector3.Distance(EnemyBornPoses[i].position, player.transform.position);
            if (dis < oldDis)
            {
                index = i;
                oldDis = dis;
            }
        }
        // On map 4 the enemy receives the current wave through SetEnemy; on other maps no setup
        // call is made.
        if (mapID == 4)
        {
            GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[index].position, Quaternion.identity) as GameObject;
            go.GetComponent<Enemy>().SetEnemy(wave);
        }
        else
        {
            Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[index].position, Quaternion.identity);
        }
        Enemy.enemyNumNow++;
    }

    /// <summary>
    /// Chooses a spawn point from which side of x = -1.7 and z = -0.6 the player is on. For
    /// example, a player at x = 0, z = -2 gets point 1, 4 or 5 with equal chance. The counter is
    /// raised before the spawn, whichever branch is taken.
    /// </summary>
    void GenerateAnEnemyMap2()
    {
        Enemy.enemyNumNow++;
        if (player.transform.position.x > -1.7)
        {

            if (player.transform.position.z > -0.6f)
            {
                if (Random.Range(0, 2) == 0)
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity);
                }
            }
            else
            {
                int randomNum = Random.Range(0, 3);

                if (randomNum == 0)
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[1].position, Quaternion.identity);
                }
                else if (randomNum == 1)
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity);
                }
                else
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[5].position, Quaternion.identity);
                }
            }
        }
        else
        {
            if (player.transform.position.z > -0.6f)
            {
                if (Random.Range(0, 2) == 0)
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity);
                }
            }
            else
            {
                int randomNum = Random.Range(0, 2);

                if (randomNum == 0)
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity);
                }

            }
        }
    }


    /// <summary>
    /// Zombie version of GenerateAnEnemyMap2, with the same x/z split and the same spawn points; it
    /// raises Zombie.enemyNumNow.
    /// </summary>
    void GenerateAnZombieMap2()
    {
        Zombie.enemyNumNow++;
        if (player.transform.position.x > -1.7)
        {

            if (player.transform.position.z > -0.6f)
            {
                if (Random.Range(0, 2) == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity);
                }
            }
            else
            {
                int randomNum = Random.Range(0, 3);

                if (randomNum == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[1].position, Quaternion.identity);
                }
                else if (randomNum == 1)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity);
                }
                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[5].position, Quaternion.identity);
                }
            }
        }
        else
        {
            if (player.transform.position.z > -0.6f)
            {
                if (Random.Range(0, 2) == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity);
                }
            }
            else
            {
                int randomNum = Random.Range(0, 2);

                if (randomNum == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity);
                }

            }
        }
    }

    /// <summary>
    /// Spawns at any of the eight points with equal chance. The count goes to
    /// EnemyMap3.enemyNumNow, which map 3's later stages and map 6 read.
    /// </summary>
    void GenerateAEnemyMap3()
    {
        Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[Random.Range(0, 8)].position, Quaternion.identity);
        EnemyMap3.enemyNumNow++;
    }

    /// <summary>
    /// Starts the scan at a random index from 0 to 2 and spawns at the point farthest from the
    /// player among that index through 7. For example, a start of 2 gives candidates 2 to 7. oldDis
    /// starts at 0, so any point with positive distance can win.
    /// </summary>
    void GenerateAnEnemyMap31()
    {
        Enemy.enemyNumNow++;
        float oldDis = 0;
        float dis;
        int index = 0;
        for (int i = Random.Range(0, 3); i < 8; i++)
        {
            dis = Vector3.Distance(EnemyBornPoses[i].position, player.transform.position);
            if (dis > oldDis)
            {
                index = i;
                oldDis = dis;
            }
        }
        Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[index].position, Quaternion.identity);
    }


    /// <summary>
    /// Zombie spawner for map 31. It uses the same quadrant rule and spawn points as the map 2
    /// spawners.
    /// </summary>
    void GenerateAnZombieMap31()
    {
        Zombie.enemyNumNow++;
        if (player.transform.position.x > -1.7)
        {

            if (player.transform.position.z > -0.6f)
            {
                if (Random.Range(0, 2) == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity);
                }
            }
            else
            {
                int randomNum = Random.Range(0, 3);

                if (randomNum == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[1].position, Quaternion.identity);
                }
                else if (randomNum == 1)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity);
                }
                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[5].position, Quaternion.identity);
                }
            }
        }
        else
        {
            if (player.transform.position.z > -0.6f)
            {
                if (Random.Range(0, 2) == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity);
                }
            }
            else
            {
                int randomNum = Random.Range(0, 2);

                if (randomNum == 0)
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity);
                }

                else
                {
                    Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity);
                }

            }
        }
    }
    /// <summary>
    /// One-shot flag for hiding the enemy bar foreground 0.1 s after start.
    /// </summary>
    bool dispearEnemyLifeBar = false;
    /// <summary>
    /// Number of waves spawned so far. GenerateOneWave reads it before raising it, so the first
    /// call builds wave 0, and the label shows wave + 1.
    /// </summary>
    private int wave = 0;
    [HideInInspector]
    public bool isEnemyAllAppear = false;
    /// <summary>
    /// Order matters here. The fall check comes before the timeUp return, so falling still leaves
    /// the scene after time runs out. The guideOk return comes before spawning and win handling.
    /// </summary>
    void Update()
    {
        // A player below y = -3 sends the game back to the "menu" scene with panel 0.
        if (playerTransfrom.position.y < -3)
        {
            MyDefine.panelID = 0;
            Application.LoadLevel("menu");
        }
        if (timeUp)
        {
            return;
        }

        // Plays one of the first four random clips every 5 s, so theRandomSound must hold at least
        // four clips.
        playRandomSoundTime += Time.deltaTime;
        if (playRandomSoundTime > 5f)
        {
            gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
            gameObject.GetComponent<AudioSource>().PlayOneShot(theRandomSound[Random.Range(0, 4)]);
            playRandomSoundTime = 0;
        }
        if (dispearEnemyLifeBar == false && Time.time - beginTime > 0.1f)
        {
            enemyLifeBar.transform.Find("Foreground").GetComponent<UISprite>().enabled = false;
            dispearEnemyLifeBar = true;
        }
        if (!guideOk)
        {
            return;
        }
        // Staged spawning for timed maps. Each stage waits for its time since Start, for some
        // level threshold and often for a cap on live enemies, runs once, and the stage that
        // matches the level ends the staging.
        if (!isEnemyAllAppear)
        {
            // Map 1 stages fire immediately, then at 8, 18, 23, 27, 30 and 35 s. For example, at
            // level 10, stage 3 does not end the staging (10 > 7). Stage 4 then waits for 23 s and
            // fewer than five live enemies, and ends the staging because 10 <= 15.
            if (mapID == 1)
            {
                // The first stage places one enemy at the nearest even point and one at least 15
                // units away.
                if (!isFirstTwo)
                {
                    GenerateANearestEnemyMap1();
                    GenerateAEnemyMap1(15);
                    isFirstTwo = true;
                }
                if (Time.time - beginTime > 8f && !isSecondTwo)
                {
                    GenerateAEnemyMap1(20);
                    GenerateAEnemyMap1(20);
                    // Zombies join the second stage from level 3 on.
                    if (nowLevel > 2)
                        GenerateAZombieMap1(20);

                    isSecondTwo = true;


                }

                if (Time.time - beginTime > 18f && !isThirdTwo)
                {
                    GenerateAEnemyMap1(20);
                    GenerateAEnemyMap1(20);
                    isThirdTwo = true;
                    if (nowLevel <= 7)
                        isEnemyAllAppear = true;
                }

                // Because of the live-count cap, this stage can fire well after 23 s if the player
                // keeps more enemies alive.
                if (nowLevel > 7 && Time.time - beginTime > 23f && Enemy.enemyNumNow < 5 && !isFourthTwo)
                {
                    GenerateAEnemyMap1(20);
                    if (nowLevel > 20)
                    {
                        GenerateAEnemyMap1(20);
                    }
                    isFourthTwo = true;
                    if (nowLevel <= 15)
                        isEnemyAllAppear = true;

                }

                if (nowLevel > 15 && Time.time - beginTime > 27f && Enemy.enemyNumNow < 5 && !isFifthTwo)
                {
                    GenerateAEnemyMap1(20);
                    if (nowLevel > 25)
                    {
                        GenerateAEnemyMap1(20);
                    }
                    isFifthTwo = true;
                    if (nowLevel <= 20)
                        isEnemyAllAppear = true;

                }

                // From this stage on, the cap is "<= 5" or "<= 6" instead of "< 5", so one more
                // live enemy is allowed.
                if (nowLevel > 20 && Time.time - beginTime > 30f && Enemy.enemyNumNow <= 5 && !isSixTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAEnemyMap1(20);
                    }
                    GenerateAEnemyMap1(20);
                    isSixTwo = true;
                    GenerateAZombieMap1(20);
                    if (nowLevel <= 25)
                        isEnemyAllAppear = true;
                }
                if (nowLevel > 25 && Time.time - beginTime > 35f && Enemy.enemyNumNow <= 6 && !isSevenTwo)
                {
                    if (nowLevel > 30)
                    {
                        GenerateAEnemyMap1(20);
                    }
                    GenerateAEnemyMap1(20);
                    isSevenTwo = true;
                    if (nowLevel <= 35)
                        isEnemyAllAppear = true;
                }

                // Stages eight and nine have no time condition. Each fires as soon as the live
                // count allows it once the stage before it has run.
                if (nowLevel > 35 && isSevenTwo && Enemy.enemyNumNow <= 6 && !isEightTwo)
                {
                    GenerateAEnemyMap1(20);
                    GenerateAEnemyMap1(20);
                    isEightTwo = true;
                    if (nowLevel <= 40)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 40 && isEightTwo && Enemy.enemyNumNow <= 6 && !isNineTwo)
                {
                    GenerateAEnemyMap1(20);
                    GenerateAEnemyMap1(20);
                    isNineTwo = true;
                    if (nowLevel <= 45)
                        isEnemyAllAppear = true;
                }
            }

            else if (mapID == 2)
            {
                // Map 2 stages fire immediately, then at 6, 15, 18, 21, 25 and 30 s, with a cap of
                // four or five live enemies. Level 5 and below end after the third stage.
                if (!isFirstTwo)
                {
                    GenerateAnEnemyMap2();
                    isFirstTwo = true;
                }

                if (Time.time - beginTime > 6f && !isSecondTwo)
                {
                    GenerateAnEnemyMap2();
                    GenerateAnEnemyMap2();
                    if (nowLevel > 2)
                        GenerateAnZombieMap2();
                    isSecondTwo = true;
                }

                if (Time.time - beginTime > 15f && !isThirdTwo)
                {
                    GenerateAnEnemyMap2();
                    GenerateAnEnemyMap2();
                    isThirdTwo = true;
                    if (nowLevel <= 5)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 5 && Time.time - beginTime > 18f && Enemy.enemyNumNow < 4 && !isFourthTwo)
                {
                    if (nowLevel > 20)
                    {
                        GenerateAnEnemyMap2();
                    }
                    GenerateAnEnemyMap2();
                    isFourthTwo = true;
                    if (nowLevel <= 15)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 15 && Time.time - beginTime > 21f && Enemy.enemyNumNow < 4 && !isFifthTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAnEnemyMap2();
                    }
                    GenerateAnEnemyMap2();
                    isFifthTwo = true;
                    if (nowLevel <= 20)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 20 && Time.time - beginTime > 25f && Enemy.enemyNumNow <= 4 && !isSixTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAnEnemyMap2();
                    }
                    GenerateAnEnemyMap2();
                    isSixTwo = true;
                    if (nowLevel <= 25)
                        isEnemyAllAppear = true;
                }
                if (nowLevel > 25 && Time.time - beginTime > 30f && Enemy.enemyNumNow <= 5 && !isSevenTwo)
                {
                    GenerateAnEnemyMap2();
                    if (nowLevel > 30)
                    {
                        GenerateAnEnemyMap2();
                    }
                    isSevenTwo = true;
                    GenerateAnZombieMap2();
                    if (nowLevel <= 35)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 35 && isSevenTwo && Enemy.enemyNumNow <= 5 && !isEightTwo)
                {
                    GenerateAnEnemyMap2();
                    GenerateAnEnemyMap2();
                    isEightTwo = true;
                    if (nowLevel <= 40)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 40 && isEightTwo && Enemy.enemyNumNow <= 5 && !isNineTwo)
                {
                    GenerateAnEnemyMap2();
                    GenerateAnEnemyMap2();
                    isNineTwo = true;
                    if (nowLevel <= 45)
                        isEnemyAllAppear = true;
                }
            }
            else if (mapID == 3)
            {
                // Map 3 uses the same timing as map 2 but spawns only regular enemies through
                // GenerateAEnemyMap3.
                if (!isFirstTwo)
                {
                    GenerateAEnemyMap3();
                    isFirstTwo = true;
                }
                if (Time.time - beginTime > 6f && !isSecondTwo)
                {
                    GenerateAEnemyMap3();
                    GenerateAEnemyMap3();
                    isSecondTwo = true;
                }

                if (Time.time - beginTime > 15f && !isThirdTwo)
                {
                    GenerateAEnemyMap3();
                    GenerateAEnemyMap3();
                    isThirdTwo = true;
                    if (nowLevel <= 5)
                        isEnemyAllAppear = true;
                }

                // Map 3 limits its stages by EnemyMap3's own counter, because GenerateAEnemyMap3
                // raises that counter and not Enemy's.
                if (nowLevel > 5 && Time.time - beginTime > 18f && EnemyMap3.enemyNumNow < 4 && !isFourthTwo)
                {
                    if (nowLevel > 20)
                    {
                        GenerateAEnemyMap3();
                    }
                    GenerateAEnemyMap3();
                    isFourthTwo = true;
                    if (nowLevel <= 15)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 15 && Time.time - beginTime > 21f && EnemyMap3.enemyNumNow < 4 && !isFifthTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAEnemyMap3();
                    }
                    GenerateAEnemyMap3();
                    isFifthTwo = true;
                    if (nowLevel <= 20)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 20 && Time.time - beginTime > 25f && EnemyMap3.enemyNumNow <= 4 && !isSixTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAEnemyMap3();
                    }
                    GenerateAEnemyMap3();
                    isSixTwo = true;
                    if (nowLevel <= 25)
                        isEnemyAllAppear = true;
                }
                if (nowLevel > 25 && Time.time - beginTime > 30f && EnemyMap3.enemyNumNow <= 5 && !isSevenTwo)
                {
                    GenerateAEnemyMap3();
                    if (nowLevel > 30)
                    {
                        GenerateAEnemyMap3();
                    }
                    isSevenTwo = true;
                    if (nowLevel <= 35)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 35 && isSevenTwo && EnemyMap3.enemyNumNow <= 5 && !isEightTwo)
                {
                    GenerateAEnemyMap3();
                    GenerateAEnemyMap3();
                    isEightTwo = true;
                    if (nowLevel <= 40)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 40 && isEightTwo && EnemyMap3.enemyNumNow <= 5 && !isNineTwo)
                {
                    GenerateAEnemyMap3();
                    GenerateAEnemyMap3();
                    isNineTwo = true;
                    if (nowLevel <= 45)
                        isEnemyAllAppear = true;
                }
            }
            else if (mapID == 31)
            {
                // Map 31 uses map 2's timing and level thresholds, with GenerateAnEnemyMap31 for
                // enemies and GenerateAnZombieMap31 for zombies.
                if (!isFirstTwo)
                {
                    GenerateAnEnemyMap31();
                    isFirstTwo = true;
                }

                if (Time.time - beginTime > 6f && !isSecondTwo)
                {
                    GenerateAnEnemyMap31();
                    GenerateAnEnemyMap31();
                    if (nowLevel > 2)
                        GenerateAnZombieMap31();
                    isSecondTwo = true;


                }

                if (Time.time - beginTime > 15f && !isThirdTwo)
                {
                    GenerateAnEnemyMap31();
                    GenerateAnEnemyMap31();
                    isThirdTwo = true;
                    if (nowLevel <= 5)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 5 && Time.time - beginTime > 18f && Enemy.enemyNumNow < 4 && !isFourthTwo)
                {
                    if (nowLevel > 20)
                    {
                        GenerateAnEnemyMap31();
                    }
                    GenerateAnEnemyMap31();
                    isFourthTwo = true;
                    if (nowLevel <= 15)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 15 && Time.time - beginTime > 21f && Enemy.enemyNumNow < 4 && !isFifthTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAnEnemyMap31();
                    }
                    GenerateAnEnemyMap31();
                    isFifthTwo = true;
                    if (nowLevel <= 20)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 20 && Time.time - beginTime > 25f && Enemy.enemyNumNow <= 4 && !isSixTwo)
                {
                    if (nowLevel > 25)
                    {
                        GenerateAnEnemyMap31();
                    }
                    GenerateAnEnemyMap31();
                    isSixTwo = true;
                    if (nowLevel <= 25)
                        isEnemyAllAppear = true;
                }
                if (nowLevel > 25 && Time.time - beginTime > 30f && Enemy.enemyNumNow <= 5 && !isSevenTwo)
                {
                    GenerateAnEnemyMap31();
                    if (nowLevel > 30)
                    {
                        GenerateAnEnemyMap31();
                    }
                    isSevenTwo = true;
                    GenerateAnZombieMap31();
                    if (nowLevel <= 35)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 35 && isSevenTwo && Enemy.enemyNumNow <= 5 && !isEightTwo)
                {
                    GenerateAnEnemyMap31();
                    GenerateAnEnemyMap31();
                    isEightTwo = true;
                    if (nowLevel <= 40)
                        isEnemyAllAppear = true;
                }

                if (nowLevel > 40 && isEightTwo && Enemy.enemyNumNow <= 5 && !isNineTwo)
                {
                    GenerateAnEnemyMap31();
                    GenerateAnEnemyMap31();
                    isNineTwo = true;
                    if (nowLevel <= 45)
                        isEnemyAllAppear = true;
                }
            }
        }
        // Win handling. The save block runs once, and the drain below runs each frame until
        // labelTime goes below 0.
        if (isLevelUp)
        {
            if (!saveTheLevelScore)
            {
                saveTheLevelScore = true;
                // Saved score is the kill score, plus ten points per leftover second, plus five
                // per life point. For example, 1200 points with 30 s and life 80 gives 1200 + 300
                // + 400 = 1900.
                int theSaveScore = scoreInThisLevel + labelTime * scorePerSecond + lifeLeft * 5;
                secondsLeft = labelTime;
                if (Ads.instance.HasAD())
                {
                    Ads.instance.ShowGameOverAD();
                }
                // The panel appears after a 0.5 s Invoke delay, not in this frame.
                Invoke("ShowWinPanel", 0.5f);
                gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
                gameObject.GetComponent<AudioSource>().PlayOneShot(winSound);
                // Keeps the best score per level and map. The map total changes by the difference,
                // so raising a best from 1500 to 1900 adds 400 to the total. Wave maps store
                // nothing here.
                if (mapID == 1)
                {
                    int oldScore = PlayerPrefs.GetInt("score" + nowLevel, 0);
                    if (oldScore < theSaveScore)
                    {
                        PlayerPrefs.SetInt("score" + nowLevel, theSaveScore);
                        PlayerPrefs.SetInt("total1", PlayerPrefs.GetInt("total1", 0) + theSaveScore - oldScore);
                    }
                }
                else if (mapID == 2)
                {
                    int oldScore = PlayerPrefs.GetInt("scoreMapTwo" + nowLevel, 0);
                    if (oldScore < theSaveScore)
                    {
                        PlayerPrefs.SetInt("scoreMapTwo" + nowLevel, theSaveScore);
                        PlayerPrefs.SetInt("total2", PlayerPrefs.GetInt("total2", 0) + theSaveScore - oldScore);
                    }

                }
                else if (mapID == 3)
                {
                    int oldScore = PlayerPrefs.GetInt("scoreMapThree" + nowLevel, 0);
                    if (oldScore < theSaveScore)
                    {
                        PlayerPrefs.SetInt("scoreMapThree" + nowLevel, theSaveScore);
                        PlayerPrefs.SetInt("total3", PlayerPrefs.GetInt("total3", 0) + theSaveScore - oldScore);
                    }
                }
                else if (mapID == 31)
                {
                    int oldScore = PlayerPrefs.GetInt("scoreMapThreeOne" + nowLevel, 0);
                    if (oldScore < theSaveScore)
                    {
                        PlayerPrefs.SetInt("scoreMapThreeOne" + nowLevel, theSaveScore);
                        PlayerPrefs.SetInt("total31", PlayerPrefs.GetInt("total31", 0) + theSaveScore - oldScore);
                    }
                }
            }
            // Counts leftover seconds into the displayed score. Each tick shows labelTime, lowers
            // it and adds scorePerSecond. For example, labelTime 30 makes 31 ticks, adding 310 to
            // scoreInThisLevel after theSaveScore was already computed.
            if (labelTime >= 0)
            {
                timeCounter += Time.deltaTime;
                if (timeCounter >= secondToScoreTime)
                {
                    timeCounter = 0f;
                    theTimeLabel.text = string.Empty + labelTime--;
                    scoreInThisLevel += scorePerSecond;
                    theScoreLabel.text = string.Empty + scoreInThisLevel;
                }
            }
        }
        else
        {
            // Countdown for timed maps only. mapID < 4 covers maps 1, 2 and 3, and map 31 is added
            // by hand.
            if (mapID < 4 || mapID == 31)
            {
                theTimeLeft -= Time.deltaTime;

                // The label shows the rounded-up time. For example, when theTimeLeft drops to
                // 84.98, which is below 85, the label shows 85 and labelTime becomes 84.
                if (theTimeLeft < labelTime)
                {
                    theTimeLabel.text = string.Empty + labelTime--;
                }
                if (theTimeLeft <= 0f)
                {
                    timeUp = true;
                    // Running out of time is handled as death: 1000 damage goes through the
                    // player's health, which starts GameOver and the fail panel.
                    GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>().ApplyDamage(1000);
                }
            }
        }



        // For 0.5 s after the last hit, the enemy bar follows the enemy, converting its world
        // position to UI coordinates each frame.
        if (isShow)
        {
            showOldTime += Time.deltaTime;
            pos = theEnemyTransform.position;
            labelPosNGUI = theCamera.WorldToScreenPoint(pos);
            labelPosNGUI.x = -400 + labelPosNGUI.x * screenWidthR;
            labelPosNGUI.y = -240 + labelPosNGUI.y * screenHeightR;


            enemyLifeBar.transform.localPosition = labelPosNGUI;   //设置NGUI坐标
            // The bar shows the pre-hit value for the first 0.1 s, then jumps to the post-hit
            // value.
            if (showOldTime > 0.1f)
            {
                enemyLifeBar.sliderValue = newLife;
            }
            // After 0.5 s both sprites are hidden and following stops, until SetEnemyLifeBar
            // starts it again.
            if (showOldTime > 0.5f)
            {
                isShow = false;
                enemyLifeBar.transform.Find("Background").GetComponent<UISprite>().enabled = false;
                enemyLifeBar.transform.Find("Foreground").GetComponent<UISprite>().enabled = false;
            }



        }

    }

    /// <summary>
    /// Setting transform.parent keeps the world transform, so local position and scale are reset
    /// afterwards to place the panel at the centre of the "Panel" object at unit scale.
    /// </summary>
    void ShowWinPanel()
    {
        GameObject winP = Object.Instantiate(winPanel) as GameObject;
        winP.transform.parent = GameObject.Find("Panel").transform;
        winP.transform.localPosition = Vector3.zero;
        winP.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// The "Time Up" title is chosen only when theTimeLeft has reached zero; on other deaths the
    /// prefab's own title stays.
    /// </summary>
    void ShowFailPanel()
    {
        GameObject failP = Object.Instantiate(failPanel) as GameObject;
        if (theTimeLeft <= 0)
        {
            failP.transform.Find("Title").GetComponent<UILabel>().text = "Time Up";
        }
        failP.transform.parent = GameObject.Find("Panel").transform;
        failP.transform.localPosition = Vector3.zero;
        failP.transform.localScale = new Vector3(1, 1, 1);
    }


    public GameObject winPanel;
    public GameObject waittingLabel;
    /// <summary>
    /// Creates a waitingLabel copy with fixed text, 71 units above the centre of the "Panel"
    /// object.
    /// </summary>
    void ShowWaittingWinLabel()
    {
        GameObject labelP = Object.Instantiate(waittingLabel) as GameObject;
        labelP.gameObject.GetComponent<UILabel>().text = "Waitting Game Win !";
        labelP.transform.parent = GameObject.Find("Panel").transform;
        labelP.transform.localPosition = new Vector3(0, 71, 0);
        labelP.transform.localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Same placement as ShowWaittingWinLabel, with the fail text.
    /// </summary>
    void ShowWaittingFailLabel()
    {
        GameObject labelP = Object.Instantiate(waittingLabel) as GameObject;
        labelP.gameObject.GetComponent<UILabel>().text = "Waitting Game Fail !";
        labelP.transform.parent = GameObject.Find("Panel").transform;
        labelP.transform.localPosition = new Vector3(0, 71, 0);
        labelP.transform.localScale = new Vector3(1, 1, 1);
    }

    public GameObject buyPanel;
    public int addLifeNum = 0;
    public UILabel addlifenumLabel;
    /// <summary>
    /// Opens the buy panel only while the player still has life. It plays the win clip and sets
    /// MyDefine.isBuying.
    /// </summary>
    public void ShowBuyPanel()
    {
        if (lifeLeft <= 0)
        {
            return;
        }
        gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
        gameObject.GetComponent<AudioSource>().PlayOneShot(winSound);
        GameObject buyP = Object.Instantiate(buyPanel) as GameObject;
        buyP.transform.parent = GameObject.Find("Panel").transform;
        // Negative local z places the panel at a different depth from the other panels, which all
        // sit at z = 0.
        buyP.transform.localPosition = new Vector3(0, 9.820976f, -20);
        buyP.transform.localScale = new Vector3(1, 1, 1);
        MyDefine.isBuying = true;
    }

    /// <summary>
    /// n may be negative; UseAddLife passes -1 to spend one. The label is refreshed from the new
    /// count.
    /// </summary>
    public void AddLifeNum(int n)
    {
        addLifeNum += n;
        addlifenumLabel.GetComponent<UILabel>().text = string.Empty + addLifeNum;
    }

    /// <summary>
    /// Spends one stored life only when one is in stock and health is below full (100), then
    /// restores health to 100 through SetLife so the player is updated too.
    /// </summary>
    public void UseAddLife()
    {
        if (addLifeNum <= 0)
        {
            return;
        }
        if (lifeLeft > 99)
        {
            return;
        }
        AddLifeNum(-1);
        SetLife(100);
    }

    /// <summary>
    /// Builds the current wave. Wave 0 gives four enemies on maps 4, 5, 6 and 61. Later waves on
    /// maps 4, 5 and 61 use points 0 to 5, and map 4 adds more. Map 6 uses points 0 to 3 and adds
    /// two from wave 5 and two from wave 10. For example, map 4 wave 6 gives 8 spawns.
    /// </summary>
    public void GenerateOneWave()
    {
        GameObject.Find("LevelID").GetComponent<UILabel>().text = "W" + (wave + 1);
        if (wave == 0)
        {
            // Map 4's first enemy goes to the even point nearest the player; maps 5 and 61 use
            // point 0.
            if (mapID == 4)
            {
                GenerateANearestEnemyMap1();
            }
            else if (mapID == 5 || mapID == 61)
            {
                GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[0].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
            }
            else if (mapID == 6)
            {
                // Map 6 wave 0 uses GenerateAEnemyMap3, so those enemies are placed at random
                // points and do not get SetEnemy.
                for (int i = 0; i < 4; i++)
                {
                    GenerateAEnemyMap3();
                }
            }
            // Maps 4, 5 and 61 add points 1, 2 and 3 in wave 0, each told the wave through
            // SetEnemy.
            if (mapID == 4 || mapID == 5 || mapID == 61)
            {
                GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[1].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                Debug.Log("enemy num now " + Enemy.enemyNumNow);
                go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                Debug.Log("enemy num now " + Enemy.enemyNumNow);
                go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                Debug.Log("enemy num now " + Enemy.enemyNumNow);
            }
        }
        else
        {
            // In this branch wave is at least 1, so maps 5 and 61 always get a zombie at point 5,
            // while map 4 gets a regular enemy there.
            if (mapID == 4 || mapID == 5 || mapID == 61)
            {
                GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[0].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[1].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[2].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[3].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity) as GameObject;
                go.GetComponent<Enemy>().SetEnemy(wave);
                Enemy.enemyNumNow++;
                if (wave > 0 && (mapID == 5 || mapID == 61))
                {
                    go = Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[5].position, Quaternion.identity) as GameObject;
                    go.GetComponent<Zombie>().SetEnemy(wave);
                    Zombie.enemyNumNow++;
                }
                else
                {
                    go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[5].position, Quaternion.identity) as GameObject;
                    go.GetComponent<Enemy>().SetEnemy(wave);
                    Enemy.enemyNumNow++;
                }
                // Map 4 adds a regular enemy at point 6 from wave 6 on, and a zombie at point 7 on
                // every wave after the first.
                if (wave > 5 && mapID == 4)
                {
                    go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[6].position, Quaternion.identity) as GameObject;
                    go.GetComponent<Enemy>().SetEnemy(wave);
                    Enemy.enemyNumNow++;
                }
                if (wave > 0 && mapID == 4)
                {
                    go = Object.Instantiate(zombieEnemy[Random.Range(0, zombieEnemy.Length)], EnemyBornPoses[7].position, Quaternion.identity) as GameObject;
                    go.GetComponent<Zombie>().SetEnemy(wave);
                    Zombie.enemyNumNow++;
                }
            }
            else if (mapID == 6)
            {
                // Map 6's later waves give each enemy its wave through the EnemyMap3 component, so
                // these prefabs must carry that component.
                for (int i = 0; i < 4; i++)
                {
                    GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[i].position, Quaternion.identity) as GameObject;
                    go.GetComponent<EnemyMap3>().SetEnemy(wave);
                    EnemyMap3.enemyNumNow++;
                }
                if (wave >= 5)
                {
                    GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[4].position, Quaternion.identity) as GameObject;
                    go.GetComponent<EnemyMap3>().SetEnemy(wave);
                    EnemyMap3.enemyNumNow++;
                    go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[5].position, Quaternion.identity) as GameObject;
                    go.GetComponent<EnemyMap3>().SetEnemy(wave);
                    EnemyMap3.enemyNumNow++;
                }
                if (wave >= 10)
                {
                    GameObject go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[6].position, Quaternion.identity) as GameObject;
                    go.GetComponent<EnemyMap3>().SetEnemy(wave);
                    EnemyMap3.enemyNumNow++;
                    go = Object.Instantiate(theEnemy[Random.Range(0, theEnemy.Length)], EnemyBornPoses[7].position, Quaternion.identity) as GameObject;
                    go.GetComponent<EnemyMap3>().SetEnemy(wave);
                    EnemyMap3.enemyNumNow++;
                }
            }
        }
        // Raised last, so every SetEnemy call in this pass receives the same wave number.
        wave++;
    }

    /// <summary>
    /// Player health, 0 to 100, shown on theSlider. ShowBuyPanel, UseAddLife and the win score read
    /// it.
    /// </summary>
    public int lifeLeft = 100;

    /// <summary>
    /// Updates only the level's own copy and the slider; values above 100 are capped. For example,
    /// 130 gives 100 and a full slider. Unlike SetLife, it does not tell the player.
    /// </summary>
    public void SetLifeBar(int s)
    {
        if (s <= 100)
        {
            lifeLeft = s;
        }
        else
        {
            lifeLeft = 100;
        }
        theSlider.sliderValue = lifeLeft / 100.0f;
    }

    /// <summary>
    /// Like SetLifeBar, but it also sends SetHealth to the player, so the player's health follows.
    /// This is the path UseAddLife takes.
    /// </summary>
    public void SetLife(int s)
    {
        if (s <= 100)
        {
            lifeLeft = s;
        }
        else
        {
            lifeLeft = 100;
        }
        theSlider.sliderValue = lifeLeft / 100.0f;
        GameObject.FindGameObjectWithTag("Player").SendMessage("SetHealth", lifeLeft, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// oldLife and deltaLife are slider values from 0 to 1. For example, 0.8 and 0.25 show 0.8
    /// first, then 0.55 after 0.1 s. A new hit resets the timer and retargets the bar, restarting
    /// the 0.5 s window.
    /// </summary>
    public void SetEnemyLifeBar(float oldLife, float deltaLife, Transform theEnemy)
    {
        enemyLifeBar.transform.Find("Background").GetComponent<UISprite>().enabled = true;
        enemyLifeBar.transform.Find("Foreground").GetComponent<UISprite>().enabled = true;
        pos = theEnemy.position;
        labelPosNGUI = theCamera.WorldToScreenPoint(pos);
        labelPosNGUI.x = -400 + labelPosNGUI.x * screenWidthR;
        labelPosNGUI.y = -240 + labelPosNGUI.y * screenHeightR;


        enemyLifeBar.transform.localPosition = labelPosNGUI;   //设置NGUI坐标

        enemyLifeBar.sliderValue = oldLife;
        showOldTime = 0;
        isShow = true;
        newLife = oldLife - deltaLife;
        theEnemyTransform = theEnemy;
    }

    /// <summary>
    /// Shows an ad if one is ready, opens the fail panel after 0.5 s, plays the fail clip and sets
    /// MyDefine.isStoped.
    /// </summary>
    public void GameOver()
    {
        if (Ads.instance.HasAD())
        {
            Ads.instance.ShowGameOverAD();
        }
        Invoke("ShowFailPanel", 0.5f);
        gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
        gameObject.GetComponent<AudioSource>().PlayOneShot(failSound);
        MyDefine.isStoped = true;
    }
    public AudioClip failSound;
    public AudioClip winSound;

    public AudioClip[] theRandomSound;
    /// <summary>
    /// Static so it outlives this object; Awake resets it to zero for each session.
    /// </summary>
    public static int scoreInThisLevel = 0;

    public GameObject headShootSprite;
    public AudioClip headHitSound;
    /// <summary>
    /// Seconds since the last ambient clip; Update resets it after each play.
    /// </summary>
    private float playRandomSoundTime;
    /// <summary>
    /// Counts kills worth 150 (head shots) and 100 (usual kills) as AddScore reports them.
    /// </summary>
    public int headShootNum = 0;
    public int usalKillNum = 0;
    /// <summary>
    /// Leftover seconds saved at the moment of winning, before the drain lowers labelTime.
    /// </summary>
    public int secondsLeft = 0;

    public GameObject guide;
    /// <summary>
    /// Adds s to the level score and to the saved "money" total. A value of exactly 150 is counted
    /// as a head shot, with its sprite and sound. A value of exactly 100 counts as a usual kill,
    /// and other values are only scored. The best score is updated live.
    /// </summary>
    public void AddScore(int s)
    {
        scoreInThisLevel += s;
        theScoreLabel.text = string.Empty + scoreInThisLevel;
        if (s == 150)
        {
            headShootNum++;
            headShootSprite.GetComponent<headShoot>().OneShow();
            gameObject.GetComponent<AudioSource>().volume = MyDefine.volumn;
            gameObject.GetComponent<AudioSource>().PlayOneShot(headHitSound);
        }
        else if (s == 100)
        {
            usalKillNum++;
        }
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + s);
        // Timed maps keep a best score per level and adjust the map total by the gain. For
        // example, an old best of 500 and a new score of 650 add 150 to the total.
        if (mapID == 1)
        {
            int oldScore = PlayerPrefs.GetInt("score" + nowLevel, 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("score" + nowLevel, scoreInThisLevel);
                PlayerPrefs.SetInt("total1", PlayerPrefs.GetInt("total1", 0) + scoreInThisLevel - oldScore);
            }

        }
        else if (mapID == 2)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapTwo" + nowLevel, 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapTwo" + nowLevel, scoreInThisLevel);
                PlayerPrefs.SetInt("total2", PlayerPrefs.GetInt("total2", 0) + scoreInThisLevel - oldScore);
            }
        }
        else if (mapID == 3)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapThree" + nowLevel, 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapThree" + nowLevel, scoreInThisLevel);
                PlayerPrefs.SetInt("total3", PlayerPrefs.GetInt("total3", 0) + scoreInThisLevel - oldScore);
            }
        }
        else if (mapID == 31)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapThreeOne" + nowLevel, 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapThreeOne" + nowLevel, scoreInThisLevel);
                PlayerPrefs.SetInt("total31", PlayerPrefs.GetInt("total31", 0) + scoreInThisLevel - oldScore);
            }
        }
        else if (mapID == 4)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapThree", 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapThree", scoreInThisLevel);
            }
        }
        else if (mapID == 5)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapFour", 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapFour", scoreInThisLevel);
            }
        }
        else if (mapID == 6)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapSix", 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapSix", scoreInThisLevel);
            }
        }
        else if (mapID == 61)
        {
            int oldScore = PlayerPrefs.GetInt("scoreMapSixOne", 0);
            if (oldScore < scoreInThisLevel)
            {
                PlayerPrefs.SetInt("scoreMapSixOne", scoreInThisLevel);
            }
        }
    }
}
