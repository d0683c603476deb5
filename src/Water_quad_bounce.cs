/*
 * Sets this body's drag by depth: 25 between y -1.68 and -3.00, and 100 below -3.00; above -1.68,
 * or at exactly -3.00, drag is left unchanged.
 */
using UnityEngine;

[System.Serializable]
public class Water_quad_bounce : MonoBehaviour {
	
	public Transform Camera_Selected;

	public virtual void  Start (){}


	
	public virtual void  Update (){
		
	    var shallow_drag = 25.0f;
	
		if(rigidbody.transform.position.y < -1.68f && rigidbody.transform.position.y > -3.00f) {
			
			rigidbody.drag =  shallow_drag;
			
		}
		
		else if(rigidbody.transform.position.y < -3.00f)				
		    {
			
		    var deep_drag = 100f;
			rigidbody.drag =  deep_drag;

			
		}   		
	}
	public virtual void  Main (){}
}
