/*
 * Loads the scene named by scene_name asynchronously as soon as the object starts, and shows
 * progress as a fill amount and a percentage.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class loading_script : MonoBehaviour 
{
	public Text progresstext;
	public Image progressbar;

    public string scene_name;

    // Use this for initialization
    void Start () 
	{
		StartCoroutine(AsyncLoad());
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	IEnumerator AsyncLoad()
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync(scene_name);

		while(operation.isDone == false)
		{
			// Async loading reports at most 0.9 before activation, so dividing rescales it: 0.45
			// shows 50%.
			float progress = operation.progress / 0.9f;

			progressbar.fillAmount = progress; 
			progresstext.text = ((int)(progress * 100)).ToString() + "%";

            Time.timeScale = 1;

			yield return null;


		}
	}

}
