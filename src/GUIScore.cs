/*
 * Each GUI pass rewrites a GUIText with the current score, formatted for the mode chosen in the
 * menu.
 */
using UnityEngine;

[System.Serializable]
public class GUIScore : MonoBehaviour 
{
    public GUIText score;

    // Use this for initialization
	public virtual void Start () 
    {
        score.material.color = Color.black;
    }

    public virtual void OnGUI()
    {
        // In ai mode both counters are shown, so scoreCnt 3 and scoreCntAI 1 give "YOU 3 - 1 AI".
        // An unrecognised mode leaves the text unchanged.
        if(GUIButtons.gameOptions == "ai")
            score.text = "YOU " + kick.scoreCnt.ToString() + " - " + kick.scoreCntAI.ToString() + " AI";

        if (GUIButtons.gameOptions == "sudden")
            score.text = "Score: " + kick.scoreCnt.ToString();

        if (GUIButtons.gameOptions == "training")
            score.text = "Score: " + kick.scoreCnt.ToString();

        if (GUIButtons.gameOptions == "drunk")
          score.text = "Score: " + kick.scoreCnt.ToString();
    }
}
