/*
 * Raises the score while timeScale is exactly 1. The interval is shorter when the Manager's speed
 * is above MaxSpeed.
 */
using UnityEngine;
using UnityEngine.UI;

public class score_script : MonoBehaviour
{

    public int score = 0;
    private int timer = 0;
    private int ogr = 20;

	void Start ()
    {

	}

	void Update ()
    {
        if (Time.timeScale == 1)
        {
            gameObject.GetComponent<Text>().text = "Score:" + score;

            // timer is checked before it is incremented, so a point comes every ogr + 1 frames.
            // That is 11 frames normally, or 6 above MaxSpeed.
            if (timer > ogr)
            {
                score = score + 1;
                timer = 0;
            }
            if (GameObject.Find("Manager").GetComponent<ManagerScript>().speed > GameObject.Find("Manager").GetComponent<ManagerScript>().MaxSpeed)
            {
                ogr = 5;
            }
            else ogr = 10;


            timer = timer + 1;
        }
    }
}
