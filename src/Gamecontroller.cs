/*
 * Runs a drag-and-drop puzzle: while the object holding this script is dragged, it follows the
 * cursor, and each drag event tests the named pieces against their named slots, snapping any piece
 * close enough and setting a flag per slot. Start looks up pieces and slots by name once.
 * OnMouseDrag reads and writes their positions and the flags. OnMouseUp reads the flags and loads
 * scene index 4 when the five it tests are all set. The first press on an instance also spawns one
 * copy of the Mecc prefab.
 */
using UnityEngine;

public class Gamecontroller : MonoBehaviour {

	/// <summary>
	/// Pieces looked up by name in Start and moved onto slots by OnMouseDrag.
	/// </summary>
	private GameObject replacer1;
	private GameObject replacer2;
	private GameObject replacer3;
	private GameObject replacer5;
	private GameObject replacer6;

	/// <summary>
	/// Slots for pieces one to three, matched with a tolerance of 0.5 world units on x and y.
	/// </summary>
	private GameObject container2a;
	private GameObject container2b;
	private GameObject container2c;

	/// <summary>
	/// Slots for piece five (the three a-slots) and piece six (3b), matched with a tolerance of
	/// 0.1.
	/// </summary>
	private GameObject container3a1;
	private GameObject container3a2;
	private GameObject container3a3;
	private GameObject container3b;

	/// <summary>
	/// Each flag is true while a piece sat on its slot as of this instance's last drag event. Every
	/// instance keeps its own copies, so OnMouseUp judges completion from the positions seen by the
	/// object just released.
	/// </summary>
	private bool chk1;
	private bool chk2;
	private bool chk3;
	private bool chkfinal;

	private bool chk4;
	private bool chk5;
	private bool chk6;
	private bool chk7;


	// Use this for initialization
	void Start () 
	{
		// GameObject.Find returns null when no active object has the name. The null tests in
		// OnMouseDrag then skip the snapping: all of it for a missing first, second or third piece
		// or slot, and only its own for a missing or destroyed piece five or six.
		replacer1 = GameObject.Find ("replacer1");
		replacer2 = GameObject.Find ("replacer2");
		replacer3 = GameObject.Find ("replacer3");

		replacer5 = GameObject.Find ("replacer5");
		replacer6 = GameObject.Find ("replacer6");

		container2a = GameObject.Find ("container2a");
		container2b = GameObject.Find ("container2b");
		container2c = GameObject.Find ("container2c");

		container3a1 = GameObject.Find ("container3a1");
		container3a2 = GameObject.Find ("container3a2");
		container3a3 = GameObject.Find ("container3a3");
		container3b = GameObject.Find ("container3b");
		
	}

	public GameObject Mecc;
	/// <summary>
	/// Counts Mecc spawns; the test in OnMouseDown allows at most one per instance.
	/// </summary>
	int i = 0;
	
	// Update is called once per frame
	void  Update () 
	{
		
	}
	

	void OnMouseDown()
	{
		// Any exception from Instantiate is swallowed. Because i++ comes after the call, i then
		// stays 0 and the next press tries again.
		try
		{
			if(i == 0){
				Instantiate(Mecc);
				i++;
			}
		}
		catch(System.Exception)
		{
			
		}
	}

	void OnMouseDrag()
	{
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f);
		// .Z is the distance of the game object from the camera
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
		// Outside this x range the object stays put, but the slot checks below still run. For
		// example, a cursor at x = 14 leaves the object at its last position.
		if(objPos.x < 13.37178 && objPos.x > -13.26826)
			this.transform.position = objPos;

