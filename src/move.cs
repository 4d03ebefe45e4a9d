/*
 * Moves one object each physics step in one of three modes, chosen by the end_dne and vzlet flags.
 * In normal mode it heads for the Finish-tagged point, or back to the Respawn-tagged point five
 * times faster while the child ii component's back flag is set. Reaching the start clears that
 * flag, and reaching the finish sets end_dne. With end_dne set, it visits the five named waypoints
 * in order through select, then returns to the start and goes back to normal mode. With only vzlet
 * set, it heads for the third waypoint.
 */
using UnityEngine;

public class move : MonoBehaviour
{

    public GameObject move_objects;
    public GameObject point_begin;
    public GameObject point_end;
    public bool back = false;
    public bool end_dne = false;
    public bool vzlet = false;
    public int select;
    /// <summary>
    /// Speeds up return trips; with speed 5 a return moves at 25 units per second.
    /// </summary>
    private int back_multiplier = 5;

    public Transform[] way = new Transform[5];


    public float speed = 5;

    void Start()
    {
        // The objects point1 to point5 must exist and be active here, or the .transform access
        // throws.
        way[0] = GameObject.Find("point1").transform;
        way[1] = GameObject.Find("point2").transform;
        way[2] = GameObject.Find("point3").transform;
        way[3] = GameObject.Find("point4").transform;
        way[4] = GameObject.Find("point5").transform;

        point_begin = GameObject.FindGameObjectWithTag("Respawn");
        point_end = GameObject.FindGameObjectWithTag("Finish");

        // This runs only if the inspector gave the array more than five slots; the route never
        // reads slot 5.
        if (way.Length > 5)
            way[5] = point_begin.transform;
    }
    void FixedUpdate()
    {

        if (end_dne == false && vzlet == false)
        {
            // The flag is read fresh each step, so ii can send the object back at any time.
            back = move_objects.GetComponentInChildren<ii>().back;
            speed = GameObject.Find("Manager").GetComponent<ManagerScript>().speed;

            if (back == true)
            {
                move_objects.transform.position =
                Vector3.MoveTowards(move_objects.transform.position, point_begin.transform.position, Time.deltaTime * speed * back_multiplier);
            }
            if (back == false)
            {
                move_objects.transform.position =
                Vector3.MoveTowards(move_objects.transform.position, point_end.transform.position, Time.deltaTime * speed);
            }
            // MoveTowards lands exactly on its target, so this equality holds on the step the
            // object arrives.
            if (move_objects.transform.position == point_begin.transform.position)
            {
                move_objects.GetComponentInChildren<ii>().back = false;
            }
            if (move_objects.transform.position == point_end.transform.position)
            {
                // The next step takes the route branch below.
                end_dne = true;
            }
        }
        else if (end_dne == true)
        {
            move_objects.GetComponentInChildren<ii>().back = true;


            if (select < 5)
            {
                move_objects.transform.position =
                Vector3.MoveTowards(move_objects.transform.position, way[select].position, Time.deltaTime * speed * back_multiplier);
            }

            // select advances only on arrival. For example, 4 becomes 5 at way[4], and the block
            // below starts the return on that same step.
            if (select < 5 && move_objects.transform.position == way[select].position)
                select++;
            if (select == 5)
            {
                move_objects.transform.position =
                Vector3.MoveTowards(move_objects.transform.position, point_begin.transform.position, Time.deltaTime * speed * back_multiplier);
                Debug.Log("lol");
            }
            // Resetting select to 0 lets the next finish run the route again from way[0].
            if (move_objects.transform.position == point_begin.transform.position && select == 5)
            {
                end_dne = false;
                select = 0;
            }
        }
        else if (vzlet == true)
        {
            // This moves at speed * 5 / 3, so speed 6 gives 10 units per second.
            move_objects.transform.position =
                Vector3.MoveTowards(move_objects.transform.position, way[2].position, Time.deltaTime * speed * back_multiplier/3);
            move_objects.GetComponentInChildren<ii>().back = true;
            move_objects.GetComponentInChildren<ii>().vzlet = true;
        }
    }
}
