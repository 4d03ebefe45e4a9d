/*
 * Freezes time for a three-second countdown at start, then restores normal time. While paused it
 * holds time at zero. The two button methods swap the menu and pause panels and toggle pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class pause_script : MonoBehaviour
{
    public GameObject menu_gui;
    public GameObject pause_gui;
    public Text num;
    public int timer = 0;
    public bool pause = false;
    public int time = 1;

    // Use this for initialization
    void Start ()
    {

    }

    // Update is called once per frame
    void Update ()
    {
        if (pause != true)
        {
            // Update still runs at timeScale 0, so counting frames works; 60 frames make one
            // countdown step.
            if (timer == 60)
            {
                time = time + 1;
                timer = 0;
            }
            if (time <= 3)
            {
                // time values 1, 2 and 3 show 3, 2 and 1.
                num.text = "" + (4 - time);
                Time.timeScale = 0;
                timer = timer + 1;
            }
            if (time > 3)
            {
                num.gameObject.active = false;
                Time.timeScale = 1;
            }
        }
        else if (pause == true)
        {
            Time.timeScale = 0;
        }
    }

    public void button_pause()
    {
        menu_gui.active = false;
        pause_gui.active = true;
        pause = true;
    }
    /// <summary>
    /// This leaves timeScale alone; the next Update sets it back to 1 once the countdown has ended.
    /// </summary>
    public void button_cont()
    {
        menu_gui.active = true;
        pause_gui.active = false;
        pause = false;
    }
}
