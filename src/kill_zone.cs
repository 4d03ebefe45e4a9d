/*
 * Sweeps a hazard horizontally toward the x position of the Finish-tagged object at the Manager's
 * speed, and destroys the hazard on arrival. On contact it removes vrag objects and any victims
 * not in their back state. It ends the game for a player who is neither jumping nor flagged
 * neprikos; with muscular set, entering ends the game regardless.
 */
using UnityEngine;

public class kill_zone : MonoBehaviour 
{
    public GameObject end;

    public float speed = 8;
    public float speed_multiplyer = 1;

    public bool muscular;

    void Start() 
    {
        end = GameObject.FindGameObjectWithTag("Finish");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "vrag")
        {
            Destroy(other.gameObject);
        }


        if (other.tag == "Player")
        {
            if (!muscular)
            {
                if (!other.gameObject.GetComponent<controller>().jump && !other.gameObject.GetComponent<controller>().neprikos)
                {
                    GameObject.Find("Manager").GetComponent<ManagerScript>().GameOver();
                }
            }
            else {
                GameObject.Find("Manager").GetComponent<ManagerScript>().GameOver();
            }
        }

    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "victim" && !other.gameObject.GetComponent<ii>().back)
        {
            Destroy(other.gameObject);
        }

        // This is checked on every stay, so a player whose jump or neprikos ends inside the zone
        // still triggers GameOver.
        if (other.tag == "Player" && !other.gameObject.GetComponent<controller>().jump && !other.gameObject.GetComponent<controller>().neprikos)
        {
            GameObject.Find("Manager").GetComponent<ManagerScript>().GameOver();
        }
    }

    void FixedUpdate() 
    {

        speed = GameObject.Find("Manager").GetComponent<ManagerScript>().speed;

        transform.position = Vector3.MoveTowards(transform.position, new Vector2(end.transform.position.x, transform.position.y), Time.deltaTime * speed * speed_multiplyer);

        // The exact comparison works because MoveTowards returns the target itself once it is
        // within one step; at speed 10 and deltaTime 0.02, a step is 0.2.
        if (transform.position.x == end.transform.position.x) 
        {
            Destroy(gameObject);
        }
    }
}
