/*
 * Runs once at startup. It writes a default for each saved preference that is missing and leaves
 * existing values untouched. Then it caps the frame rate at 30, applies the saved quality level
 * and opens MainMenu.
 */
using UnityEngine;

public class gotomainmenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Each check writes only when the key is absent, so later runs keep the player's settings and
	// progress.
	if(!PlayerPrefs.HasKey("qualityLevel")) {
		PlayerPrefs.SetInt("qualityLevel", 1);
		}
	
	if(!PlayerPrefs.HasKey("language")) {
		// language is stored as a string and sensitivity as a float; every other default is an
		// int.
		PlayerPrefs.SetString("language", "english");
		}
	
	// Upgrade levels start at 1, not 0.
	if(!PlayerPrefs.HasKey("maxLifeLevel")) {
		PlayerPrefs.SetInt("maxLifeLevel", 1);
		}
	
	if(!PlayerPrefs.HasKey("healingLevel")) {
		PlayerPrefs.SetInt("healingLevel", 1);
		}
	
	if(!PlayerPrefs.HasKey("aimSkillLevel")) {
		PlayerPrefs.SetInt("aimSkillLevel", 1);
		}
	
	if(!PlayerPrefs.HasKey("steadyHandLevel")) {
		PlayerPrefs.SetInt("steadyHandLevel", 1);
		}
	
	if(!PlayerPrefs.HasKey("slowMotionLevel")) {
		PlayerPrefs.SetInt("slowMotionLevel", 1);
		}
	
	if(!PlayerPrefs.HasKey("grenadeLevel")) {
		PlayerPrefs.SetInt("grenadeLevel", 1);
		} 
	
	
	// Experience, per-scene best levels, headshot and kill counters, and total points all start at
	// zero.
	if(!PlayerPrefs.HasKey("expAmmount")) {
		PlayerPrefs.SetInt("expAmmount", 0);
		}
	
	if(!PlayerPrefs.HasKey("scene1MaxLevel")) {
		PlayerPrefs.SetInt("scene1MaxLevel", 0);
		}
	
	if(!PlayerPrefs.HasKey("scene2MaxLevel")) {
		PlayerPrefs.SetInt("scene2MaxLevel", 0);
		}
	
	if(!PlayerPrefs.HasKey("scene3MaxLevel")) {
		PlayerPrefs.SetInt("scene3MaxLevel", 0);
		}
	
	if(!PlayerPrefs.HasKey("scene4MaxLevel")) {
		PlayerPrefs.SetInt("scene4MaxLevel", 0);
		}
	
	if(!PlayerPrefs.HasKey("GlobalHeadShots")) {
			PlayerPrefs.SetInt("GlobalHeadShots", 0);
			}
		
		if(!PlayerPrefs.HasKey("GlobalKills")) {
			PlayerPrefs.SetInt("GlobalKills", 0);
			}
	
	if(!PlayerPrefs.HasKey("lastLevel")) {
				PlayerPrefs.SetInt("lastLevel", 0);
				}
			
				if(!PlayerPrefs.HasKey("lastHeadShots")) {
					PlayerPrefs.SetInt("lastHeadShots", 0);
					}
				
					if(!PlayerPrefs.HasKey("lastKills")) {
						PlayerPrefs.SetInt("lastKills", 0);
						}
				
						if(!PlayerPrefs.HasKey("GlobalTotalPoints")) {
							PlayerPrefs.SetInt("GlobalTotalPoints", 0);
							}
	
		if(!PlayerPrefs.HasKey("sensitivity")) {
							// Default sensitivity is 0.7.
							PlayerPrefs.SetFloat("sensitivity", 0.7f);
							}
	
		if(!PlayerPrefs.HasKey("ControlType")) {
							PlayerPrefs.SetInt("ControlType", 0);
							}
		Application.targetFrameRate = 30;
		// Reads qualityLevel after its default may have been written; both that default and the
		// fallback are 1.
		QualitySettings.SetQualityLevel (PlayerPrefs.GetInt ("qualityLevel", 1));
		Application.LoadLevel ("MainMenu");
	}
}
