/*
 * Resizes this camera's viewport every frame to a square region, centered horizontally, whose
 * pixel size shrinks as the linked size value grows.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class radar_Camera : MonoBehaviour
{
	private int pixel_width;
	public Transform GUI_size_value;
	public virtual void Start()
	{
		GUI_Size();
	}
	
	public virtual void LateUpdate()
	{
		GUI_Size();
	}
	
	public virtual void GUI_Size()
	{
		// With a 1000-pixel-wide screen and a size value of 10, this gives 1000 / 4 = 250 pixels.
		pixel_width = (int)(Screen.width / (2.5f + ((Size_Value)GUI_size_value.GetComponent(typeof(Size_Value))).size_value * 0.15f));
		Rect rect = transform.camera.rect;
		rect.width = pixel_width / UnityBuiltins.parseFloat(Screen.width);
		transform.camera.rect = rect;
		rect = transform.camera.rect;
		rect.height = pixel_width / UnityBuiltins.parseFloat(Screen.height);
		transform.camera.rect = rect;
		rect = transform.camera.rect;
		// Centers the viewport, so a width of 0.25 gives x = 0.375.
		rect.x = 0.5f - transform.camera.rect.width / 2;
		transform.camera.rect = rect;
	}
	
	public virtual void Main()
	{
	}
	
	public radar_Camera()
	{
	}
}
