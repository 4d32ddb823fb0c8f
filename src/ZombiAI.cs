using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Zombie enemy on the A* path follower. It chases the player, speeds up once after a countdown,
/// attacks in range, and on death pays out rewards and swaps itself for a physics corpse.
/// </summary>
[RequireComponent(typeof(Seeker))]
public class ZombiAI : AIPath {
    public UnityEngine.Animation anim;

    // Movement Speeds//

    public float runSpeed = 6.0f;
    public float maxSpeed = 6.0f;
    public float sleepVelocity = 0.4f;
    public float animationSpeed = 0.2F;
    public float runAnimationSpeed = 0.2F;

    // Attack Things//

    public float attackRange = 3.0f;
    public float attackRepeatTime = 1.5f;
    public float attackDamageTime = 0.6f;
    public float attackDamage = 5f;
    public AudioClip attack;
    public float dontComeCloserRange = 2.0f;
    public bool checkRay = false;

    /// Health, EXP and Money stuff

    public float HP;
    public float maximumHP;
    public int points;
    public int money;
    public int moneyHeadshot;
    private GameObject scoreManager;

    /// Animation Names

    public string idleAnim;
    public string walkAnim;
    public string runAnim;
    public string attackAnim;
    public string hitAnim;
    public string deadAnim;

    /// <summary>
    /// Headshot system
    /// </summary>

    private bool ShotHead;

    /// <summary>
    /// Zombi Variations System
    /// </summary>

    public GameObject rendererObject;
    public Material[] materials;

    /// <summary>
    /// End of Path Effect
    /// </summary>

    public GameObject endOfPathEffect;

    /// <summary>
    /// Stuff that happens
    /// </summary>
    
    private bool chasing;
    public bool changedToRun = false;
    private float attackTime;
    public bool dead;

    /// <summary>
    /// Bug fixes
    /// </summary>

    private Transform mainCamera;
    private GameObject enemySpawner;
    private int material;
    private float timeToRun = 1f;
    private float destroyBodyTimer = 30f;
    private float maxCloseDistDestroy = 15f;
    private bool attacking = false;

    /// <summary>
    /// Break part system
    /// </summary>

    public Rigidbody deadReplacement;
    public Rigidbody deadReplacementHead;
    public AnimationState state;

    /// <summary>
    /// Can run
    /// </summary>

    public bool canRun;

    protected Vector3 lastTarget;

    /// <summary>
    /// Fills in the calls here
    /// </summary>
    
    public void Start () {

        // Find objects

        scoreManager = GameObject.FindWithTag("ScoreManager");
        mainCamera = GameObject.FindWithTag("MainCamera").transform;
        enemySpawner = GameObject.FindWithTag("EnemySpawner");

        // Zombi state

        material = Random.Range(0, materials.Length);

        // The index is kept so Replace can hand it to the corpse, which then gets the same
        // material. materials needs at least one entry.
        rendererObject.renderer.material = materials[material]; 

        state = null;
        attacking = false;
        // Starts at full health. setMaxHP later raises both values together.
        HP = maximumHP;

        // Define target

        target = GameObject.FindWithTag("Player").transform;

        // Select layers

        anim[walkAnim].layer = 3;
        anim[runAnim].layer = 3;
        anim[attackAnim].layer = 4;
        anim[idleAnim].layer = 3;
        // ClampForever holds the last frame, so the body stays in its death pose. Layer 6 sits
        // above the attack layer 4 and the movement layer 3.
        anim[deadAnim].wrapMode = WrapMode.ClampForever;
        anim[deadAnim].layer = 6;
        anim.Play(idleAnim);
        anim.Play(walkAnim);
        anim.Play(runAnim);

        // Idle animation

        anim[idleAnim].wrapMode = WrapMode.Loop;
        anim[walkAnim].wrapMode = WrapMode.Loop;
        anim[runAnim].wrapMode = WrapMode.Loop;

        // Hit animation

        anim[hitAnim].wrapMode = WrapMode.Once;
        anim[hitAnim].layer = 3;
        anim[hitAnim].weight = 0.8f;
        anim[hitAnim].speed = 1f;

        // Run start

        base.Start();
    }

