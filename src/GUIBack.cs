/*
 * Each GUI pass draws a back button at the top right, and clicking it loads the menu scene.
 */
using UnityEngine;

[System.Serializable]
public class GUIBack : MonoBehaviour 
{
    public GUIStyle btnBack;
    public Texture btnTexture;

    public virtual void OnGUI()
    {
        if (GUI.Button(new Rect(Screen.width - 101, 10, 94, 47), btnTexture, btnBack))
            Application.LoadLevel("menu");
    }
}
