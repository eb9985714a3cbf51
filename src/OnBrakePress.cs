/*
 * Holds the vehicle's hand brake on only while this button is pressed.
 */
using UnityEngine;

public class OnBrakePress : MonoBehaviour {
	public VehicleControl control;

	void OnPress(bool isPressed) {

		if(isPressed){
			control.CarHandBrake( true );
		}else{
			control.CarHandBrake( false );
		}
	}

}
