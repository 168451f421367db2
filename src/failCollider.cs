/*
 * Whatever enters this trigger plays the fail sound, flashes the scene light red and back to
 * white, and in sudden mode wipes the player score.
 */
using UnityEngine;

[System.Serializable]
public class failCollider : MonoBehaviour 
{
    lightScript lt;
    
    public virtual void OnTriggerEnter(Collider collider)
    {
        Component[] sound = Camera.mainCamera.GetComponents(typeof(AudioSource));
        // Takes the second AudioSource, while kick uses the first for goals, so the main camera
        // needs at least two.
        AudioSource failSound = (AudioSource)sound[1];
        failSound.Play();

        lt = (lightScript)GameObject.Find("Light").GetComponent("lightScript");
        lt.StartCoroutine(lt.LerpColor(Color.white, Color.red, 0.5f));
        // The delay matches the 0.5 second fade, so the fade back to white starts when the fade to
        // red ends.
        Invoke("returnToWhite", 0.5f);

        if(GUIButtons.gameOptions == "sudden")
            kick.scoreCnt = 0;  //ako je ispala lopta u modu sudden death , na kraju za ishod se pokazuje 0
    }

    public virtual void returnToWhite()
    {
        lt.StartCoroutine(lt.LerpColor(Color.red, Color.white, 0.5f));
    }
}
