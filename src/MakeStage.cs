/*
 * When the scene starts, sizes and places the floor, walls, roof and light from the stage
 * dimensions held in Menu's static fields.
 */
using UnityEngine;

public class MakeStage : MonoBehaviour {
	public GameObject Floor; 
	public GameObject LeftWall;
	public GameObject RightWall;
	public GameObject BackWall;
	public GameObject Roof;
	public GameObject StageLight;

	/// <summary>
	/// These are read when the component is created, so they take whatever values Menu holds at
	/// that moment.
	/// </summary>
	private float makeX = Menu.getx();
	private float makeY = Menu.gety();
	private float makeZ = Menu.getz();
	// Use this for initialization
	void Start () {
	        Floor.transform.localScale = new Vector3(makeX, 10.0f, makeZ);
		// The side walls are one unit thick and sit half a unit inside the floor edges; for
		// example a width of 50 puts them at x = -24.5 and 24.5.
		LeftWall.transform.position = new Vector3(makeX/-2+0.5f, makeY/2.0f, 0.0f);
		LeftWall.transform.localScale = new Vector3(1, makeY, makeZ);
		RightWall.transform.position = new Vector3(makeX/2-0.5f, makeY/2.0f, 0.0f);
		RightWall.transform.localScale = new Vector3(1, makeY, makeZ);
		BackWall.transform.position = new Vector3(0, makeY/2, makeZ/2);
		BackWall.transform.localScale = new Vector3(makeX, makeY, 1);
		Roof.transform.position = new Vector3(0.0f, makeY, 0.0f);
		Roof.transform.localScale = new Vector3(makeX, 1.0f, makeZ);
		// The light is hung at four fifths of the wall height.
		StageLight.transform.position = new Vector3(0.0f, (makeY*4.0f)/5.0f, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
