/*
 * Sways the object's local position back and forth on X and Y, within a range narrowed by the
 * saved steadyHandLevel.
 */
using UnityEngine;

public class steadyHand : MonoBehaviour {

	public float steadyHandMaxY = 0.0045f;
	public float steadyHandMinY = -0.0045f;
	public float currentSteadyHandY;
	public bool steadyHandDirY;
	
	public float steadyHandMaxX = 0.0025f;
	public float steadyHandMinX = -0.0025f;
	public float currentSteadyHandX;
	public bool steadyHandDirX;
	
	public float smooth = 5f;

	void Start () {
		// Each level trims a twelfth of the maximum from both ends: level 6 turns ±0.0025 on X
		// into ±0.00125, and level 12 closes the range.
		float reducetopX = steadyHandMaxX / 12f;
		float reducetopY = steadyHandMaxY / 12f;
		steadyHandMaxX -= PlayerPrefs.GetInt("steadyHandLevel")*reducetopX;
		steadyHandMinX += PlayerPrefs.GetInt("steadyHandLevel")*reducetopX;
		steadyHandMaxY -= PlayerPrefs.GetInt("steadyHandLevel")*reducetopY;
		steadyHandMinY += PlayerPrefs.GetInt("steadyHandLevel")*reducetopY;
	}
		
	void Update () {
		float moveX = 0f;
		float moveY = 0f;

		// An axis whose maximum is not above one step stays still; otherwise the counter moves one
		// step per frame until a bound, then a frame only flips direction.
		if (steadyHandMaxY > 0.0005f) {
			if (steadyHandDirY == false) {
				if (currentSteadyHandY < steadyHandMaxY) {
					moveY += 0.0005f;
					currentSteadyHandY += 0.0005f;
				} else {
					steadyHandDirY = true;
				}
			} else {
				if (currentSteadyHandY > steadyHandMinY) {
					moveY -= 0.0005f;
					currentSteadyHandY -= 0.0005f;
				} else {
					steadyHandDirY = false;
				}
			}
		}

		if (steadyHandMaxX > 0.0008f) {
			if (steadyHandDirX == false) {
				if (currentSteadyHandX < steadyHandMaxX) {
					moveX += 0.0008f;
					currentSteadyHandX += 0.0008f;
				} else {
					steadyHandDirX = true;
				}
			} else {
				if (currentSteadyHandX > steadyHandMinX) {
					moveX -= 0.0008f;
					currentSteadyHandX -= 0.0008f;
				} else {
					steadyHandDirX = false;
				}
			}
		}

		// Lerp covers only deltaTime*smooth of the step, clamped to 1, so the counters track
		// intended offset, not the real position.
		transform.localPosition = Vector3.Lerp(transform.localPosition, new Vector3(transform.localPosition.x + moveX, transform.localPosition.y + moveY, 0f), Time.deltaTime * smooth);
	}
}
