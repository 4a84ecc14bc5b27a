using UnityEngine;

public class exitapp : MonoBehaviour {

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
		// Application.Quit does nothing when run inside the editor.
		Application.Quit ();
	}
}
