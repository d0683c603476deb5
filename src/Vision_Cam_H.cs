/*
 * Levels this camera's local rotation each frame: y and z are always zeroed, and in FPV mode x is
 * zeroed too.
 */
using UnityEngine;

[System.Serializable]
public class Vision_Cam_H : MonoBehaviour {
	
	public Transform Phantom;
	
	public  bool Cam_FPV;

	public virtual void  Start (){}


	
	public virtual void  Update (){
		
		if(Cam_FPV) {
			Vector3 current = transform.localEulerAngles;
			current.x = 0;
			transform.localEulerAngles = current;		
		}		

		else if(Phantom.transform.localEulerAngles.z > 315 || Phantom.transform.localEulerAngles.z < 45 ) {						
			Vector3 current_K = transform.localEulerAngles;
			current_K.x = -Phantom.transform.localEulerAngles.z;
			transform.localEulerAngles = current_K;					
		}				
        //cam tilt offset by Phantom's angle
		
		Vector3 current_Y = transform.localEulerAngles;
		current_Y.y = 0;		
		transform.localEulerAngles = current_Y;
		
		Vector3 current_R = transform.localEulerAngles;
		current_R.z = 0;		
		transform.localEulerAngles = current_R;
		

	}
	public virtual void  Main (){}
}
