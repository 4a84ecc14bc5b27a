using UnityEngine;

public class replay : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnMouseDown()
	{
		// Index 2 is the game scene; loading it again resets the pieces and the timer.
		Application.LoadLevel (2);
	}
}
