using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class GUIWind : MonoBehaviour 
{
    public Texture tex;
    float rotAngle;
    // Use this for initialization
	public virtual void Start () {
	
	}

    public virtual void OnGUI()
    {
        //defines the guitexture's rotation
        Vector2 pivot = new Vector2(Screen.width-130+48, Screen.height-30);
        // This changes GUI.matrix for the rest of this OnGUI. kick passes windSpeed*5, so the
        // angle is between -35 and 35 degrees.
        GUIUtility.RotateAroundPivot(rotAngle, pivot);    //rotates the texture around a point that is located at the bottom of the arrow
        GUI.DrawTexture(new Rect(Screen.width-130, Screen.height-170, 100, 100), tex, ScaleMode.ScaleToFit, true, 0);
    }

    public virtual void setRotation(object rotation)
    {
       // The angle arrives as object and is converted to float.
       rotAngle = System.Convert.ToSingle(rotation);
    }
}
