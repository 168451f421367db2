/*
 * Camera controller that also spawns the ball. CreateBall places a new ball at a random spot and
 * moves the aiming arrow onto it. It then hands the ball to the follower and rotator scripts,
 * resets gravity and randomizes the bonus goal's height and scale. resetBall restores the original
 * follow object, target and distance, destroys the current ball and calls CreateBall again. Update
 * moves the camera smoothly to a point behind and above target and turns it toward target.
 */
using UnityEngine;

[System.Serializable]
public class macam : MonoBehaviour 
{
    public GameObject ballPrefab;
    public int distance;
    public int height;
    public int damping;
    public bool smoothRotation;
    public float rotationDamping;
    public GameObject toFollow;
    public Transform target;
    GameObject ball;
    GameObject firstToFollow;
    Transform firstTarget;
    
    public macam()
    {
        distance = 5;
        damping = 1000;
        smoothRotation = true;
        rotationDamping = 10;
    }

    // Remembers what resetBall restores, and places the first ball.
    public virtual void Start()
    {
        firstToFollow = toFollow;
        firstTarget = target;
        CreateBall();
    }

    //kreiranje lopte
    public virtual void CreateBall()
    {
        // Integer Random.Range excludes its upper bound, so x lands between -15 and 29.
        Vector3 pos = new Vector3(UnityEngine.Random.Range(-15,30),1,UnityEngine.Random.Range(-30,-65));
        ball = (GameObject)Instantiate(ballPrefab, pos, Quaternion.identity);
        ball.name = "BALL";
        GameObject arrow = GameObject.Find("arrow");

        Vector3 arrowPos = arrow.transform.position;
        // Copying the three axes one at a time places the arrow exactly on the ball's rigidbody
        // position.
        arrowPos.x = ball.rigidbody.position.x;
        arrow.transform.position = arrowPos;
        arrowPos = arrow.transform.position;
        arrowPos.y = ball.rigidbody.position.y;
        arrow.transform.position = arrowPos;
        arrowPos = arrow.transform.position;
        arrowPos.z = ball.rigidbody.position.z;
        arrow.transform.position = arrowPos;

        follower folScript = (follower)toFollow.GetComponent(typeof(follower));
        folScript.setTarget(ball.transform);    //prati lopticu
        folScript.fixLook = true;   //dok ne udari u nju
        folScript.enableFollow();

        rotator rotscript = (rotator)GameObject.Find("arrow").GetComponent(typeof(rotator));
        rotscript.setBall(ball.GetComponent(typeof(kick)),folScript);
        rotscript.fixLook = true;

        // Resets gravity to plain downward, so the wind from the previous kick no longer acts on
        // the new ball.
        Physics.gravity = new Vector3(0, -9.81f, 0);

        GameObject bonus = GameObject.Find("bonusScore");
        // Integer Range excludes 18, so the bonus goal sits at a height from 6 to 17.
        int bonusHeight = UnityEngine.Random.Range(6, 18);         //random za bonus-ov gol

        Vector3 bpos = bonus.transform.position;
        bpos.y = bonusHeight;
        bonus.transform.position = bpos;

        bonus.transform.localScale = new Vector3(4, UnityEngine.Random.Range(-1, -4), 0.3f);//random za bonus-ov gol
    }

    //resetiranje lopte
    public virtual void resetBall()
    {
        // Undoes the pull-back to 25 that kick applies when a goal is scored.
        distance = 5;
        toFollow = firstToFollow;
        target = firstTarget;

        UnityEngine.Object.Destroy(ball);
        CreateBall();
    }

    public virtual void Update()
    {
        // TransformPoint works in target's local frame, so height 2 and distance 5 mean 2 units
        // above and 5 behind the way target faces.
        Vector3 wantedPosition = target.TransformPoint(0, height, -distance);

        // With the default damping of 1000, the lerp factor is about 16 at 60 fps. Lerp clamps it
        // to 1, so the camera effectively snaps to the wanted position each frame.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

        if (smoothRotation)
        {
            // Passing target.up keeps the camera's roll aligned with the target while it eases
            // toward facing it.
            Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }
        else transform.LookAt(target, target.up);   //zadrzano za svaki slucaj
    }

    public virtual void lookAt()
    {
    }
}
