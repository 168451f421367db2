/*
 * Keeps a reference to the light on this object and offers a coroutine that blends its color from
 * start to end over time seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lightScript : MonoBehaviour 
{
    Light lt;
    Color col;
    bool changingColor;

    // Use this for initialization
    public virtual void Start () 
    {
        lt = (Light)gameObject.GetComponent("Light");
    }
	
    public virtual IEnumerator LerpColor(Color start, Color end, float time)
    {
        float i = 0;
        while (i <= 1)
        { 
            col = Color.Lerp(start, end, i);
            lt.color = col;
            // For example, time 0.5 at 60 fps adds about 0.033 per frame, so the fade takes
            // roughly 30 frames.
            i += Time.deltaTime/time;
            yield return null;
        }
        changingColor = false;
    }
}
