using UnityEngine;

/// <summary>
/// Projectile moving along its own right vector; it removes the first victim it touches and itself.
/// </summary>
public class ice_todoroki : MonoBehaviour 
{

	[SerializeField]
	public int damage;

	// Use this for initialization
	void Start () 
	{
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "victim")
        {
            Destroy(other.gameObject);

            Destroy(gameObject);
        }
    }   

	// Update is called once per frame
	void Update () 
	{
		// Moves 6 units per frame, so the speed depends on frame rate.
		transform.position += transform.right*6f; //Speed of the bullet
	}
}
