using System.Collections;
using UnityEngine;

/// <summary>
/// Zombie variant on a plain MonoBehaviour. It takes damage, attacks through DoAttack, and on death
/// plays its death animation where it stands and stays as a body until removed.
/// </summary>
public class ZombiAIRain : MonoBehaviour {
    public Animation anim;
    private float HP;
    public float maximumHP;

    /// All the vars! ///

    //Health, EXP and Money
    public int points;
    public int money;

    //Attack
    public float sleepVelocity = 0.4f;
    public float animationSpeed = 0.2F;
    public float moveSpeed = 1f;
    public AudioClip attack;
    public float attackRange = 3.0f;
    public float chaseRange = 10.0f;
    public float giveUpRange = 20.0f;
    public float attackRepeatTime = 1.5f;
    public float attackDamageTime = 0.6f;
    private bool chasing;

    //Zombi
    public string idleAnim = "idle";  //This is the name for the idle animation
    public string walkAnim = "walk";  //This is the name of the walk animation
    public string attackAnim = "Fury";  //This is the name of the attack animation
    public string hitAnim = "hit"; //This is the hit animation

    //Zombi logic      
    public bool canMove;
    public bool canSearch;
    public int dontComeCloserRange = 4;
    public float attackDamage = 5;

    public bool checkRay = false; // If true, zombi wont see player if its behind obstacles

    private float attackTime;

    //
    public string deadAnim;

    /// <summary>
    /// HUD
    /// </summary>

    public GameObject scoreManager;

    private bool ShotHead;

    public bool dead;
    public GameObject endOfPathEffect;

    // Make sure object gets destroyed after a certain time
    
    public Transform mainCamera;
    public float destroyBodyTimer = 30f;
    public float maxCloseDistDestroy = 15f;

    /// <summary>
    /// Bug fixes
    /// </summary>

    private GameObject enemySpawner;

    /// <summary>
    /// Zombi Variations System
    /// </summary>

    public GameObject rendererObject;
    public Material[] materials;

    public bool attacking = false;
    private Transform target;

    public void Start () {

        // Find objects

        scoreManager = GameObject.FindWithTag("ScoreManager");
        mainCamera = GameObject.FindWithTag("MainCamera").transform;
        enemySpawner = GameObject.FindWithTag("EnemySpawner");

        // Set the material / label randomly

        rendererObject.renderer.material = materials[Random.Range(0, materials.Length)]; 

        target = GameObject.FindWithTag ("Player").transform;
        attacking = false;
        HP = maximumHP;

        /// ANIMATIONS

        // Hit animation

        anim[hitAnim].wrapMode = WrapMode.Once;
        // The hit animation goes on layer 4 here, not layer 3 as in ZombiAI.
        anim[hitAnim].layer = 4;
        anim[hitAnim].weight = 0.8f;
        anim[hitAnim].speed = 1f;

        // INITIAL SETUP
        
        canMove = false;
        canSearch = false;
        chasing = true;
    }
		
    protected void Update (){
        /// Zombi Logic

        // The dead can't do this
        
        if (!dead) {

            // Distance to the player

            float distance = (target.position - transform.position).magnitude;
           
        } else {

            // Destroy the body after some time if its far away and outside player vision

            destroyBodyTimer -= Time.deltaTime;

            // Same rule for removing bodies: the timer has run out, the body is behind the camera,
            // and it is farther than maxCloseDistDestroy.
            if(destroyBodyTimer <= 0f &&
               Vector3.Angle(mainCamera.forward, transform.position - mainCamera.position) > 90f && // The body can keep on if its in front of the player
               Vector3.Distance(transform.position, mainCamera.position) > maxCloseDistDestroy){ // The body will be the first to vanish if the player is too close
                Destroy(gameObject);
            }
        }
    }

    // Attack
    
    public void DoAttack(){
        // attackTime is the earliest time of the next attack.
        if (Time.time > attackTime) {
            attacking = true;

            // Animate
            anim[attackAnim].speed = 2;
            // CrossFade fades out the other animations on the same layer, unlike the Blend used in
            // ZombiAI.
            anim.CrossFade(attackAnim);
            attackTime = Time.time + attackRepeatTime;

            // Start do attack
           
            StartCoroutine(AttackMove());
        }
    }

    public void setSpeed(float speedCorrection){
        moveSpeed += speedCorrection;
    }

    public IEnumerator AttackMove(){
        // Make the zombi do the attack

        yield return new WaitForSeconds(attackDamageTime);
        
        // The range is checked again after the wind-up. A player who moved away is not hit.
        float distance = (target.position - transform.position).magnitude;

        // Apply damage after the set time has passed
        
        if (distance < attackRange && HP > 0){
            target.SendMessage("PlayerDamage", attackDamage);
            // The sound plays only when the hit lands.
            audio.PlayOneShot(attack, 1.0f/audio.volume); // Play attack sound as well
        }

        attacking = false;
    }
    
    public void HeadShot(){
        ShotHead = true;
    }
    
    public void ApplyDamage (float damage) {
        // Damage after death is ignored, so the rewards are paid only once.
        if(HP <= 0){
            return;
        }

        HP -= damage;

        scoreManager.SendMessage("DrawCrosshair");
        
        // A head shot kills at once.
        if (ShotHead) {
            HP = 0;
            Die();
        } else if(ShotHead && HP >= 0){
            HP = 0;
            Die();
        } else if(!ShotHead && HP <= 0){
            Die();
        } else {
            anim.CrossFade(hitAnim);
        }
    }
    
    //Dying sequence

    public void Die(){
        // dead moves Update over to the body-removal timer.
        dead = true;

        // Improve performance
        collider.enabled = false;

        canMove = false;
        canSearch = false;

        // Send messages

        enemySpawner.SendMessage("enemyDead");

        if (ShotHead) {
            scoreManager.SendMessage("addHeadshot");
            scoreManager.SendMessage("addKilled");
            scoreManager.SendMessage("addScore", points);
            // This variant pays the same money for a head shot as for any other kill.
            scoreManager.SendMessage("addMoney", money);
        } else {
            scoreManager.SendMessage("addKilled");
            scoreManager.SendMessage("addScore", points);
            scoreManager.SendMessage("addMoney", money);
        }

        // Animation
        
        anim.Play(deadAnim);
    }
}
