/*
 * Holds the run speed that controller and kill_zone read. GameOver saves a higher best score,
 * swaps the normal UI for the game-over UI and freezes time by setting timeScale to 0. replay
 * reloads the current scene.
 */
using UnityEngine;

public class ManagerScript : MonoBehaviour 
{
    [Header("Максимальная и минимальная скорость движения игрока:")]
    public int MaxSpeed;
    [Header("Максимальная и минимальная скорость движения игрока:")]
    public int MinSpeed;

	[Header("Normal UI:")]
    public GameObject Gui;
	[Header("Gameover UI:")]
    public GameObject GameOverUI;

	public float speed;

	public void GameOver () 
	{
		
        // Only a strictly higher score replaces BestScore, which reads as 0 when it has never been
        // saved.
        if (GameObject.FindGameObjectWithTag("score").GetComponent<score_script>().score > PlayerPrefs.GetInt("BestScore", 0))
        {
            PlayerPrefs.SetInt("BestScore", GameObject.FindGameObjectWithTag("score").GetComponent<score_script>().score);

        }  

        Gui.active = false;
        GameOverUI.active = true;

        Time.timeScale = 0;
    }

	public void replay () 
	{
        Application.LoadLevel(Application.loadedLevelName);
    }

	public void backtime () 
	{
        Time.timeScale = 0;
    }

	// Use this for initialization
	void Awake () 
	{
		// Awake gives speed its MaxSpeed value before kill_zone first reads it in FixedUpdate.
		speed = MaxSpeed;
	}
}