		// Pieces five and six are tested only inside this block, so it also needs these six
		// objects to exist.
		if(replacer1 != null && container2a != null && container2b != null && container2c != null && replacer2 != null && replacer3 != null)
				{
					Debug.Log("checking!");

					// Inside the 0.5 box the piece jumps to the slot's full position, z included.
					// For example, with the slot at (2, 3) and the piece at (2.4, 2.6), both
					// offsets are 0.4, so chk1 becomes true and the piece moves to (2, 3). A
					// dragged piece is re-snapped on every drag event, so it sticks to its slot
					// until the cursor leaves the box.
					if(replacer1.transform.position.x <= container2a.transform.position.x + 0.5 && replacer1.transform.position.x >= container2a.transform.position.x - 0.5
					   && replacer1.transform.position.y <= container2a.transform.position.y + 0.5 && replacer1.transform.position.y >= container2a.transform.position.y - 0.5)
				{
					chk1 = true;
						Debug.Log("replace1 true!");
						replacer1.transform.position = container2a.transform.position;
				}
				   else if(replacer1.transform.position.x > container2a.transform.position.x + 0.5 || replacer1.transform.position.x < container2a.transform.position.x - 0.5
				   	 || replacer1.transform.position.y > container2a.transform.position.y + 0.5 || replacer1.transform.position.y < container2a.transform.position.y - 0.5)
				{
						chk1 =false;
					Debug.Log ("replace1 false!");
				}
					
					if(replacer2.transform.position.x <= container2b.transform.position.x + 0.5 && replacer2.transform.position.x >= container2b.transform.position.x - 0.5
					&& replacer2.transform.position.y <= container2b.transform.position.y + 0.5 && replacer2.transform.position.y >= container2b.transform.position.y - 0.5)
				{
					chk2 = true;
					Debug.Log("replace2 true!");
					replacer2.transform.position = container2b.transform.position;
				}
					else if(replacer2.transform.position.x > container2b.transform.position.x + 0.5 || replacer2.transform.position.x < container2b.transform.position.x - 0.5
						|| replacer2.transform.position.y > container2b.transform.position.y + 0.5 || replacer2.transform.position.y < container2b.transform.position.y - 0.5)
				{
						chk2 =false;
					Debug.Log ("replace2 false!");
				}
						if(replacer3.transform.position.x <= container2c.transform.position.x + 0.5 && replacer3.transform.position.x >= container2c.transform.position.x - 0.5 
					    && replacer3.transform.position.y <= container2c.transform.position.y + 0.5 && replacer3.transform.position.y >= container2c.transform.position.y - 0.5)
				{
					chk3 = true;
					Debug.Log("replace3 true!");
					replacer3.transform.position = container2c.transform.position;
				}
					else if(replacer3.transform.position.x > container2c.transform.position.x + 0.5 || replacer3.transform.position.x < container2c.transform.position.x - 0.5
						|| replacer3.transform.position.y > container2c.transform.position.y + 0.5 || replacer3.transform.position.y < container2c.transform.position.y - 0.5)
				{
						chk3 = false;
					Debug.Log ("replace3 false!");
				}

						if(replacer5 != null)
						{
						// Piece five is tested against three slots in turn: 3a2, then 3a1, then
						// 3a3. Each test uses the position that any earlier snap may have just
						// set. Only a match on 3a3 sets chk6, the flag the completion test reads.
						// For example, with the slot at (5, 1), a piece at (5.08, 0.95) is within
						// 0.1 on both axes and snaps.
						if(replacer5.transform.position.x <= container3a2.transform.position.x + 0.1 && replacer5.transform.position.x >= container3a2.transform.position.x - 0.1
							   && replacer5.transform.position.y <= container3a2.transform.position.y + 0.1 && replacer5.transform.position.y >= container3a2.transform.position.y - 0.1)
				{
						Debug.Log("replace5 true!");
						replacer5.transform.position = container3a2.transform.position;
				}
						else if(replacer5.transform.position.x > container3a2.transform.position.x + 0.1 || replacer5.transform.position.x < container3a2.transform.position.x - 0.1
								|| replacer5.transform.position.y > container3a2.transform.position.y + 0.1 || replacer5.transform.position.y < container3a2.transform.position.y - 0.1)
				{
						chk5 = false;
						Debug.Log ("replace5 false!");
				}

							if(replacer5.transform.position.x <= container3a1.transform.position.x + 0.1 && replacer5.transform.position.x >= container3a1.transform.position.x - 0.1
							   && replacer5.transform.position.y <= container3a1.transform.position.y + 0.1 && replacer5.transform.position.y >= container3a1.transform.position.y - 0.1)
				{
						Debug.Log("replace5 true!");
						replacer5.transform.position = container3a1.transform.position;
				}
							else if(replacer5.transform.position.x > container3a1.transform.position.x + 0.1 || replacer5.transform.position.x < container3a1.transform.position.x - 0.1
									|| replacer5.transform.position.y > container3a1.transform.position.y + 0.1 || replacer5.transform.position.y < container3a1.transform.position.y - 0.1)
				{
							chk4 = false;
						Debug.Log ("replace5 false!");
				}
					
								if(replacer5.transform.position.x <= container3a3.transform.position.x + 0.1 && replacer5.transform.position.x >= container3a3.transform.position.x - 0.1
								 && replacer5.transform.position.y <= container3a3.transform.position.y + 0.1 && replacer5.transform.position.y >= container3a3.transform.position.y - 0.1)
				{
						chk6 = true;
						Debug.Log("replace5 true!");
						replacer5.transform.position = container3a3.transform.position;
				}
								else if(replacer5.transform.position.x > container3a3.transform.position.x + 0.1 || replacer5.transform.position.x < container3a3.transform.position.x - 0.1
									|| replacer5.transform.position.y > container3a3.transform.position.y + 0.1 || replacer5.transform.position.y < container3a3.transform.position.y - 0.1)
				{
						chk6 = false;
						Debug.Log ("replace5 false!");
				}
						}

									// Without braces, this if governs the whole if/else-if below,
									// so a null piece six leaves chk7 unchanged.
									if(replacer6 != null)
									if(replacer6.transform.position.x <= container3b.transform.position.x + 0.1 && replacer6.transform.position.x >= container3b.transform.position.x - 0.1
									   && replacer6.transform.position.y <= container3b.transform.position.y + 0.1 && replacer6.transform.position.y >= container3b.transform.position.y - 0.1)
				{
						chk7 = true;
						Debug.Log("replace6 true!");
						replacer6.transform.position = container3b.transform.position;
				}
									else if(replacer6.transform.position.x > container3b.transform.position.x + 0.1 || replacer6.transform.position.x < container3b.transform.position.x - 0.1
										|| replacer6.transform.position.y > container3b.transform.position.y + 0.1 || replacer6.transform.position.y < container3b.transform.position.y - 0.1)
				{
							chk7 = false;
						Debug.Log ("replace6 false!");
				}
					
				}
	}

	void OnMouseUp()
	{
		// Uses the same screen-to-world conversion as OnMouseDrag, at depth 10.
		Vector3 mousePos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10f);
		Vector3 objPos = Camera.main.ScreenToWorldPoint (mousePos);
		// The piece is destroyed when released with x between 0.7 and 13 and y between -0.8 and 10.
		if(objPos.x > 0.7 && objPos.x < 13 && objPos.y > -0.8 && objPos.y < 10)
			Destroy(this.gameObject);
		
						// Destroy takes effect at the end of the frame, so this test still runs
						// after a release inside the destroy area. The five flags come from this
						// instance's last drag, and when all hold, scene index 4 is loaded.
						if(chk1 == true && chk2 == true && chk3 == true && chk6 == true && chk7 == true)
		{
							chkfinal = true;
							Application.LoadLevel(4);
							Debug.Log("welcome :D ");
		}
	}
}
