/*
 * Switches the stage between a point light and a spot light, and recolours or turns off whichever
 * is selected. After Start, isPoint and isSpot always hold opposite values. isLight records
 * whether lighting is on, so switching type while off changes only the flags, and LightOn later
 * enables the selected light.
 */
using UnityEngine;

public class LightControl : MonoBehaviour {

	public GameObject PointLight;
	public GameObject SpotLight;
	private bool isPoint;
	private bool isSpot;
	private bool isLight;

	// Use this for initialization
	public void Start () {
		isLight = true;
		ChangeToPoint();
	}
	
	public void ChangeToSpot(){
		isPoint = false;
		isSpot = true;
		if(isLight){
			PointLight.GetComponent<Light>().enabled = false;
			SpotLight.GetComponent<Light>().enabled = true;
		}
	}

	public void ChangeToPoint(){
		isPoint = true;
		isSpot = false;
		if(isLight){
			PointLight.GetComponent<Light>().enabled = true;
			SpotLight.GetComponent<Light>().enabled = false;
		}
	}

	/// <summary>
	/// Only the selected light is recoloured, so the other keeps its old colour until it is
	/// selected and coloured.
	/// </summary>
	public void RedLight(){
		if(isPoint){
			PointLight.GetComponent<Light>().color = new Color(1f,0f,0f);
		}
		if(isSpot){
			SpotLight.GetComponent<Light>().color = new Color(1f,0f,0f);
		}			
	}

	public void GreenLight(){
		if(isPoint){
			PointLight.GetComponent<Light>().color = new Color(0f,1f,0f);					
		}
		if(isSpot){
			SpotLight.GetComponent<Light>().color = new Color(0f,1f,0f);
		}			
	}

	public void BlueLight(){
		if(isPoint){
			PointLight.GetComponent<Light>().color = new Color(0f,0f,1f);					
		}
		if(isSpot){
			SpotLight.GetComponent<Light>().color = new Color(0f,0f,1f);					
		}	
	}

	public void WhiteLight(){
		if(isPoint){
			PointLight.GetComponent<Light>().color = new Color(1f,1f,1f);					
		}
		if(isSpot){
			SpotLight.GetComponent<Light>().color = new Color(1f,1f,1f);					
		}
	}

	/// <summary>
	/// Only the selected light needs disabling, because the other one was turned off when the type
	/// was switched or by Start.
	/// </summary>
	public void LightOff(){
		isLight = false;
		if(isPoint){
			PointLight.GetComponent<Light>().enabled = false;
		}else if(isSpot){
			SpotLight.GetComponent<Light>().enabled = false;
		}
	}

	public void LightOn(){
		isLight = true;
		if(isPoint){
			PointLight.GetComponent<Light>().enabled = true;
		}else if(isSpot){
			SpotLight.GetComponent<Light>().enabled = true;
		}
	}
}
