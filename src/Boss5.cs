/*
 * Drives a boss through a repeating five-phase attack cycle and tracks its health. Update first
 * slides it 8 units left, then acts on the current BossState string. Coroutines delay each phase's
 * start and raise NeedToChangeState when a phase ends, and Update consumes that flag to advance
 * Fire → SplitMissile → SplitBomb → BigBomb → Missile → Fire. In the four projectile phases a shot
 * is spawned, lowered to y = -1 and aimed at the player, with paired Started/Fired/Loaded flags
 * recording how far it has got. In the split and big-bomb phases Update then pushes the shot
 * toward the player. OnTriggerEnter2D counts player hits, updates the health bar and fire effects,
 * and destroys the boss and its live shots once health drops below zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss5 : MonoBehaviour {
    /// <summary>
    /// Distance still to slide in. Update adds 0.05 per frame while it is negative, so -8 gives 160
    /// frames that move the boss 8 units left.
    /// </summary>
    private float entrySlide = -8;
    /// <summary>
    /// Raised by a phase when it ends. Update acts on it only once the entry slide is done, then
    /// clears it and starts the next phase.
    /// </summary>
    private bool NeedToChangeState = false;
    private float timecount;
    private float starttime;
    /// <summary>
    /// Seconds since starttime, modulo 60. The Fire phase aims while this is under 23.
    /// </summary>
    private float sec;
    /// <summary>
    /// Each player hit subtracts 1, and the boss dies once this is below zero, so 1251 hits are
    /// needed. Divided by TotalHealth to size the health bar.
    /// </summary>
    private float MyHealth = 1250;
    private float TotalHealth = 1250;
    /// <summary>
    /// Phase name compared as a string in Update, so the values must match those literals exactly.
    /// </summary>
    private string BossState = "Fire";
    private bool goingUpwards = false;
    private bool goingDownwards = true;
    private bool goingBackDownwards = false;
    private bool LaserRoundComplete = false;
    private bool MissileStarted = false;
    private bool SplitMissileStarted = false;
    private GameObject SplitMissileGameObject;
    private bool SplitBombStarted = false;
    private GameObject SplitBombGameObject;
    private GameObject SplittingGameObject;
    private GameObject LaserGameObject;
    private GameObject LaserFlashGameObject;
    private bool FireCompleted = false;
    private bool FireStarted = false;
    public GameObject SmallMissile,SmallBomb;
	/// <summary>
	/// Static, so it is shared by every Boss5 and visible to other classes. Set once the current
	/// homing missile has finished lowering.
	/// </summary>
	public static bool MissileLoaded = false;
    bool MissileFired = false;
    GameObject MissileGameObject;
    bool SplitMissileFired = false;
    bool SplitMissileLoaded = false;
    bool SplitBombFired = false;
    bool SplitBombLoaded = false;
    bool BigBombStarted = false;
    bool BigBombFired = false;
    bool BigBombLoaded = false;
    GameObject BigBombGameObject;
    /// <summary>
    /// Set while the gun stays aligned, so only one Fire chain starts per alignment. Cleared as
    /// soon as the boss has to move again.
    /// </summary>
    bool FireRoutineCalled = false;
    /// <summary>
    /// The Fire chain that Update started last, so a new alignment stops it before starting its own.
    /// </summary>
    Coroutine FireRoutine;
    private Sprite NormalSprite;
    private Sprite HitSprite;
    private SpriteRenderer spr;
    /// <summary>
    /// Counts Missile-phase shots through MoreMissiles. Only the first loaded missile, at value 1,
    /// starts that chain.
    /// </summary>
    private int MissileNumber = 1;
    /// <summary>
    /// Cached heights that the Fire coroutine compares. Update refreshes them on each frame of the
    /// Fire phase.
    /// </summary>
    private Vector3 LowerGunPos;
    private Vector3 PlayerPos;
    /// <summary>
    /// Aim angle of the last split shot, in degrees. MakeCluster and MakeClusterBomb fan their
    /// children around it.
    /// </summary>
    private float SplitAngle;
    /// <summary>
    /// Counts every hit since the start. The fire effects appear at the 5th hit and grow on each
    /// later one.
    /// </summary>
    private int NegativeHealth = 0;
    private GameObject Fire1;
    private GameObject Fire2;

	// Use this for initialization
	void Start () {
        NormalSprite = Resources.Load<Sprite>("Enemy/bosses/5");
        HitSprite = Resources.Load<Sprite>("Enemy/bosses/5b");
        spr = gameObject.GetComponent("SpriteRenderer") as SpriteRenderer;
		LowerGunPos = gameObject.transform.Find ("LowerGun").position;
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            PlayerPos = GameObject.FindGameObjectWithTag("Player").transform.position;
        }
        // The first shot comes after 3 s and compares the positions cached here, because Update
        // refreshes them only after this coroutine has set FireStarted. Without a player,
        // PlayerPos stays at the origin.
        StartCoroutine(Fire(3f));
        starttime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // While paused, nothing moves and no phase advances. The WaitForSeconds coroutines use
        // scaled time, so they stall too.
        if (Time.timeScale != 0f)
        {
            timecount = Time.time - starttime;
            sec = timecount % 60;
            // Entry slide. The phase blocks below still run meanwhile; only phase changes wait for
            // it to finish.
            if (entrySlide < 0f)
            {
                Vector3 position = gameObject.transform.position;
                gameObject.transform.position = new Vector3(position.x - 0.05f, position.y, position.z);
                entrySlide += 0.05f;
            }
            else
            {
                if (NeedToChangeState)
                {
                    NeedToChangeState = false;
                    if (BossState == "Fire")
                    {
                        // Leaving Fire clears every shot flag and the missile counter, so each
                        // later phase starts from its first shot.
                        MissileFired = false;
                        MissileLoaded = false;
                        SplitMissileFired = false;
                        SplitMissileLoaded = false;
                        SplitBombFired = false;
                        SplitBombLoaded = false;
                        BigBombFired = false;
                        BigBombLoaded = false;
                        MissileNumber = 1;
                        FireStarted = false;
                        BossState = "SplitMissile";
                        // Each new phase waits inside its coroutine (3 s here) before setting its
                        // Started flag, and until then its Update block does nothing.
                        StartCoroutine(SplitMissile());
                    }
                    else if (BossState == "SplitMissile")
                    {
                        BossState = "SplitBomb";
                        StartCoroutine(SplitBomb());
                    }
                    else if (BossState == "SplitBomb")
                    {
                        BossState = "BigBomb";
                        StartCoroutine(BigBomb());
                    }
                    else if (BossState == "BigBomb")
                    {
                        BossState = "Missile";
                        StartCoroutine(Missile());
                    }
                    else if (BossState == "Missile")
                    {
                        MissileStarted = false;
                        BossState = "Fire";
                        FireCompleted = false;
                        FireStarted = false;
                        // Resetting starttime gives the next Fire phase a fresh 23 s aiming
                        // window.
                        starttime = Time.time;
                        StartCoroutine(Fire(3f));
                    }
                }
            }
            if (BossState == "Missile")
            {
                if (MissileStarted)
                {
                    // Two-step shot: one frame spawns the missile, and later frames lower it by
                    // 0.05 per frame until y ≤ -1, when it is aimed once.
                    if (MissileFired == false)
                    {
                        MissileFired = true;
                        GameObject MissilePoint = gameObject.transform.Find("BossMissile").gameObject;
                        MissileGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss2/BossMissile") as GameObject, MissilePoint.transform.position, Quaternion.identity) as GameObject;
                    }
                    else if (MissileLoaded == false)
                    {
                        Vector3 MissilePosition = MissileGameObject.transform.position;
                        if (MissilePosition.y > -1f)
                        {
                            MissileGameObject.transform.position = new Vector3(MissilePosition.x, MissilePosition.y - 0.05f, MissilePosition.z);
                        }
                        else
                        {
                            MissileLoaded = true;
                            if (MissileNumber == 1)
                            {
                                // Only the first loaded missile starts MoreMissiles. That
                                // coroutine clears MissileFired and MissileLoaded every 2 s, so
                                // this block spawns the next missile.
                                StartCoroutine(MoreMissiles());
                            }
                            // With no player left, the shot keeps its rotation.
                            Vector3 PlayerPosition = GameObject.FindGameObjectWithTag("Player") != null ? GameObject.FindGameObjectWithTag("Player").transform.position : MissileGameObject.transform.position;
                            // The angle of (shot minus player) points the shot's local +x away
                            // from the player, so its local left faces the player. For example, a
                            // shot at (0,-1) and a player at (-4,-1) give a difference of (4,0)
                            // and an angle of 0°.
                            Vector3 difference = MissileGameObject.transform.position - PlayerPosition;
                            if (difference != Vector3.zero)
                            {
                                float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                                MissileGameObject.transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                            }
                        }
                    }
                }
            }
            if (BossState == "Fire")
            {
                if (FireStarted)
                {
                    Vector3 BossPos = gameObject.transform.position;
                    // Without a player the Fire phase neither aims nor ends, so the cycle waits
                    // here until one exists.
                    if (FireCompleted == false && GameObject.FindGameObjectWithTag("Player") != null)
                    {
                        // For the first 23 s the boss steps 0.025 per frame toward the player's
                        // height. The dead zone of ±0.02 is 0.04 wide, so a single step cannot
                        // jump over it on its own.
                        if (sec < 23f)
                        {
                            LowerGunPos = gameObject.transform.Find("LowerGun").position;
                            PlayerPos = GameObject.FindGameObjectWithTag("Player").transform.position;
                            if (Mathf.Abs(LowerGunPos.y - PlayerPos.y) > 0.02)
                            {
                                if (LowerGunPos.y > PlayerPos.y)
                                {
                                    gameObject.transform.position = new Vector3(BossPos.x, BossPos.y - 0.025f, BossPos.z);
                                }
                                if (LowerGunPos.y < PlayerPos.y)
                                {
                                    gameObject.transform.position = new Vector3(BossPos.x, BossPos.y + 0.025f, BossPos.z);
                                }
                                // Any move cancels the alignment, so the next alignment starts a
                                // fresh chain.
                                FireRoutineCalled = false;
                            }
                            else
                            {
                                if (FireRoutineCalled == false)
                                {
                                    // Fire keeps rescheduling itself every second only while the
                                    // cached heights stay within 0.02. A chain still pending from
                                    // the last alignment is stopped, so one chain runs.
                                    if (FireRoutine != null)
                                    {
                                        StopCoroutine(FireRoutine);
                                    }
                                    FireRoutine = StartCoroutine(Fire(0f));
                                    FireRoutineCalled = true;
                                }
                            }
                        }
                        else
                        {
							LowerGunPos = gameObject.transform.Find ("LowerGun").position;
							PlayerPos = GameObject.FindGameObjectWithTag ("Player").transform.position;
                            // After 23 s the boss returns to y = 2 before the phase ends, using
                            // the same 0.025 step and 0.02 tolerance.
                            if (BossPos.y > 2f)
                            {
                                gameObject.transform.position = new Vector3(BossPos.x, BossPos.y - 0.025f, BossPos.z);
                            }
                            if (BossPos.y < 2f)
                            {
                                gameObject.transform.position = new Vector3(BossPos.x, BossPos.y + 0.025f, BossPos.z);
                            }
                            if (Mathf.Abs(BossPos.y - 2) < 0.02)
                            {
                                // FireCompleted also stops Fire from rescheduling itself.
                                FireCompleted = true;
                                NeedToChangeState = true;
                            }
                        }
                    }
                }
            }
            if (BossState == "SplitMissile")
            {
                if (SplitMissileStarted == true)
                {
                    if(SplitMissileFired == false)
                    {
                        // SplitMissile() already spawned the shot. This frame only marks it, so
                        // the next frames lower it.
                        SplitMissileFired = true;
                    }
                    else if (SplitMissileLoaded == false)
                    {
                        Vector3 MissilePos = SplitMissileGameObject.transform.position;
                        if (MissilePos.y > -1f)
                        {
                            SplitMissileGameObject.transform.position = new Vector3(MissilePos.x, MissilePos.y - 0.05f, MissilePos.z);
                        }
                        else
                        {
                            SplitMissileLoaded = true;
                            // With no player left, the shot keeps its rotation.
                            Vector3 PlayerPosition = GameObject.FindGameObjectWithTag("Player") != null ? GameObject.FindGameObjectWithTag("Player").transform.position : SplitMissileGameObject.transform.position;
                            Vector3 difference = SplitMissileGameObject.transform.position - PlayerPosition;
                            if (difference != Vector3.zero)
                            {
                                float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                                // Kept for MakeCluster. If the difference is zero, the previous
                                // angle is reused.
                                SplitAngle = rotZ;
                                SplitMissileGameObject.transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                            }
                        }
                    }
                    else if (SplitMissileGameObject != null)
                    {
                        // Translate works in the shot's rotated frame, so left carries it toward
                        // where the player was at aim time, at 2 units/s, until its x drops to -1.
                        if (SplitMissileGameObject.transform.position.x > -1f)
                        {
                            SplitMissileGameObject.transform.Translate(Vector3.left * Time.deltaTime * 2f);
                        }
                        else
                        {
                            MakeCluster(SplitMissileGameObject.transform.position);
                            Destroy(SplitMissileGameObject);
                            // Clearing Started keeps the null branch below from raising a second
                            // state change, since MakeCluster already raised one.
                            SplitMissileStarted = false;
                        }
                    }
                    else
                    {
                        // The shot was destroyed elsewhere before reaching x = -1 (a destroyed
                        // GameObject compares equal to null), so the phase simply ends.
                        SplitMissileStarted = false;
                        NeedToChangeState = true;
                    }
                }
            }
            if (BossState == "SplitBomb")
            {
                if (SplitBombStarted == true)
                {
                    if (SplitBombFired == false)
                    {
                        SplitBombFired = true;
                    }
                    else if (SplitBombLoaded == false)
                    {
                        Vector3 BombPos = SplitBombGameObject.transform.position;
                        if (BombPos.y > -1f)
                        {
                            SplitBombGameObject.transform.position = new Vector3(BombPos.x, BombPos.y - 0.05f, BombPos.z);
                        }
                        else
                        {
                            SplitBombLoaded = true;
                            // With no player left, the shot keeps its rotation.
                            Vector3 PlayerPosition = GameObject.FindGameObjectWithTag("Player") != null ? GameObject.FindGameObjectWithTag("Player").transform.position : SplitBombGameObject.transform.position;
                            Vector3 difference = SplitBombGameObject.transform.position - PlayerPosition;
                            if (difference != Vector3.zero)
                            {
                                float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                                SplitAngle = rotZ;
                                SplitBombGameObject.transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                            }
                        }
                    }
                    else if (SplitBombGameObject != null)
                    {
                        if (SplitBombGameObject.transform.position.x > -1f)
                        {
                            SplitBombGameObject.transform.Translate(Vector3.left * Time.deltaTime * 2f);
                        }
                        else
                        {
                            // The Splitting object marks the burst point until MakeClusterBomb
                            // removes it after its yield.
                            SplittingGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss5/Splitting") as GameObject, SplitBombGameObject.transform.position, Quaternion.identity) as GameObject;
                            Destroy(SplitBombGameObject);
                            StartCoroutine(MakeClusterBomb(SplittingGameObject.transform.position));
                            SplitBombStarted = false;
                        }
                    }
                    else
                    {
                        SplitBombStarted = false;
                        NeedToChangeState = true;
                    }
                }
            }
            if (BossState == "BigBomb")
            {
                if (BigBombStarted == true)
                {
                    if (BigBombFired == false)
                    {
                        BigBombFired = true;
                    }
                    else if (BigBombLoaded == false)
                    {
                        Vector3 BombPos = BigBombGameObject.transform.position;
                        if (BombPos.y > -1f)
                        {
                            BigBombGameObject.transform.position = new Vector3(BombPos.x, BombPos.y - 0.05f, BombPos.z);
                        }
                        else
                        {
                            BigBombLoaded = true;
                            // With no player left, the shot keeps its rotation.
                            Vector3 PlayerPosition = GameObject.FindGameObjectWithTag("Player") != null ? GameObject.FindGameObjectWithTag("Player").transform.position : BigBombGameObject.transform.position;
                            Vector3 difference = BigBombGameObject.transform.position - PlayerPosition;
                            if (difference != Vector3.zero)
                            {
                                float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
                                BigBombGameObject.transform.rotation = Quaternion.AngleAxis(rotZ, Vector3.forward);
                            }
                        }
                    }
                    else if (BigBombGameObject != null)
                    {
                        // The big bomb flies until x ≤ -5 or y ≥ 3.7, then bursts. The next phase
                        // then waits another 2 s in DestroyBlueExplosion.
                        if (BigBombGameObject.transform.position.x > -5f && BigBombGameObject.transform.position.y < 3.7f)
                        {
                            BigBombGameObject.transform.Translate(Vector3.left * Time.deltaTime * 2f);
                        }
                        else
                        {
                            GameObject Explosion = Instantiate(Resources.Load("Prefabs/Enemies/Boss5/BlueExplosion") as GameObject, BigBombGameObject.transform.position, Quaternion.identity) as GameObject;
                            StartCoroutine(DestroyBlueExplosion(Explosion));
                            Destroy(BigBombGameObject);
                            BigBombStarted = false;
                        }
                    }
                    else
                    {
                        BigBombStarted = false;
                        NeedToChangeState = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Ends the BigBomb phase 2 s after the burst rather than at it.
    /// </summary>
    IEnumerator DestroyBlueExplosion(GameObject BlueExplosion)
    {
        yield return new WaitForSeconds(2f);
        Destroy(BlueExplosion);
        NeedToChangeState = true;
    }

    /// <summary>
    /// One link of the firing chain. After the delay it fires from the lower gun only if the cached
    /// heights are within 0.02, then schedules the next link 1 s later unless the phase is
    /// complete. A misaligned check ends the chain, and Update starts a new one at the next
    /// alignment.
    /// </summary>
    IEnumerator Fire(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        // Set even when no shot is fired, because Update's aiming runs only once this is true.
        FireStarted = true;
		if (Mathf.Abs(LowerGunPos.y-PlayerPos.y) < 0.02)
        {
            GameObject Gun = gameObject.transform.Find("LowerGun").gameObject;
            GameObject bullet;
            bullet = Instantiate(Resources.Load("Prefabs/BossBullet") as GameObject, Gun.transform.position, Quaternion.identity) as GameObject;
            bullet.GetComponent<EnemyBulletScript>().BulletSpeedFactor = 0.1f;
            if (FireCompleted == false)
            {
                // Stored so that Update stops this latest link, not an older one, before starting
                // another chain.
                FireRoutine = StartCoroutine(Fire(1f));
            }
        }
    }

    /// <summary>
    /// Waits 3 s, then spawns the shot at the SplitMissile point, parented to it.
    /// SplitMissileStarted hands control to Update.
    /// </summary>
    IEnumerator SplitMissile()
    {
        yield return new WaitForSeconds(3f);
        GameObject MissilePoint = gameObject.transform.Find("SplitMissile").gameObject;
        SplitMissileGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss5/SplitMissile") as GameObject, MissilePoint.transform.position, Quaternion.identity) as GameObject;
        SplitMissileGameObject.transform.parent = MissilePoint.transform;
        SplitMissileStarted = true;
    }

    /// <summary>
    /// Uses the same prefab and spawn point as SplitMissile. Only Update's ending differs: a
    /// five-way burst.
    /// </summary>
    IEnumerator SplitBomb()
    {
        yield return new WaitForSeconds(3f);
        GameObject BombPoint = gameObject.transform.Find("SplitMissile").gameObject;
        SplitBombGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss5/SplitMissile") as GameObject, BombPoint.transform.position, Quaternion.identity) as GameObject;
        SplitBombGameObject.transform.parent = BombPoint.transform;
        SplitBombStarted = true;
    }

    /// <summary>
    /// Same prefab and point again. Update sends this shot farther and ends it with an explosion.
    /// </summary>
    IEnumerator BigBomb()
    {
        yield return new WaitForSeconds(3f);
        GameObject BombPoint = gameObject.transform.Find("SplitMissile").gameObject;
        BigBombGameObject = Instantiate(Resources.Load("Prefabs/Enemies/Boss5/SplitMissile") as GameObject, BombPoint.transform.position, Quaternion.identity) as GameObject;
        BigBombGameObject.transform.parent = BombPoint.transform;
        BigBombStarted = true;
    }

    /// <summary>
    /// Spawns three SmallMissile copies at the burst point, 30° apart around SplitAngle. The angle
    /// starts at SplitAngle + 60 and drops 30 before each use, so SplitAngle 20 gives 50, 20 and
    /// -10. The copies are parented to the SplitMissile point, and the phase ends at once.
    /// </summary>
    void MakeCluster (Vector3 position)
    {
        GameObject MissilePoint;
        GameObject NewGameObject;
        float angle = SplitAngle+ 60f;
        for (int i = 0; i < 3; i++)
        {
            MissilePoint = gameObject.transform.Find("SplitMissile").gameObject;
            NewGameObject = Instantiate(SmallMissile, position, Quaternion.identity) as GameObject;
            angle = angle - 30f;
            NewGameObject.transform.rotation = Quaternion.Euler(0f, 0f, angle);
            NewGameObject.transform.parent = MissilePoint.transform;
        }
        NeedToChangeState = true;
    }

    /// <summary>
    /// Removes the Splitting marker after the yield, then spawns five SmallBomb copies at z = 0.1,
    /// each rotated 15° less than the last. The angle starts at SplitAngle + 30 and drops before
    /// each use, so SplitAngle 0 gives 15, 0, -15, -30 and -45.
    /// </summary>
    IEnumerator MakeClusterBomb(Vector3 position)
    {
        yield return new WaitForSeconds(0f);
        Destroy(SplittingGameObject);
        GameObject BombPoint;
        GameObject NewGameObject;
        float angle = SplitAngle + 30f;
        for (int i = 0; i < 5; i++)
        {
            BombPoint = gameObject.transform.Find("SplitMissile").gameObject;
            position = new Vector3(position.x, position.y, 0.1f);
            NewGameObject = Instantiate(SmallBomb, position, Quaternion.identity) as GameObject;
            angle = angle - 15f;
            NewGameObject.transform.rotation = Quaternion.Euler(0f, 0f, angle);
            NewGameObject.transform.parent = BombPoint.transform;
        }
        NeedToChangeState = true;
    }

    /// <summary>
    /// The Missile phase waits 4 s before Update starts spawning.
    /// </summary>
    IEnumerator Missile ()
    {
        yield return new WaitForSeconds(4f);
        MissileStarted = true;
    }

    /// <summary>
    /// Every 2 s this clears the missile flags so Update spawns and aims another missile, and it
    /// recurses while MissileNumber &lt; 4. The resets at counts 1 to 4 plus the first shot give
    /// five missiles. The last run hands over to ChangeState, which ends the phase 2 s later.
    /// </summary>
    IEnumerator MoreMissiles()
    {
        yield return new WaitForSeconds(2f);
        MissileFired = false;
        MissileLoaded = false;
        if (MissileNumber < 4)
        {
            MissileNumber += 1;
            StartCoroutine(MoreMissiles());
        }
        else
        {
            StartCoroutine(ChangeState());
        }
    }

    IEnumerator ChangeState()
    {
        yield return new WaitForSeconds(2f);
        NeedToChangeState = true;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects named Bullet(Clone) or Missile(Clone) hurt the boss, and each costs 1 point
        // whatever its type.
        if (other.gameObject.name == "Bullet(Clone)" || other.gameObject.name == "Missile(Clone)")
        {
            Destroy(other.gameObject);
            spr.sprite = HitSprite;
            // Flashes the hit sprite for 0.1 s. Overlapping hits each start their own restore.
            StartCoroutine(ChangeTexture());
            MyHealth -= 1;
            NegativeHealth += 1;
            // Destroy is deferred to the end of the frame, so the fire and health-bar code below
            // still runs for the killing hit.
            if(MyHealth < 0)
            {
                SoundManager.instance.PlayPointSound(SoundManager.SoundType.SoundBossDeath);
                Instantiate(Resources.Load("Prefabs/BasicExplosion") as GameObject, gameObject.transform.position, Quaternion.Euler(270f, 0, 0));
                Instantiate(Resources.Load("Prefabs/Medal") as GameObject, gameObject.transform.position, Quaternion.Euler(0, 0, 0));
                Destroy(SplitMissileGameObject);
                Destroy(SplitBombGameObject);
                Destroy(SplittingGameObject);
                Destroy(MissileGameObject);
                Destroy(BigBombGameObject);
                Destroy(gameObject);
            }
            // Fire1 and Fire2 are created only here, on the 5th hit, and the growth branch below
            // relies on that order.
            if(NegativeHealth == 5)
            {
                Vector3 Fire1Pos = gameObject.transform.Find("Fire1").position;
                Fire1 = Instantiate(Resources.Load("Prefabs/Explosion/BossOnFire") as GameObject, new Vector3(Fire1Pos.x,Fire1Pos.y,-6f), Quaternion.Euler(270f, 0, 0)) as GameObject;
                Fire1.transform.parent = gameObject.transform;
                Fire1Pos = gameObject.transform.Find("Fire2").position;
                Fire2 = Instantiate(Resources.Load("Prefabs/Explosion/BossOnFire") as GameObject, new Vector3(Fire1Pos.x,Fire1Pos.y,-6f), Quaternion.Euler(270f, 0, 0)) as GameObject;
                Fire2.transform.parent = gameObject.transform;
            }
            // Each later hit grows both flames, Fire2 about half as fast. Over the 1246 hits left
            // before death, Fire1's x scale gains about 12.5.
            if (NegativeHealth > 5)
            {
                ParticleSystem particles = Fire1.GetComponent<ParticleSystem>();
                particles.startSize += 0.00285f;
                Fire1.transform.localScale += new Vector3(0.01f, 0, 0);
                particles = Fire2.GetComponent<ParticleSystem>();
                particles.startSize += 0.001428f;
                Fire2.transform.localScale += new Vector3(0.005f, 0, 0);
            }
            // The foreground grows as health falls. Its x scale is 1 - health, and the width
            // reduces to 3.13 × (1 - health), centred half that width left of 4.39. At half health
            // the width is 1.565 and the centre x is 3.6075.
            float health = MyHealth / TotalHealth;
            GameObject Foreground = gameObject.transform.Find("Bar").Find("HealthBarForeground").gameObject;
            Foreground.transform.localScale = new Vector2(1f - health, Foreground.transform.localScale.y);
            float width, halfWidth;
            width = 4.39f - (1.26f + 3.13f * health);
            halfWidth = width / 2f;
            Foreground.transform.localPosition = new Vector2(4.39f - halfWidth, Foreground.transform.localPosition.y);
        }
    }

    IEnumerator ChangeTexture()
    {
        yield return new WaitForSeconds(0.1f);
        spr.sprite = NormalSprite;
    }
}
