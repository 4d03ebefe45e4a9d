/*
 * Drives an enemy. Its hp is scaled by the player's saved level. It deals one 50 hp hit per
 * contact to a player without neprikos. Its health bar is scaled to hp over the starting value,
 * and it loops a kick animation while the player is near. Fight2D and controller lower hp and set
 * hp_update or vzlet from outside. FixedUpdate turns these into bar updates, a delayed back state
 * and a steady hp drain.
 */
using UnityEngine;
using UnityEngine.UI;

public class ii : MonoBehaviour 
{
	public float hp = 100f;               // Здоровье зомби
	public bool hp_update = true;        // Разрешение на обновление значения ползунка здоровья
	public GameObject hp_bar;             // Игровой объект, хранящий значение ползунка здоровья

	public GameObject r;

	public bool beat_end = false;

	public bool beat_beg = false;
	public bool back = false;

	public bool player_ryadom = false;


	public bool neprikos = false;

	public bool vzlet;

	public bool one_punch;

    float max_hp;

	// Use this for initialization

    void Start() 
	{

        // Level 1 gives 220 hp and level 4 gives 280; max_hp keeps this value for the bar scale.
        hp = 200 + 20 * PlayerPrefs.GetInt( GameObject.FindGameObjectWithTag("Player").GetComponent<controller>().key+ "_level", 1);

        max_hp = hp;
	}

    void OnTriggerEnter2D(Collider2D other) 
	{
        if (other.tag == "Player" && !other.transform.gameObject.GetComponent<controller>().neprikos && !back)
        {
            // one_punch limits the hit to one per contact; OnTriggerExit2D clears it.
            if (!one_punch) {
                player_ryadom = true;
                pl = other.gameObject;

                pl.GetComponent<controller>().hp -= 50;
                pl.GetComponent<controller>().hp_update = true;

                pl = null;


                one_punch = true;
            }
           

        }






    }

    void baaack() {
        back = true;
    }

    GameObject pl;

    /// <summary>
    /// Any collider leaving, whatever its tag, resets the contact and attack state.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        player_ryadom = false;
        pl = null;
        GetComponent<Animator>().SetBool("uron", false);
        GetComponent<Animator>().SetBool("kick", false);
        beat_beg = false;
        beat_end = false;
        neprikos = false;
        one_punch = false;


    }

    /// <summary>
    /// Re-invokes itself every 0.1 s and takes 10 hp each time, so 220 hp lasts about 2.2 s once
    /// the drain starts.
    /// </summary>
    void uppp() {
        Invoke("uppp", 0.1f);
        hp = hp - 10;
    }

	// Будет вызываться 50 раз в секунду
	void FixedUpdate () 
	{

        if (vzlet && !IsInvoking("uppp")) {
            uppp();
        }

		if (hp_update) 
		{
            // Sets the bar's x scale to hp / max_hp: 110 of 220 gives 0.5.
            hp_bar.transform.localScale = new Vector3(hp / max_hp, 1, 1);

			hp_update = false;

            // After a hit, back turns on 0.1 s later. Nothing in this class turns it off, and
            // while it is on, contact hits are blocked.
            Invoke("baaack", 0.1f);
        }

        GetComponent<Animator>().SetBool("back", back);




        if (hp <= 0) 
		{
               // Pays 50 coins once; disabling this script stops further steps until r is gone.
               PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money", 0) + 50);
               Destroy(r);
               enabled = false;
    }


        if (player_ryadom && !neprikos && !back)
        {
            GetComponent<Animator>().SetBool("uron", false);
            if (player_ryadom && !beat_beg && !beat_end && !neprikos)
            {
                beat_beg = true;

                GetComponent<Animator>().SetBool("kick", true);
            }

            // beat_end is not set in this class. Once it and beat_beg are both true, the kick ends
            // and the cycle waits for a new contact.
            if (player_ryadom && beat_beg && beat_end)
            {
                GetComponent<Animator>().SetBool("kick", false);

                player_ryadom = false;
                beat_beg = false;
                beat_end = false;


            }
        }

        if (player_ryadom && neprikos)
        {
            GetComponent<Animator>().SetBool("kick", false);
            GetComponent<Animator>().SetBool("uron", true);

        }
    }
}
