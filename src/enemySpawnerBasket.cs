/*
 * Spawns an enemy at the next spawner in spawnersAll on each StartTrigger or enemyDead message.
 * After each spawn it reports the running level to the BasketController, which sets the basket
 * reward.
 */
using UnityEngine;


public class enemySpawnerBasket : MonoBehaviour {

public GameObject[] spawnersAll;

	public GameObject enemyPrefab;
	private GameObject scoreManager;
	private Transform mainCamera;
	private int level = 0;
	private GameObject basketController;

	// Use this for initialization
	void Start () {
	 scoreManager = GameObject.FindGameObjectWithTag ("ScoreManager");
	 mainCamera = GameObject.FindWithTag ("MainCamera").transform;
	 basketController = GameObject.FindGameObjectWithTag ("BasketController");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void enemyDead() {
		Spawn ();
	}


	
	public void StartTrigger(int level) {
		Spawn();
	}
	
	public void Spawn() {
	// The index wraps to 0 after ten spawns, so spawnersAll needs at least ten entries. The basket
	// receives levels 1..10 in turn.
	if (level == 10)
		{
		level = 0;
		}
	GameObject spawner = spawnersAll[level];
	Transform spawnerPos = spawner.transform;	
	Instantiate(enemyPrefab, spawnerPos.position, spawnerPos.rotation);
	
	
	level++;
	basketController.SendMessage("setLevel",level);
		}
	}
