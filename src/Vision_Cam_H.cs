using UnityEngine;

[System.Serializable]
public class Vision_Cam_H : MonoBehaviour {
	
	public Transform Phantom;
	
	public  bool Cam_FPV;

	public virtual void  Start (){}


	
	public virtual void  Update (){
		
		// In FPV the pitch is held at zero.
		if(Cam_FPV) {
		    var zero_x = 0;
			Vector3 current = transform.localEulerAngles;
			current.x = zero_x;
			transform.localEulerAngles = current;		
		}		

		else if(Phantom.transform.localEulerAngles.z > 315 || Phantom.transform.localEulerAngles.z < 45 ) {						
			float L_K = -Phantom.transform.localEulerAngles.z;
			Vector3 current_K = transform.localEulerAngles;
			current_K.x = L_K;
			transform.localEulerAngles = current_K;					
		}				
        //cam tilt offset by Phantom's angle
		
		var zero_y = 0;
		Vector3 current_Y = transform.localEulerAngles;
		current_Y.y = zero_y;		
		transform.localEulerAngles = current_Y;
		
		var zero_z = 0;
		Vector3 current_R = transform.localEulerAngles;
		current_R.z = zero_z;		
		transform.localEulerAngles = current_R;
		

	}
	public virtual void  Main (){}
}
