/*
 * Runs one enemy in the basket game. It takes a random material and a looping idle animation at
 * start, and loses HP to hits. When it dies it tells the spawner and score manager, then swaps
 * itself for a physics corpse prefab that carries the same material and the same velocity.
 * HeadShot sets a flag that makes the next accepted hit fatal and picks the head corpse.
 */
using UnityEngine;


public class ZombiAIBasketGame : MonoBehaviour {
	public Animation anim;
	public float HP;
	public float maximumHP;
	public int points;
	public int money;	
	public string idleAnim;
	public GameObject rendererObject;
	public Material[] materials;

	private GameObject scoreManager;
	private bool ShotHead=false;
	private bool chasing=false;
	private bool changedToRun = false;
	private float attackTime;
	public bool dead= false;
	private Transform mainCamera;
	private GameObject enemySpawner;
	private float destroyBodyTimer = 30f;
	private float maxCloseDistDestroy = 15f;
	
	private int material;
	private bool attacking = false;
	public Rigidbody deadReplacement;
	public Rigidbody deadReplacementHead;

	public void Start(){
		
	scoreManager = GameObject.FindWithTag ("ScoreManager");
	mainCamera = GameObject.FindWithTag ("MainCamera").transform;
	enemySpawner = GameObject.FindWithTag ("EnemySpawner");
	
	// The int overload of Random.Range excludes the max, so the index is 0..Length-1; Replace
	// passes it to the corpse.
	material = Random.Range(0, materials.Length);
	rendererObject.renderer.material = materials[material];
	
	HP = maximumHP;
			
	// Layer 3 gives idle precedence over animations on lower layers.
	anim[idleAnim].layer = 3;							
	anim.Play (idleAnim);
		anim[idleAnim].wrapMode = WrapMode.Loop;

	}

	protected void Update(){
	// Any y outside -12..25 kills the enemy, whatever its HP.
	if (transform.position.y > 25 || transform.position.y < -12) {
		Die();
	}
	
	
	if (dead) {
			destroyBodyTimer-=Time.deltaTime;
		if (destroyBodyTimer <= 0) 
		{
			// The body goes only when it is more than 90 degrees off the camera's view direction
			// and farther than maxCloseDistDestroy.
			if (Vector3.Angle(mainCamera.forward, transform.position-mainCamera.position) > 90 &&
				Vector3.Distance(transform.position, mainCamera.position) > maxCloseDistDestroy) 
			{
				Destroy(gameObject);
			}
		}
	}
	
	}
	
	/// <summary>
	/// Raises the cap and refills HP to it: 100 plus 20 gives 120/120. Child components get the
	/// same correction through setMaxHPHead.
	/// </summary>
	public void setMaxHP(float hpCorrection) {
	
	maximumHP = maximumHP + hpCorrection;
		HP= maximumHP;
gameObject.BroadcastMessage("setMaxHPHead",hpCorrection);
	}

	public void setSpeed(float speedCorrection) {
	}

	public void setLevel(int level) {
	
	}

	public void HeadShot(){
	ShotHead = true;
	}
		
	/// <summary>
	/// Hits are ignored once HP is 0 or less. With ShotHead set, any hit zeroes HP; otherwise HP 30
	/// minus 40 leaves -10 and dies. Each accepted hit asks the score manager to draw the
	/// crosshair.
	/// </summary>
	public void ApplyDamage (float damage){
		if (HP>0){
		HP -= damage;
		scoreManager.SendMessage("DrawCrosshair");

		if (ShotHead==true)
		{     HP = 0;
			Die();
		} else if (ShotHead == false && HP <= 0){
						Die ();
				}
		} 

	}

	public void Die (){
	dead = true;
	
	// Collider and controller are turned off before the spawner hears enemyDead. Both award
	// branches send the same addKilled.
	collider.enabled = false;
	
	CharacterController controller = GetComponent(typeof (CharacterController)) as CharacterController;
	controller.enabled = false;
	
	enemySpawner.SendMessage("enemyDead");

	//awarding players
		if (ShotHead){
		scoreManager.SendMessage("addKilled");
		
		} else {
		scoreManager.SendMessage("addKilled");
		}
	Replace ();
	}

/// <summary>
/// The value is stored in money, not points.
/// </summary>
public void setPoints(int points){
money = points;
}


	
	/// <summary>
	/// Takes the CharacterController's velocity before the original object is destroyed.
	/// </summary>
	public void Replace() {
	CharacterController controller = GetComponent(typeof (CharacterController)) as CharacterController;
	Rigidbody clone = null;
		if (ShotHead)
		{
		clone = Instantiate(deadReplacementHead, gameObject.transform.position, gameObject.transform.rotation) as Rigidbody;
		}
		else
		{
			clone = Instantiate(deadReplacement, gameObject.transform.position, gameObject.transform.rotation) as Rigidbody;
		}
		clone.SendMessage("setMaterial",material);
		clone.rigidbody.velocity = controller.velocity;
		Destroy (gameObject);
	}

}
