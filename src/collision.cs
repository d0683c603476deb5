/*
 * Stretches this object's local y scale by the target rigidbody's speed each frame: 1.2 between 1
 * and 4, 1.4 between 4 and 10, 2 above 10, and 1 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class collision : MonoBehaviour {
	
	public Transform target;

	public virtual void  Start (){}


	public virtual void  Update (){


		// Bounds are strict, so a speed of exactly 1, 4 or 10 falls through to the rest scale of
		// 1.
		if(target.rigidbody.velocity.magnitude > 4 && target.rigidbody.velocity.magnitude < 10)
				{
			
				var scale_mid = 1.4f;
				
				Vector3 C_pos = transform.localScale;
				C_pos.y = scale_mid;
				transform.localScale = C_pos;
				
				
			}
			
			else if(target.rigidbody.velocity.magnitude > 10)
				{
				var scale_high = 2;
				
				Vector3 C_pos = transform.localScale;
				C_pos.y = scale_high;
				transform.localScale = C_pos;
				
				
			}			
		
		else if(target.rigidbody.velocity.magnitude > 1 && target.rigidbody.velocity.magnitude < 4)
				{
				var scale_low = 1.2f;
					Vector3 C_pos = transform.localScale;
					C_pos.y = scale_low;
					transform.localScale = C_pos;

					
				}
				

		else {
				var scale_rest = 1;
				
					Vector3 C_pos = transform.localScale;
					C_pos.y = scale_rest;
					transform.localScale = C_pos;

			}
		}

	
	
	public virtual void  Main (){}
}
