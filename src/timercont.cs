using UnityEngine;

public class timercont : MonoBehaviour {
	/// <summary>
	/// Seconds left, counted down using frame time.
	/// </summary>
	float Timer = 60;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Timer -= Time.deltaTime;
		// Loads the loss screen, index 3. The call repeats every frame until the scene changes.
		if(Timer < 0)
			Application.LoadLevel(3);
	}
	
	void OnGUI(){
		float scaleWidth = Screen.width;
		float scaleHeight = Screen.height;
		// Scales a position laid out for a 2667 by 2000 screen. On 1334 by 1000, left is 775 and
		// top is 75. The box itself stays 100 by 30 pixels.
		int left = (int)(1550*(scaleWidth/2667));
		int top = (int)(150*(scaleHeight/2000));
		
		// The "0" format rounds to whole seconds, so 0.4 shows as 0.
		GUI.Box(new Rect((left+5), (top+3), 100, 30),Timer.ToString("0"));
	}
}
