/*
 * Shows three text fields for width, depth and height, from left to right, and copies each one
 * into x, z or y whenever it parses as a number. The button loads the Stage scene.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
  public static float x = 50.0f;
  public static float y = 50.0f;
  public static float z = 30.0f;
  private string text_x = string.Empty;
  private string text_z = string.Empty;
  private string text_y = string.Empty;

public static float getx() {
	return x;
     }
public static float gety() {
	return y;
    }
public static float getz() {
	return z;
    }

  void Start ()
  {
  }
  
  void Update ()
  {
  }

  void OnGUI ()
  {
	Rect InputX = new Rect( 10f, 10f, 80f, 30f ); 
  	GUI.Label ( new Rect( 95f, 10f, 10f, 30f ), "×");
  	Rect InputZ = new Rect( 110f, 10f, 80f, 30f ); 
  	GUI.Label ( new Rect( 195f, 10f, 10f, 30f ), "×");
  	Rect InputY = new Rect( 210f, 10f, 80f, 30f ); 
  	text_x = GUI.TextField( InputX, text_x, 16 );
  	text_z = GUI.TextField( InputZ, text_z, 16 );
  	text_y = GUI.TextField( InputY, text_y, 16 );
	float value;
	// Text that does not parse, an empty field included, keeps the previous value, so the defaults
	// 50, 50 and 30 hold until a number is typed.
	if(float.TryParse(text_x, out value)){
		x = value;
	}
	if(float.TryParse(text_z, out value)){
		z = value;
	}
	if(float.TryParse(text_y, out value)){
		y = value;
	}
	if (GUI.Button (new Rect (10, 50, 100, 30), "舞台作成")){
 		Application.LoadLevel("Stage");
  	}
}

}
