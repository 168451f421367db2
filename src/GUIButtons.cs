/*
 * Main menu that draws four mode buttons. A click stores the chosen mode in the static gameOptions
 * string and then loads the shared level scene. Other scripts compare gameOptions to pick their
 * scoring and display rules. Start clears both static score counters in kick, so scores begin at
 * zero each time this menu loads.
 */
using UnityEngine;

[System.Serializable]
public class GUIButtons : MonoBehaviour 
{
    public GUIStyle btnTraining, btnSudden, btnTrial, btnAi;    //trening, sudden death, trial kick, ai
    public Texture btnTexture;
    /// <summary>
    /// Holds one of training, sudden, ai or drunk, and GUIScore and failCollider test for these
    /// exact strings.
    /// </summary>
    public static string gameOptions = "training";

    // Use this for initialization
    public virtual void Start () 
    {
        Screen.showCursor = true;
        kick.scoreCnt = 0;
        kick.scoreCntAI = 0;
    }
	
    public virtual void OnGUI()
    {
        if (!btnTexture)
        Debug.LogError("Please assign a texture on the inspector");
        else{
            // Each x offset is measured from Screen.width, so the buttons stay anchored to the
            // right edge at any resolution.
            if(GUI.Button(new Rect(Screen.width - 260, 200, 240, 76), btnTexture, btnTraining))
            {
                gameOptions = "training";
                Application.LoadLevel("level");
            }
            if(GUI.Button(new Rect(Screen.width - 370, 300, 349, 76), btnTexture, btnSudden))
            {
                Debug.Log("Button Clicked");
                gameOptions = "sudden";
                Application.LoadLevel("level");
            }
            if(GUI.Button(new Rect(Screen.width - 158, 400, 134, 76), btnTexture, btnAi))
            {
                gameOptions = "ai";
                Application.LoadLevel("level");
            }
            if(GUI.Button(new Rect(Screen.width - 290, 500, 268, 76), btnTexture, btnTrial))
            {
                Debug.Log("Button Clicked");
                // This button is drawn with the btnTrial style but sets the mode to drunk.
                gameOptions = "drunk";
                Application.LoadLevel("level");
            }
        }
    }
}
