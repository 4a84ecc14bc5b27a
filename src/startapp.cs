using UnityEngine;

public class startapp : MonoBehaviour {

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
		// Loads the game scene, build index 2.
		Application.LoadLevel (2);
	}
}
