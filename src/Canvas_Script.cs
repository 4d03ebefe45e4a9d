using UnityEngine;

public class Canvas_Script : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Stretches the canvas rect to the pixel size of the screen once, at startup.
		gameObject.GetComponent<RectTransform> ().sizeDelta = new Vector2 (Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
