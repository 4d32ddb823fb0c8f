// Stand-in for the A* path-finding plug-in's path follower (AIPath, Seeker, NavmeshController).
// A straight-line follower: it steers at the target on the ground plane at speed, with no graph
// search and no obstacles.
using UnityEngine;

public class AIPath : MonoBehaviour {
	public Transform target;
	public bool canMove = true;
	public bool canSearch = true;
	public float speed = 3f;
	public float endReachedDistance = 0.2f;

	protected Transform tr;
	protected CharacterController controller;
	protected NavmeshController navController;
	protected Vector3 targetDirection;
	protected bool targetReached;

	protected virtual void Start () {
		tr = transform;
		controller = GetComponent<CharacterController>();
		navController = GetComponent<NavmeshController>();
	}

	// The velocity toward the target; zero once within endReachedDistance, where
	// OnTargetReached is called once.
	protected Vector3 CalculateVelocity (Vector3 currentPosition) {
		if (target == null) {
			return Vector3.zero;
		}
		Vector3 dir = target.position - currentPosition;
		dir.y = 0;
		targetDirection = dir;
		if (dir.magnitude <= endReachedDistance) {
			if (!targetReached) {
				targetReached = true;
				OnTargetReached();
			}
			return Vector3.zero;
		}
		targetReached = false;
		return dir.normalized * speed;
	}

	// Turns about the up axis to face dir.
	protected virtual void RotateTowards (Vector3 dir) {
		double half = System.Math.Atan2(dir.x, dir.z) / 2;
		tr.rotation = new Quaternion(0, (float)System.Math.Sin(half), 0, (float)System.Math.Cos(half));
	}

	public virtual void OnTargetReached () {
	}

	public virtual Vector3 GetFeetPosition () {
		return tr.position;
	}
}

public class Seeker : MonoBehaviour {
}

public class NavmeshController : MonoBehaviour {
	public Vector3 SimpleMove (Vector3 currentPosition, Vector3 velocity) {
		transform.position += velocity * Time.deltaTime;
		return velocity;
	}
}
