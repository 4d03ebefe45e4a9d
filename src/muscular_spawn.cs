using UnityEngine;

public class muscular_spawn : MonoBehaviour
{
    [Header("Префаб Мускулара:")]
    public GameObject Prefab;
    [Header("Предупреждающий спрайт:")]
    public GameObject Warning;

    /// <summary>
    /// The range keeps stop_time above 100, so the warning always gets its 100 frames.
    /// </summary>
    [Range(200, 1000)]
    public int stop_time; // промежуток времени между спавнами
    private int timer;

// Use this for initialization
    void Start ()
    {

	}
	
    // Update is called once per frame
    void Update ()
    {
        // The timer counts frames, not seconds, so the spawn interval depends on frame rate.
        timer++;

        // The warning is shown for the last 100 frames before each spawn and is hidden when the
        // spawn happens.
        if (stop_time > 100 && timer >= stop_time - 100)
        {
            Warning.active = true;
        }
        if (timer >= stop_time)
        {
            timer = 0;
            Warning.active = false;

            // The prefab is spawned as a child of this object.
            Instantiate(Prefab, this.transform);
        }
    }
}
