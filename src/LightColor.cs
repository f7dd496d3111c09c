/*
 * Sets all six stage lights to one colour. Each preset method stores its colour in rgb before
 * applying it.
 */
using UnityEngine;

public class LightColor : MonoBehaviour {

	public Light Tri;
	public Light Center;
	public Light LeftBack;
	public Light RightBack;
	public Light LeftFront;
	public Light RightFront;
	public Color rgb; 
	
	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {
		
	}

	public void ChangeWhite(){
		rgb = new Color(1f, 1f, 1f, 1f);
		ChangeColor(rgb);
	}

	public void ChangeRed(){
		rgb = new Color(1f, 0f, 0f, 1f);
		ChangeColor(rgb);
	}

	public void ChangeGreen(){
		rgb = new Color(0f, 1f, 0f, 1f);
		ChangeColor(rgb);
	}

	public void ChangeBlue(){
		rgb = new Color(0f, 0f, 1f, 1f);
		ChangeColor(rgb);
	}

	/// <summary>
	/// The parameter hides the rgb field, so calling this directly leaves rgb as it was.
	/// </summary>
	public void ChangeColor(Color rgb){
		Tri.color = rgb;
		Center.color = rgb;
		LeftBack.color = rgb;
		RightBack.color = rgb;
		LeftFront.color = rgb;
		RightFront.color = rgb;
	}
}
