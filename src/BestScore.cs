using UnityEngine;


using UnityEngine.UI;

/// <summary>
/// Shows the saved best score and answers two menu buttons that are not wired to anything yet.
/// </summary>
public class BestScore : MonoBehaviour 
{
    public void achievs() {
        text_on_screen.SpawnText("COMING SOON", "COMING SOON", Color.red);
    }

    public void bards() {
        text_on_screen.SpawnText("COMING SOON", "COMING SOON", Color.red);
    }

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reads PlayerPrefs every frame, so a new best written by GameOver shows without a scene
		// reload.
		gameObject.GetComponent<Text> ().text = "BestScore:"+ PlayerPrefs.GetInt ("BestScore", 0);
	}
}
