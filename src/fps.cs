using UnityEngine;


[System.Serializable]
public class fps : MonoBehaviour 
{
    public float updateInterval;
    private float accum;
    private int frames;
    private float timeleft;

    public fps()
    {
        updateInterval = 0.5f;
    }

    // Use this for initialization
    public virtual void Start () 
    {
        // With no GUIText the component disables itself, so Update never runs.
        if ( !guiText )
        {
            print ("FramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
	
	// Update is called once per frame
	public virtual void Update () 
    {
        timeleft -= Time.deltaTime;
        // Adds this frame's rate scaled by timeScale. For example, 30 frames of 1/60 s at
        // timeScale 1 sum to 1800 and show 60.00.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
		
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            // display two fractional digits (f2 format)
            guiText.text = (accum/frames).ToString("f2");
            // Starts a fresh interval so each reading averages only the last updateInterval
            // seconds.
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
	}
}
