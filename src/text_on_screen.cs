/*
 * Shows a centered message that fades out over about 60 frames, then destroys its own object.
 * SpawnText creates one. PlayerPrefs language 1 (the default) shows the Russian text, 2 shows the
 * English text, and any other value shows nothing.
 */
using UnityEngine;

public class text_on_screen : MonoBehaviour {
    public string text_rus = "";
    public string text_eng = "";
    private float timer = 0;
    public Color c;
    private float life_Time = 60;
    GUIStyle style = new GUIStyle();


	void Start ()
    {
        style.fontSize = 48;
        style.wordWrap = true;
        style.alignment = TextAnchor.MiddleCenter; 
    }


    /// <summary>
    /// Creates a new object named "text" with this component, setting its fields right away, before
    /// Start runs.
    /// </summary>
    public static void SpawnText(string rus, string eng, Color color)
    {
        GameObject go = new GameObject();
        go.name = "text";
        go.AddComponent<text_on_screen>();
        go.GetComponent<text_on_screen>().c = color;
        go.GetComponent<text_on_screen>().text_rus = rus;
        go.GetComponent<text_on_screen>().text_eng = eng;
    }
	

	void Update () {
        // Alpha falls linearly with timer. For example, timer 30 gives (60 - 30) / 60 = 0.5.
        style.normal.textColor = new Color(c.r, c.g, c.b, ((life_Time - timer) / life_Time));
        if (timer <= life_Time)
            timer += 1;
        else
        {
            timer = 0;
            
            Destroy(gameObject);
        }
    }
    void OnGUI()
    {
        if (PlayerPrefs.GetInt("language_of game", 1) == 1)
        {
            // Draws a strip 100 pixels tall, spanning the full width and centered vertically.
            GUI.Box(new Rect(0, Screen.height / 2 - 50, Screen.width, 100), text_rus, style);
        }
        if (PlayerPrefs.GetInt("language_of game", 1) == 2)
        {
            GUI.Box(new Rect(0, Screen.height / 2 - 50, Screen.width, 100), text_eng, style);
        }

    }
}
