/*
 * Copies score_script's score into this object's Text each frame, with a "Score:" prefix.
 */
using UnityEngine;
using UnityEngine.UI;

public class score_og : MonoBehaviour {

    public GameObject scccore;
	
	void Start ()
    {
		
	}
	

	void Update ()
    {
        gameObject.GetComponent<Text>().text = "Score:" + scccore.GetComponent<score_script>().score;
    }
}
