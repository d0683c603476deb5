/*
 * Sizes and places this object's camera viewport as a square of pixels at the top centre of the
 * screen. It does this in Start and again every LateUpdate, so it keeps up with screen size and
 * the Size_Value on GUI_size_increment.
 */
using UnityEngine;

[System.Serializable]
public class Text_Camera : MonoBehaviour {
	
	int pixel_width;
	
	public Transform GUI_size_increment;
	
	public virtual void  Start (){
		GUI_Size();
	}

	public virtual void  LateUpdate (){
		GUI_Size();
	}

/// <summary>
/// 	User size adjustment
/// </summary>
	public virtual void  GUI_Size (){

		// Each size_value step adds 0.25 to the divisor; at 1920 px wide with size_value 1, 1920/4
		// gives 480 px.
		pixel_width = (int) (Screen.width/(3.75f + GUI_size_increment.GetComponent<Size_Value>().size_value*.25f));
		

		//change the size of the camera viewport control
		
		float t_width =  pixel_width / System.Convert.ToSingle( Screen.width);
		Rect L_width = transform.camera.rect;
		L_width.width =  t_width;
		transform.camera.rect = L_width;
	    
		// Dividing the same pixel count by the screen height keeps the viewport square in pixels;
		// for example, 480/1080 gives a height of 0.444 and a y of 0.556.
		float  t_height =  pixel_width / System.Convert.ToSingle(Screen.height);
		Rect L_height = transform.camera.rect;
		L_height.height = t_height;
		transform.camera.rect = L_height;
		
		//positions the viewport at the top centre

		float x_h =  .5f - transform.camera.rect.width/2;
	    Rect L_position_h = transform.camera.rect;
	    L_position_h.x = x_h;
		transform.camera.rect = L_position_h;
		
		float y_h =  1.0f - transform.camera.rect.height;
	    Rect L_position_v = transform.camera.rect;
		L_position_v.y = y_h;
		transform.camera.rect = L_position_v;
		
	}
	public virtual void  Main (){}
}
