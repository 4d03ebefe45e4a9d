/*
 * Runs the player: a stamina pool sized from the saved level of key, a power toggle that drains
 * it, punches started by kick and closed by end, and hp and stamina regeneration shown on both the
 * in-game and the pause sliders. Each Update calls Fight2D.Action on every frame that the selected
 * punch is marked as begun. While power affects speed, it writes speed into the Manager object's
 * ManagerScript, and it calls GameOver once hp reaches 0. ii and kill_zone read neprikos and jump
 * to decide whether the player takes a hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class controller : MonoBehaviour 
{
    public GameObject enemyy;

    /// <summary>
    /// ustal is the current stamina; hp_vost and ust_vost count frames toward the next regenerated
    /// point.
    /// </summary>
    int ustal;
    int hp_vost;
    int ust_vost;

    /// <summary>
    /// Index into punch, punch_Damage, punch_begin and punch_end for the punch in progress; it
    /// falls back to 0 after each punch ends.
    /// </summary>
    public int select_punch;

    [Header("визуализация причуды анимацией?")]
    public bool special_animation;

    [Header("визуализация причуды включается только при ударах?")]
    public bool prich_active;

    [Header("лед тодороки:")]
    public GameObject ice_prefab;

    [Header("Уравити:")]
    public bool uravity;

    [Header("Катчан:")]
    public bool kacchan;

    [Header("Тодороки:")]
    public bool todoroki;

    [Header("Аизава:")]
    public bool aizawa;

    [Header("увеличение скорости при использовании причуды:")]
    public bool speed_multiplier;
    public int speed_multiplie;
    public bool speed_multiplier_2;

    [Header("деактивировать что-то?")]
    public bool yes;

    [Header("Аниматор персонажа:")]
    public Animator a;

    [Header("визуализации здоровья и усталости персонажа:")]
    public Slider ust;
    public Slider hp_slider;
    public Slider ust_pause;
    public Slider hp_s_pause;
    public Text hp_text;
    public Text ust_text;
    public Text money;
    public Text money_pause;
    public Text hp_text_pause;
    public Text ust_text_pause;

    /// <summary>
    /// While neprikos is true, ii skips its contact hit and kill_zone skips GameOver, except when
    /// the player enters a muscular zone; jump marks the player as airborne.
    /// </summary>
    public bool neprikos;
    public bool jump;
    public bool power;
    public bool hp_update;
    public bool ust_update;

    public int hp = 500;
    /// <summary>
    /// Frames of regeneration per point: with hp_ogr 5 at timeScale 1, five qualifying frames add 1
    /// hp.
    /// </summary>
    public int hp_ogr = 5;
    public int ust_ogr = 3;

    [Header("Ключ способности:")]
    public string key = string.Empty;

    [Header("Визуализация суперспособностей:")]
    public GameObject[] VisualSuperhero = new GameObject[1];

    [Header("деактивация при использовании причуды:")]
    public GameObject[] VisualDisable = new GameObject[1];

    [Header("Коллайдеры ударов:")]
    public Transform[] punch = new Transform[1];

    [Header("Урон от удара:")]
    public int[] punch_Damage = new int[1];

    [Header("Переменные ударов для аниматора:")]
    public bool[] punch_end = new bool[1];
    public bool[] punch_begin = new bool[1];

	// Use this for initialization
	void Start () 
	{
        if (!uravity)
        {
            // Stamina scales with the saved level of key, which defaults to 1: level 2 gives 400
            // here, or 100 with uravity.
            ustal = 200 * PlayerPrefs.GetInt(key + "_level", 1);
        }
        else
        {
            ustal = 50 * PlayerPrefs.GetInt(key + "_level", 1);
        }

        // The maxValue of each slider is fixed here, so later stamina regeneration stops at this
        // starting value.
        hp_slider.maxValue = hp;
        hp_slider.value = hp;

        ust.maxValue = ustal;
        ust.value = ustal;
        ust_text.text = string.Empty + ustal;

        hp_s_pause.maxValue = hp;
        hp_s_pause.value = hp;

        ust_pause.maxValue = ustal;
        ust_pause.value = ustal;
        ust_text_pause.text = string.Empty + ustal;
    }

	void OnTriggerEnter2D(Collider2D other) 
	{
		// Touching ground allows juump again; touching a victim stores it as the target that
		// uravity's power launches.
		if (other.tag == "ground")
		{
			jump = false;
		}
		if (other.tag == "victim") 
		{
			enemyy = other.gameObject;

		}
	}

	/// <summary>
	/// Starts punch index: grants neprikos for its duration and sets the animator bool named by the
	/// index digits, such as "2".
	/// </summary>
	public void kick(int index) {
        neprikos = true;
        select_punch = index;
		punch_begin [index] = true;
		a.SetBool (index+string.Empty, true);

	}

	/// <summary>
	/// Only flags the punch as ended; Update does the reset on its next frame.
	/// </summary>
	public void end() {
        punch_end[select_punch] = true;
    }

	/// <summary>
	/// Toggles power only while stamina remains. When prich_active is set, the effect objects are
	/// left to Update, which shows them during a powered punch if speed_multiplier_2 is on.
	/// </summary>
	public void powerr() {
        if (ustal > 0)
        {
            if (power)
            {
                power = false;

                // Turning power off clears aizawa's immunity, which Update keeps forcing on while
                // power lasts.
                if (aizawa) {
                    neprikos = false;
                }

                if (special_animation)
                {
                    a.SetBool("sp", power);
                }


                if (!prich_active)
                {
                    for (int i = 0; i < VisualSuperhero.Length; i++)
                    {
                        VisualSuperhero[i].active = power;
                    }

                    if (yes)
                    {
                        for (int i = 0; i < VisualDisable.Length; i++)
                        {
                            VisualDisable[i].active = !power;
                        }
                    }

                }
            }
            else
            {
                power = true;
                if (special_animation)
                {
                    a.SetBool("sp", power);
                }
                if (!prich_active)
                {
                    for (int i = 0; i < VisualSuperhero.Length; i++)
                    {
                        VisualSuperhero[i].active = power;
                    }

                    if (yes)
                    {
                        for (int i = 0; i < VisualDisable.Length; i++)
                        {
                            VisualDisable[i].active = !power;
                        }
                    }
                }
            }
        }
	}

    public void todorok() 
	{
        if (todoroki && power) {
            Instantiate(ice_prefab, punch[0]);
            punch_end[select_punch] = true;
        }
    }

    public void juump() 
	{
		// Applies an upward impulse of 350, allowed once until a ground trigger clears jump.
		if (!jump) {
			gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, 350f), ForceMode2D.Impulse);
			jump = true;
		}
    }

	// Update is called once per frame
	void Update () 
	{

        // Keeps neprikos true for the whole time aizawa's power is on, not only during punches.
        if (aizawa && power) {

            neprikos = true;

        }

        money.text = string.Empty + PlayerPrefs.GetInt("money", 0);
        money_pause.text = string.Empty + PlayerPrefs.GetInt("money", 0);

        // With speed_multiplier, speed follows power: MaxSpeed 10, level 3 and speed_multiplie 2
        // give 16 while power is on and 10 when it is off.
        if (speed_multiplier && power)
        {
            GameObject.Find("Manager").GetComponent<ManagerScript>().speed = GameObject.Find("Manager").GetComponent<ManagerScript>().MaxSpeed + PlayerPrefs.GetInt(key + "_level", 1) * speed_multiplie;


        }
        else if (speed_multiplier && !power) {

            GameObject.Find("Manager").GetComponent<ManagerScript>().speed = GameObject.Find("Manager").GetComponent<ManagerScript>().MaxSpeed;

        }

        // This check runs before the begin check. After the reset, select_punch is 0, so the begin
        // check below reads punch 0's flag in the same frame.
        if (punch_end[select_punch])
        {
            a.SetBool(select_punch + string.Empty, false);


            // aizawa keeps neprikos through punches while power is on.
            if (!aizawa) {
                neprikos = false;

            }
            if (aizawa && !power) {

                neprikos = false;
            }


            punch_end[select_punch] = false;
            punch_begin[select_punch] = false;



            if (prich_active)
            {
                for (int i = 0; i < VisualSuperhero.Length; i++)
                {
                    VisualSuperhero[i].active = false;
                }

                if (yes)
                {
                    for (int i = 0; i < VisualDisable.Length; i++)
                    {
                        VisualDisable[i].active = true;
                    }
                }
            }


            // Drops the punch-time speed boost back to MaxSpeed when the punch ends.
            if (speed_multiplier_2)
            {
                GameObject.Find("Manager").GetComponent<ManagerScript>().speed = GameObject.Find("Manager").GetComponent<ManagerScript>().MaxSpeed;

            }

            select_punch = 0;




        }
        if (punch_begin[select_punch])
        {


            if (!uravity) {

                if (power)
                {

                    if (speed_multiplier_2)
                    {
                        GameObject.Find("Manager").GetComponent<ManagerScript>().speed = GameObject.Find("Manager").GetComponent<ManagerScript>().MaxSpeed + PlayerPrefs.GetInt(key + "_level", 1) * speed_multiplie;



                        if (prich_active)
                        {
                            for (int i = 0; i < VisualSuperhero.Length; i++)
                            {
                                VisualSuperhero[i].active = true;
                            }

                            if (yes)
                            {
                                for (int i = 0; i < VisualDisable.Length; i++)
                                {
                                    VisualDisable[i].active = false;
                                }
                            }
                        }
                    }
                    // Powered punches without aizawa deal double damage at radius 0.2 on layer 8,
                    // hitting only the nearest target.
                    if (!aizawa)
                    {
                        Fight2D.Action(punch[select_punch].position, 0.2f, 8, punch_Damage[select_punch] * 2, false);
                    }

                    else if (kacchan) {
                        if (select_punch == 2)
                        {
                            Fight2D.Action(punch[select_punch].position, 4f, 8, punch_Damage[select_punch], false);
                        }
                        

                    }
                    else
                    {
                        Fight2D.Action(punch[select_punch].position, 0.2f, 8, punch_Damage[select_punch], false);
                    }
                }
                else
                {
                    Fight2D.Action(punch[select_punch].position, 0.2f, 8, punch_Damage[select_punch], false);
                }

            }


            if (uravity)
            {

                if (power)
                {

                    // uravity's powered punch launches the stored victim through its move
                    // component's vzlet flag instead of damaging it, then forgets the victim so
                    // one touch launches it once.
                    if (enemyy != null)
                    {
                        enemyy.GetComponent<move>().vzlet = true;
                        enemyy = null;
                    }







                }
                else if (!power){
                    Fight2D.Action(punch[select_punch].position, 0.2f, 8, punch_Damage[select_punch], false);
                }

            }
        }

        // Running out of stamina forces power off, with the same visual and animator changes as
        // turning it off in powerr.
        if (ustal <= 0)
        {
            power = false;

            if (aizawa) {

                neprikos = false;
            }


            if (special_animation)
            {
                a.SetBool("sp", power);
            }


            if (!prich_active)
            {
                for (int i = 0; i < VisualSuperhero.Length; i++)
                {
                    VisualSuperhero[i].active = power;
                }

                if (yes)
                {
                    for (int i = 0; i < VisualDisable.Length; i++)
                    {
                        VisualDisable[i].active = !power;
                    }
                }

            }


        }

        if (power)
        {
            ust_update = true;
            // Drains one stamina per frame only while timeScale is 1 or more, so a game paused at
            // timeScale 0 keeps its stamina.
            if (Time.timeScale >= 1) ustal--;
        }

        // Random.Range(0, 100) returns 0 to 99, so about 29% of frames count toward regeneration,
        // and only while hp is below 500.
        if ((Random.Range(0, 100) > 70) && hp < 500)
        {
            hp_vost++;
            // The threshold scales with 1/timeScale: it is 5 at 1, 10 at 0.5 and infinite at 0,
            // which stops regeneration while paused.
            if (hp_vost >= (hp_ogr * (1 / Time.timeScale)))
            {
                hp++;
                hp_update = true;
                hp_vost = 0;
            }
        }


        // Stamina regenerates only while power is off, one point per ust_ogr frames at timeScale
        // 1, up to the starting maximum.
        if (ustal < ust.maxValue)
        {
            if (!power)
            {
                ust_vost++;
                if (ust_vost >= (ust_ogr * (1 / Time.timeScale)))
                {
                    ustal++;
                    ust_update = true;
                    ust_vost = 0;
                }
            }
        }
        a.SetBool("jump", jump);
        // Sliders and texts are refreshed only when a flag asks for it, and the flag is cleared
        // after both sets are written.
        if (hp_update)
        {
            hp_slider.value = hp;
            hp_text.text = string.Empty + hp;
            hp_update = false;

            hp_s_pause.value = hp;
            hp_text_pause.text = string.Empty + hp;
            hp_update = false;
        }

        if (ust_update)
        {
            ust.value = ustal;
            ust_text.text = string.Empty + ustal;
            ust_update = false;

            ust_pause.value = ustal;
            ust_text_pause.text = string.Empty + ustal;
            ust_update = false;
        }

        // Runs on every frame while hp stays at or below 0, so GameOver can be called repeatedly.
        if (hp <= 0)
        {

            GameObject.Find("Manager").GetComponent<ManagerScript>().GameOver();
        }
    }

    public void Exit() {
        // Resets timeScale first because GameOver and backtime leave it at 0.
        Time.timeScale = 1;
        Application.LoadLevel("game");
    }
}
