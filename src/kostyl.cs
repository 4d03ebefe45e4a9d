using UnityEngine;

/// <summary>
/// Holds four flags and has no behaviour.
/// </summary>
public class kostyl : MonoBehaviour 
{

    public bool p1, p2, p3, p4;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	    
	}
}
