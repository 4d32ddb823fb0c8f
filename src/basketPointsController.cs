/*
 * Rewards an enemy entering this trigger with money and RPG projectiles, at most once per five
 * seconds. The amount depends on the level pushed in through setLevel.
 */
using UnityEngine;

public class basketPointsController : MonoBehaviour {
public float timeNull = 0;
public int level = 0;
private GameObject scoreManager;
public GameObject RPGWeapon;
	// Use this for initialization
	void Start () {
	timeNull = Time.time;
	scoreManager = GameObject.FindWithTag ("ScoreManager");
	level = 0;
	}
	
	public void setLevel(int locallevel)
	{
	level = locallevel;
	}
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider collider){
	if (collider.gameObject.tag == "Enemy" && timeNull <= Time.time)
		{
		int amount = 0;
		// Levels 1 and 10 give 3; every other level, 0 included, gives 2.
		switch (level)
		{
		case 1:
			amount = 3;
			break;
		case 2:
			amount = 2;
			break;
		case 3:
			amount = 2;
			break;
		case 4:
			amount = 2;
			break;
		case 5:
			amount = 2;
			break;
		case 6:
			amount = 2;
			break;
		case 7:
			amount = 2;
			break;
		case 8:
			amount = 2;
			break;
		case 9:
			amount = 2;
			break;
		case 10:
			amount = 3;
			break;
		default:
			amount = 2;
			break;
		}
		// timeNull starts at the scene's start time, so the first entry counts; each reward then
		// blocks the next for 5 seconds.
		timeNull = Time.time + 5f;
		scoreManager.SendMessage("addMoney",amount);
		// 3 money adds 2 projectiles and 2 money adds 1.
		switch (amount)
		{
		case 2:
			RPGWeapon.SendMessage("addProjectiles",1);
			break;
		case 3:
			RPGWeapon.SendMessage("addProjectiles",2);
			break;
		default:
			break;
		}
		// The achievement needs both a connected client and a 3-point level.
		if (Ugs.Client.IsConnected)
		{
			if (amount == 3)
			{
				Ugs.Game.UnlockAchievement("CgkIhq6lr5gYEAIQHA");
			}
		}
		audio.Play();
		}
	}
}
