/*
 * Each physics step reads gimbal channel 5 from the RCReceiver on Controller_Link and eases
 * Gimbal_Angle toward the angle that reading maps to. While Phantom's x angle is within 45 degrees
 * of zero, it sets this camera's local y to minus that angle minus Gimbal_Angle, with x and z
 * zeroed.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Vision_Cam_V : MonoBehaviour {
	
	public Transform Phantom;
	public Transform Gimbal_Pos_get;
	
	public  bool Cam_FPV;

	public float Gimbal_Angle;

	public float up_down;

	public float up_down_a;

	bool reset_cam;

	float Gimbal_Angle_P, Gimbal_Angle_PP;
	public float ang_diff;
	
	public virtual void  Start (){

		Gimbal_Pos_get = GameObject.Find("Controller_Link").transform;
	}

	public virtual void  FixedUpdate (){

		Gimbal_Angle_PP = Gimbal_Angle_P;
		// An empty channel reads as 1520; ang_diff is the previous reading minus the current one.
		Gimbal_Angle_P = UnityBuiltins.parseFloat( (Gimbal_Pos_get.GetComponent<RCReceiver>().channel_5 == ""  )? "1520" : Gimbal_Pos_get.GetComponent<RCReceiver>().channel_5 ); 
		ang_diff = Gimbal_Angle_PP - Gimbal_Angle_P;
		// The target angle is reading/5.778 - 263, so 1520 gives about 0.07 and 1000 about -90;
		// the lerp closes deltaTime*10 of the gap each step.
		Gimbal_Angle = Mathf.Lerp (Gimbal_Angle, Gimbal_Angle_P / 5.778f - 263, Time.deltaTime * 10 );
		
		if(Phantom.transform.localEulerAngles.x > 315 || Phantom.transform.localEulerAngles.x < 45 ) {

		    var tilt = -Phantom.transform.localEulerAngles.x - Gimbal_Angle;
			Vector3 current = transform.localEulerAngles;
			current.y =  tilt;		
			transform.localEulerAngles = current;		
			
			Vector3 current_X = transform.localEulerAngles;
			current_X.x = 0;		
			transform.localEulerAngles = current_X;
			

			Vector3 current_Z = transform.localEulerAngles;
			current_Z.z = 0;		
			transform.localEulerAngles = current_Z;
			
        }   
        
	}
	public virtual void  Main (){}
}
