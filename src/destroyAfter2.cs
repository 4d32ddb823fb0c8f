/*
 * Destroys its object once destroyBodyTimer (15 seconds by default) runs out, counted in frame
 * time. When the object is selected, the editor draws a yellow sphere of radius
 * maxCloseDistDestroy.
 */
using UnityEngine;

public class destroyAfter2 : MonoBehaviour {

	public Transform mainCamera;
	public float destroyBodyTimer = 15;
	public float maxCloseDistDestroy = 15f;

	// Use this for initialization
	void Start () {
	 mainCamera = GameObject.FindWithTag ("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
	destroyBodyTimer -= Time.deltaTime;
			if (destroyBodyTimer <= 0) 
			{
				Destroy (gameObject);
			}
	}

	void OnDrawGizmosSelected () {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position,maxCloseDistDestroy);
	}
	
}
