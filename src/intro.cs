using UnityEngine;

public class intro : MonoBehaviour {

	float x;
	public float speed;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The offset is the frame count times speed, so the scroll rate depends on frame rate.
		// Speed must be negative for x to pass -36.
		transform.position = new Vector3 (x * speed, 0, 0);
		x = x + 1;

		// Build index 1 is the menu.
		if(transform.position.x < -36)
			Application.LoadLevel (1);
	}
}