    public override void OnTargetReached () {

        // Spawn the end of path effect and remember the last pos
        
        if (endOfPathEffect != null && Vector3.Distance(tr.position, lastTarget) > 1) {
            GameObject.Instantiate(endOfPathEffect, tr.position, tr.rotation);
            lastTarget = tr.position;
        }
    }

    public override Vector3 GetFeetPosition () {
        return tr.position;
    }

    protected void Update (){

        // Faster when he's running
        if(!changedToRun && canRun) {
            // timeToRun counts down in seconds. It is 1 by default, and setLevel sets it per
            // level.
            timeToRun -= Time.deltaTime;
            if(timeToRun <= 0f){
                // The boost happens once and stays within maxSpeed. For example, 4 + 3 = 7 is
                // capped to 6.
                speed += 3f;
                changedToRun = true;

                if (speed > maxSpeed){
                    speed = maxSpeed;  
                }
            }
        }

        // Destroy zombie if out of map bounds

        if(transform.position.y > 25 || transform.position.y < -12){
            // Leaving the height band from -12 to 25 counts as a kill, so score, kill and money
            // are still reported.
            Die();
        }

        /// Zombi Logic

        // The dead can't do this
        
        if (!dead) {

            // Distance to the player

            float distance = (target.position - transform.position).magnitude;

            // DO THE MOVEMENT
            
            Vector3 velocity;
            
            // Inside attack range the zombie stands still. DoAttack enforces its own cooldown, so
            // calling it every frame is harmless.
            if (distance <= attackRange) {
                DoAttack();
                velocity = Vector3.zero;
            } else {
                
                if (canMove) {
                    Vector3 dir = CalculateVelocity(GetFeetPosition());
                    
                    if (targetDirection != Vector3.zero) {
                        RotateTowards(targetDirection);
                    }
                    
                    // A move slower than sleepVelocity is dropped, so the zombie stands instead of
                    // creeping.
                    if (dir.sqrMagnitude > sleepVelocity*sleepVelocity) {
                    } else {
                        dir = Vector3.zero;
                    }
                    
                    if (navController != null) {
                        navController.SimpleMove(GetFeetPosition(), dir);
                    } else if (controller != null) {
                        controller.SimpleMove(dir);
                    } else {
                        Debug.LogWarning("No NavmeshController or CharacterController attached to GameObject");
                    }
                    
                    velocity = controller.velocity;
                } else {
                    velocity = Vector3.zero;
                }
            }
            
            // WHAT ANIMATION AM I PLAYING?
            
            Vector3 localVelocity = tr.InverseTransformDirection(velocity);
            
            // At or below sleepVelocity the walk state is left as it was.
            if (velocity.sqrMagnitude <= sleepVelocity*sleepVelocity) {
                // Rest here
            } else {
                anim.CrossFade(walkAnim,0.4f);
                state = anim[walkAnim];
                // Walk playback follows forward speed. For example, 6 units/s times 0.2 gives
                // 1.2x.
                state.speed = localVelocity.z * animationSpeed;
            }

        } else {

            // Destroy the body after some time if its far away and outside player vision

            destroyBodyTimer -= Time.deltaTime;

            // A body is removed only after its timer runs out, while it is behind the camera
            // (angle over 90) and farther than maxCloseDistDestroy.
            if(destroyBodyTimer <= 0f &&
               Vector3.Angle(mainCamera.forward, transform.position - mainCamera.position) > 90f && // The body can keep on if its in front of the player
               Vector3.Distance(transform.position, mainCamera.position) > maxCloseDistDestroy){ // The body will be the first to vanish if the player is too close
                Destroy(gameObject);
            }
        }
    }

    // Attack

    public void DoAttack(){

        // attackTime holds the earliest time of the next attack, which is attackRepeatTime after
        // the last one.
        if (Time.time > attackTime) {
            attacking = true;
            // Movement stays off until AttackMove turns it back on.
            canMove = false;

            anim[attackAnim].speed = 2;
            anim.Blend(attackAnim, 0.8f, 0.2f);
            attackTime = Time.time + attackRepeatTime;

            // Scaling by 1/volume cancels the source volume, so the clip plays at full level. For
            // example, volume 0.5 gives a scale of 2.
            audio.PlayOneShot(attack, 1.0f/audio.volume);
           
            // Damage lands later, in AttackMove, after attackDamageTime.
            StartCoroutine(AttackMove());
        }
    }

