/*
 * Controls one ball. Start records the start position, rolls a random sideways wind and turns the
 * GUI wind arrow to match it. kickTheBall applies that wind as global gravity, frees the rigidbody
 * and pushes the ball forward. Trigger entries then add to the static counters and play goal
 * feedback. The counters are static, so they survive macam replacing the ball and the GUI scripts
 * can read them.
 */
using UnityEngine;
using System;

[System.Serializable]
public class kick : MonoBehaviour 
{
    public AudioClip kickSound;
    public ParticleEmitter effect;
    public Transform look;

    public static int scoreCnt;
    public static int scoreCntAI;
    public static Vector3 ballStartPos;

    private Vector3 kickForce;
    public Vector3 wind;
    private bool isAI;

    // Use this for initialization
    public virtual void Start()
    {
        ballStartPos = transform.position;      //da se mozemo vratiti na start poziciju
        look = GameObject.Find("scoreCount").transform;

        float windSpeed = UnityEngine.Random.Range(-7f, 7f);    //interval za wind
        // The wind is later used as the gravity vector, so x becomes sideways drift and y keeps
        // normal gravity. For example, windSpeed 2 gives (2, -9.81, 0).
        wind = new Vector3(windSpeed, -9.81f, 0);
        GUIWind gui = (GUIWind)Camera.mainCamera.GetComponent(typeof(GUIWind));
        // The arrow turns five degrees per wind unit, so the wind range of -7 to 7 maps to -35 to
        // 35 degrees.
        gui.setRotation(windSpeed*5);    //okreni strelice u gui-u tamo gdje je vjetar
    }

    public virtual void Update()
    {
    }
     
    public virtual void kickTheBall(object y, bool isAi)
    {
        isAI = isAi;
        Physics.gravity = wind;
        rigidbody.constraints = RigidbodyConstraints.None;
        // The caller supplies the vertical force, while the forward force of 1300 is fixed and
        // applied in the ball's local frame.
        kickForce = new Vector3(0, Convert.ToSingle(y), 1300);

        rigidbody.AddRelativeForce(kickForce);
        rigidbody.AddTorque(90, UnityEngine.Random.Range(-2, 2), UnityEngine.Random.Range(-2, 2));

        AudioSource.PlayClipAtPoint(kickSound, transform.position);

        follower folScript = (follower)GameObject.Find("Follower").GetComponent(typeof(follower)); //gasimo sample za fixlook
        folScript.fixLook = false;

        UnityEngine.Object.Destroy(GetComponent("SphereCollider"));
        gameObject.AddComponent("CapsuleCollider");
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "wallFront")
        {
        }
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "bonusScore")
            scoreCnt += 1;  //bonus za sudden death

        if (collider.gameObject.name == "scoreCount")
        {
            // isAI keeps the value from the last kickTheBall call, so the goal is credited to
            // whoever kicked.
            if (isAI)
                scoreCntAI += 1;   //kopija gore, samo za ai
            else 
                scoreCnt += 1;     //ovo izuzima bonus iz scoreboarda
            Component[] sound     = Camera.mainCamera.GetComponents(typeof(AudioSource));
            AudioSource goodSound = (AudioSource)sound[0];
            goodSound.Play();
            
            Instantiate(effect, transform.position, transform.rotation); 
            macam cameraFollow = (macam)Camera.mainCamera.GetComponent(typeof(macam));
            // The camera pulls back to 25 after a goal, and macam.resetBall puts it back to 5.
            cameraFollow.distance = 25;
        }
    }
}
