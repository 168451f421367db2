/*
 * Aims the kicker and the ball from the pointer position, and kicks when the mouse button or touch
 * is released. Update maps the pointer's place on the screen to yaw and pitch and eases both
 * objects toward them. On release it calls kickTheBall, sets the camera's damping and distance,
 * and schedules reset after four seconds. When the "ai" game option is set, reset then schedules
 * aiKick, which aims at the score object, allows for wind and kicks. The kicked and aiKicks flags
 * stop pointer aiming until this cycle ends. setBall must run before Update while aiming is
 * enabled.
 */
using UnityEngine;

[System.Serializable]
public class rotator : MonoBehaviour
{
	public Transform lookTarget;
	public bool fixLook;
	private Quaternion fromRotation;
	private Quaternion toRotation;
	private float rotationRange;
	private float rotationRangeY;
	private kick ball;
	private follower fc;
	private macam cam;
	private Transform startPos;
	private bool kicked;
	private bool touchDown;
	private bool aiKicks;
	public static bool rotatorEnabled;
	public rotator()
	{
		this.rotationRange = 180;
		this.rotationRangeY = 40;
	}
	public virtual void Start()
	{
		this.cam = (macam)Camera.mainCamera.GetComponent(typeof(macam));
		this.startPos = this.transform;
	}
	public virtual void setBall(Component bc, Component fc)
	{
		this.ball = (kick)bc;
		this.fc = (follower)fc;
	}
	public virtual void Update()
	{
		if (!rotator.rotatorEnabled)
		{
			return;
		}
		if (this.kicked)
		{
			return;
		}
		if (this.aiKicks)
		{
			return;
		}
		if (this.fixLook)
		{
			this.transform.LookAt(this.lookTarget);
			this.fixLook = false;
		}
		float mouseX = Input.mousePosition.x;
		if (mouseX > Screen.width)
		{
			mouseX = Screen.width;
		}
		float mouseY = Input.mousePosition.y;
		if (mouseY > Screen.height)
		{
			mouseY = Screen.height;
		}
		float percentX = mouseX * 100 / Screen.width;
		float percentY = mouseY * 100 / Screen.height;
		// Screen width maps to yaw from -90 to 90 degrees, e.g. mid-screen gives 180*50/100-90 =
		// 0.
		float yaw = this.rotationRange * percentX / 100 - 90;
		// Screen height maps to pitch from -40 at the bottom to 0 at the top, so the kick force
		// -pitch*30 ranges from 1200 down to 0.
		float pitch = this.rotationRangeY * percentY / 100 - this.rotationRangeY;
		this.fromRotation = this.transform.rotation;
		this.toRotation = Quaternion.Euler(pitch, yaw, 0);
		// Blending by deltaTime*10 eases toward the target each frame instead of snapping.
		this.transform.rotation = Quaternion.Lerp(this.fromRotation, this.toRotation, Time.deltaTime * 10);
		if (!this.kicked)
		{
			Quaternion ballRotation = Quaternion.Euler(0, yaw, 0);
			this.ball.transform.rotation = Quaternion.Lerp(this.ball.transform.rotation, ballRotation, Time.deltaTime * 10);
		}
		if (Input.touchCount <= 0 && this.touchDown)
		{
			this.cam.damping = 5;
			this.cam.distance = 14;
			this.Invoke("reset", 4f);
			this.ball.kickTheBall(-pitch * 30, false);
			this.kicked = true;
			this.touchDown = false;
		}
		if (Input.GetMouseButtonUp(0))
		{
			this.cam.damping = 5;
			this.cam.distance = 14;
			this.Invoke("reset", 4f);
			this.ball.kickTheBall(-pitch * 30, false);
			this.kicked = true;
			if (GUIButtons.gameOptions == "ai")
			{
				this.aiKicks = true;
			}
		}
	}
	public virtual void reset()
	{
		this.cam.resetBall();
		this.kicked = false;
		if (this.aiKicks)
		{
			this.Invoke("aiKick", 4f);
			GameObject.Find("arrowMesh").renderer.enabled = false;
		}
		else
		{
			GameObject.Find("arrowMesh").renderer.enabled = true;
		}
	}
	public virtual void aiKick()
	{
		this.ball.transform.LookAt(GameObject.Find("scoreCount").transform);
		// Turns the aim against the wind's x component, five degrees per unit.
		float aimYaw = this.ball.transform.eulerAngles.y - this.ball.wind.x * 5;
		Debug.Log(aimYaw);
		Quaternion aimRotation = Quaternion.Euler(this.ball.transform.eulerAngles.x, aimYaw, this.ball.transform.eulerAngles.z);
		this.ball.transform.rotation = Quaternion.Lerp(this.ball.transform.rotation, aimRotation, 1);
		this.transform.rotation = Quaternion.Lerp(this.ball.transform.rotation, aimRotation, 1);
		this.cam.damping = 5;
		this.cam.distance = 14;
		this.Invoke("reset", 4f);
		this.ball.kickTheBall(Random.Range(900, 900), true);
		this.kicked = true;
		this.aiKicks = false;
	}
}
