/*
 * Runs the main menu buttons: tab highlighting, the market toggle, platform social dialogs,
 * quitting, and starting a run through the loading object. Update keeps the coin count current.
 */
using UnityEngine;


using UnityEngine.UI;



public class menu : MonoBehaviour 
{
	public Image ab, ch;
	public Text money;

	public GameObject market, menuu, abilities, chars, load_gui;

			string appkey = "YOUR_APP_KEY"; 

	// Use this for initialization
	void Start ()
	{

	}

	public void SignIn()
	{
	}

	public void Vkontakte() 
	{
        Application.OpenURL ("https://vk.example/example_studio");
	}

	public void achiev() 
	{
		Social.ShowAchievementsUI ();
	}

	public void leader() 
	{
		Social.ShowLeaderboardUI ();
	}

	public void play() {

        // scene_name is set before load_gui is activated, because loading_script starts its load
        // from Start when the object first becomes active. The scene loaded is the saved character
        // name, which defaults to deku.
        load_gui.GetComponent<loading_script>().scene_name = PlayerPrefs.GetString("CharEnable", "deku");

        load_gui.active = true;

	}

	public void exit() 
	{
		Application.Quit ();
	}

	public void abiliti() 
	{
		// The selected tab is drawn lighter (0.8) than the other (0.5).
		ab.color = new Color (0.8f, 0.8f, 0.8f, 1);
		ch.color = new Color (0.5f, 0.5f, 0.5f, 1);
		abilities.active = true;
		chars.active = false;
	}

	public void charss() 
	{
		ch.color = new Color (0.8f, 0.8f, 0.8f, 1);
		ab.color = new Color (0.5f, 0.5f, 0.5f, 1);
		abilities.active = false;
		chars.active = true;
	}

	public void markeet()
	{
		if (market.active)
		{
			market.active = false;
			menuu.active = true;
		}
		else
		{
			market.active = true;
			menuu.active = false;
		}
	}


	// Update is called once per frame
	void Update ()
	{
		money.text = string.Empty+  PlayerPrefs.GetInt ("money", 0);
	}

}
