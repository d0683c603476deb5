using UnityEngine;

[System.Serializable]
public class Sun_Flare_Follow : MonoBehaviour {

	public Transform quad;
	
	public virtual void  Start (){}


	
	/// <summary>
	/// Follows quad on every frame, holding the flare 40 units above it and 100 units ahead on z;
	/// each axis is copied separately.
	/// </summary>
	public virtual void  Update (){
			
			//buildng seperate vector strings is necessary for objects that are out of left-handed 
			//rotational sycn... otherwise problems will be cause in making this object look like its
			//part of the main group

		Vector3 T_LL = transform.position;
		T_LL.x = quad.position.x;
		transform.position = T_LL;	
				
				Vector3 T_RR = transform.position;
				T_RR.y = quad.position.y +40;
				transform.position = T_RR;
		
				Vector3 T_UU = transform.position;
				T_UU.z = quad.position.z +100;
				transform.position = T_UU;
				
					}
	public virtual void  Main (){}
}
