/*
 * Shows an alert object and keeps aiming disabled through the static rotator flag until the left
 * mouse button is released, then hides the alert and re-enables aiming half a second later.
 */
using UnityEngine;

[System.Serializable]
public class GUIAlerts : MonoBehaviour 
{
    // Use this for initialization
    public virtual void Start () 
    {
        gameObject.SetActive(true);
        rotator.rotatorEnabled = false;
    }
	
	// Update is called once per frame
	public virtual void Update () 
    {
        if (Input.GetMouseButtonUp(0))
        {
            gameObject.SetActive(false);
            // Invoke finds the method by name, so this string must match enableRotator exactly.
            Invoke("enableRotator", 0.5f);
        }
	}

    public virtual void enableRotator()
    {
        rotator.rotatorEnabled = true;
    }
}
