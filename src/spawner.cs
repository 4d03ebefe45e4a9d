/*
 * Counts frames while time runs and spawns a random prefab here when the count reaches ogr. Below
 * MaxSpeed, each spawn shortens the base interval by 10 frames, stopping at 100. Above MaxSpeed,
 * the interval is half the base.
 */
using UnityEngine;

public class spawner : MonoBehaviour
{
    public GameObject[] prefabs = new GameObject[1];

    public int timer = 0;
    public int ogr = 520;
    private int max_ogr;

    void Start ()
    {
        max_ogr = ogr;
        

    }
	
    void Update ()
    {
        if (Time.timeScale >= 1)
        {
            timer = timer + 1;
            if (timer >= ogr)
            {
                // The spawn happens before the reset below, which runs in the same frame.
                Instantiate(prefabs[Random.Range(0, prefabs.Length)], gameObject.transform.position, Quaternion.identity);
            }
        }

       if (GameObject.Find("Manager").GetComponent<ManagerScript>().speed > GameObject.Find("Manager").GetComponent<ManagerScript>().MaxSpeed)
        {
            // The base is not lowered here; for example, base 520 gives spawns every 520 / 2 = 260
            // frames.
            ogr = max_ogr / 2;
            if (Time.timeScale >= 1 && timer >= ogr)
            {
                timer = 0;
            }
        }
        else
        {
            ogr = max_ogr;
            if (Time.timeScale >= 1 && timer >= ogr)
            {
                // For example, 520 steps down to 510, and so on, until 110 becomes 100 and the
                // decrease stops.
                if (ogr > 100) ogr -= 10;
                max_ogr = ogr;
                timer = 0;
            }
        }
    }
}
