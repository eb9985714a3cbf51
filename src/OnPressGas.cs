/*
 * While pressed, sends throttle 0.1, or -0.1 when shift.isUp is false; sends 0 on release.
 */
using UnityEngine;

public class OnPressGas : MonoBehaviour {

	public VehicleControl control;
	public shiftchange shift;

	void OnPress(bool isPressed) {

		if(isPressed){
			if(shift.isUp){
				control.CarAccelForward( 0.1f );
			}else{
				control.CarAccelForward( -0.1f );
			}
		}else{
			control.CarAccelForward( 0 );
		}
	}

}
