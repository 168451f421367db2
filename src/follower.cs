/*
 * Moves its object each frame toward a target plus a per-axis offset, and can turn it horizontally
 * toward a separate look target. Start caches the transform Update moves; nothing follows until
 * setTarget is called or while disableFollow is in effect.
 */
using UnityEngine;

[System.Serializable]
public class follower : MonoBehaviour {

	private Transform target;
	public int smoothTime;
	public float xOffset;
	public float yOffset;
	public float zOffset;
	public Transform lookTarget;
	public bool fixLook;
	public bool noFollow;
	private Transform thisTransform;
    private Vector2 velocity;

	public follower()
	{
        smoothTime = 100;
        fixLook = true;
    }

    public virtual void Start ()
    {

		thisTransform = transform;
		
	}

    public virtual void setTarget(Transform t)
    {
		target = t;
	}

    public virtual void disableFollow()
    {
		noFollow = true;
	}

    public virtual void enableFollow()
    {
		noFollow = false;
	}

    public virtual void Update ()
    {
		if (target && (!noFollow)) {
			// Lerp clamps deltaTime*smoothTime to 0..1, so at the default 100 a frame of 0.01 s or
			// longer snaps straight to the goal, while 0.005 s covers half the gap.
			float currentx = Mathf.Lerp (thisTransform.position.x, target.position.x + xOffset, Time.deltaTime * smoothTime);
			Vector3 newpos = thisTransform.position;
			newpos.x = currentx;
			thisTransform.position = newpos;
			float currenty = Mathf.Lerp (thisTransform.position.y, target.position.y + yOffset, Time.deltaTime * smoothTime);
			newpos = thisTransform.position;
			newpos.y = currenty;
			thisTransform.position = newpos;
			float currentz = Mathf.Lerp (thisTransform.position.z, target.position.z + zOffset, Time.deltaTime * smoothTime);
			newpos = thisTransform.position;
			newpos.z = currentz;
			thisTransform.position = newpos;
		}
		// Needs lookTarget assigned whenever fixLook is on, which is the default.
		if (fixLook) {
			Vector3 dir = lookTarget.position - transform.position;
			// Zeroing the vertical part limits the turn to yaw.
			dir.y = 0;
			Quaternion rot = Quaternion.LookRotation (dir);
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, Time.deltaTime * 3);
		}
	}
}