    // Set health

    public void setMaxHP(float hpCorrection){

        // Raises the maximum and refills HP. The same correction is passed to child objects
        // through setMaxHPHead.
        maximumHP += hpCorrection;
        HP = maximumHP;
        gameObject.BroadcastMessage("setMaxHPHead", hpCorrection); 
    }

    public void setSpeed(float speedCorrection){
        speed += speedCorrection;
        
        if (speed > maxSpeed){
            speed = maxSpeed;  
        }
    }

    public void setCanRun(){
        canRun = true;
    }

    public void setLevel(int level){
        // For example, level 5 gives 45 - 10 = 35 seconds. From level 18 on, the value falls below
        // 10 and is held at 10.
        timeToRun = 45 - (level * 2);

        if(timeToRun < 10f){
            timeToRun = 10f;
        }

        float damageBuff = Random.Range(-5f,5f);
        // For example, level 3 gives 11 plus a random value from -5 to 5, so 6 to 16.
        attackDamage = 5 + (level * 2) + damageBuff;
    }

    public IEnumerator AttackMove(){

        // Make the zombi do the attack

        yield return new WaitForSeconds(attackDamageTime);
        
        // The distance is checked again after the wind-up, so a player who stepped back takes no
        // damage.
        float distance = (target.position - transform.position).magnitude;
        
        // Apply damage after the set time has passed

        if (distance < attackRange && HP > 0){
            target.SendMessage("PlayerDamage", attackDamage);
        }

        // Frees the zombie to move again whether or not the hit landed.
        attacking = false;
        canMove = true;
    }
    
    /// <summary>
    /// Must be called before ApplyDamage for the same shot. The flag is never cleared.
    /// </summary>
    public void HeadShot(){
        ShotHead = true;
    }

    public void ApplyDamage (float damage) {

        // Stop damage if HP is lower than 0, or else you get points even though the zombi is already dead
        if(HP <= 0){
            return;
        }

        // Zombi health

        HP -= damage;

        // Crosshair

        scoreManager.SendMessage("DrawCrosshair");
        
        // A head shot kills whatever the damage.
        if (ShotHead) {
            HP = 0;
            Die();
        }else if(ShotHead && HP >= 0){
            HP = 0;
            Die();
        } else if(!ShotHead && HP <= 0){
            Die();
        } else {
            // Only hits the zombie survives play the hit animation.
            anim.CrossFade(hitAnim);
        }
    }

    //Dying sequence

    public void Die(){
        // Setting dead makes Update stop chasing.
        dead = true;

        // Improve performance
        collider.enabled = false;

        // A CharacterController must be attached.
        CharacterController cc = GetComponent(typeof(CharacterController)) as CharacterController;
        
        cc.enabled = false;
        canMove = false;
        canSearch = false;

        // Send messages

        enemySpawner.SendMessage("enemyDead");

        // A head shot adds moneyHeadshot on top of the base money.
        if (ShotHead) {
            scoreManager.SendMessage("addHeadshot");
            scoreManager.SendMessage("addKilled");
            scoreManager.SendMessage("addScore", points);
            scoreManager.SendMessage("addMoney",money + moneyHeadshot);
        } else {
            scoreManager.SendMessage("addKilled");
            scoreManager.SendMessage("addScore", points);
            scoreManager.SendMessage("addMoney",money);
        }

        Replace();
    }

    // Replace corpse by dead broken parts object

    public void Replace(){

        // For the velocity
        CharacterController cc = GetComponent(typeof(CharacterController)) as CharacterController;

        // Replaces this zombie with a physics corpse that has the same material and the
        // controller's current velocity, then destroys this object.
        Rigidbody rep = null;

        // The head variant is used after a head shot.
        if (ShotHead) {
            rep = Instantiate(deadReplacementHead, gameObject.transform.position, gameObject.transform.rotation) as Rigidbody;
        }else{
            rep = Instantiate(deadReplacement, gameObject.transform.position, gameObject.transform.rotation) as Rigidbody;
        }

        // Send animation data to Rigidbody

        rep.SendMessage("setMaterial",material);

        // Add velocity to rigidbody

        rep.rigidbody.velocity = cc.velocity;

        // This object is destroyed, so its coroutines and Update end with it.
        Destroy(gameObject);
    }
}
