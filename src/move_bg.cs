/*
 * Scrolls each object in plan along x toward its matching end point, then snaps it back to its
 * begin x, forever. The three arrays are matched by index, so the point arrays need at least
 * plan's length.
 */
using UnityEngine;

public class move_bg : MonoBehaviour {

    public GameObject[] plan = new GameObject[1];
    public GameObject[] points_of_begin = new GameObject[1];
    public GameObject[] points_of_end = new GameObject[1];

    public float speed = 5;
    
	void Start ()
    {

        speed = GameObject.Find("Manager").GetComponent<ManagerScript>().speed;

        
    }
	
	
	void FixedUpdate ()
    {

        speed = GameObject.Find("Manager").GetComponent<ManagerScript>().speed;

        for (int a = 0; a < plan.Length; a++)
        {
            // Exact float comparison works because MoveTowards lands exactly on the target x.
            if (plan[a].transform.position.x == points_of_end[a].transform.position.x)
            {
                // Assigning a Vector2 keeps y but sets z to 0.
                plan[a].transform.position =
                    new Vector2(points_of_begin[a].transform.position.x, plan[a].transform.position.y);
            }
            else
            {
                // Each later layer is slower by its index. With speed 5, layer 0 moves at 5 and
                // layer 2 at 3 units per second.
                plan[a].transform.position =
                    Vector3.MoveTowards(plan[a].transform.position, new Vector2(points_of_end[a].transform.position.x, plan[a].transform.position.y), Time.deltaTime * (speed - a));
            }
        }
	}
}
