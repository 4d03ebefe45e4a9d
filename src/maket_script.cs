/*
 * Shows and sells level upgrades stored under key. The price is b_price times the current level,
 * levels are capped at 4, and lvl images mark the levels reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class maket_script : MonoBehaviour 
{
    [SerializeField]
    [Range(1, 500)]
    [Header("Begin price:")]
    public int b_price;

    public Text price;

    public Text level;

	[Header("PlayerPrefs key:")]
	public string key = string.Empty;

	[Header("PlayerPrefs Char key:")]
	public string Charkey = string.Empty; 

	public Image[] lvl = new Image[4];

	public bool without;

	void Start() 
	{
		// The object stays hidden unless the Charkey preference is nonzero or without is set.
		if (PlayerPrefs.GetInt(Charkey) == 0 && !without) 
		{
			gameObject.active = false;
		}
	}

	void Update() 
	{
        level.text = "Lvl "+ PlayerPrefs.GetInt(key, 1);

        price.text = string.Empty + b_price * PlayerPrefs.GetInt(key, 1);

        // The first level images get the dark colour: at level 3, that is indices 0 to 2.
        for (int i = 0; i < lvl.Length; i++)
        {
            if (PlayerPrefs.GetInt(key, 1) > i)
            {
                lvl[i].color = new Color(0.086f, 0.28f, 0.266f, 1f);
            }
            else
            {

                lvl[i].color = new Color(1f, 1f, 1f, 1f);
            }
        }
	}

	public void upgrade() 
	{
        // Money is checked before the cap: with b_price 100 at level 2, the upgrade costs 200 and
        // moves to level 3.
        if (PlayerPrefs.GetInt("money", 0)>= b_price * PlayerPrefs.GetInt(key, 1)) 
		{
            if (PlayerPrefs.GetInt(key, 1) < 4) 
			{
                PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) - b_price * PlayerPrefs.GetInt(key, 1));
                PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 1) + 1);
            }
            else 
			{
                text_on_screen.SpawnText("Максимальный уровень!", "Max level!", Color.red);
            }
        }
		else if (PlayerPrefs.GetInt(key, 1) < 4) 
		{
            // Below the cap, a shortfall reports missing coins; at the cap, the max-level message
            // shows whatever the balance.
            text_on_screen.SpawnText("не хватает монет", "not enough coins", Color.red);
        }
		else if (PlayerPrefs.GetInt(key, 1) >= 4) 
		{
            text_on_screen.SpawnText("Максимальный уровень!", "Max level!", Color.red);
        }
    }
}
