/*
 * Drives the on-screen tutorial prompt. Each LateUpdate reads the stage index from the vehicle's
 * Solo_Behavior.tutorial_mode and shows that entry of Text_Array in this object's UI Text. It also
 * turns the eight stick-arrow hints on or off for that stage and moves the Tutorial_Display panel
 * up or down. Stage 0 also waits on the controller's ConnectionStatus and blinks the Fly button.
 * Start must run first, since it finds Controller_Link and fills the sixteen prompts.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Tutorial : MonoBehaviour {
	
	public Transform solo_vehicle;
	
	public string[] Text_Array = new string[16];
	
	public int text_Change;
	
	public Transform FlY_Button;
	
	public bool time_Flicker;
	public float Flicker_time;
	
	public Transform ArrowT_LU;
	public Transform ArrowT_LD;
	public Transform ArrowT_LL;
	public Transform ArrowT_LR;
	
	public Transform ArrowT_RU;
	public Transform ArrowT_RD;
	public Transform ArrowT_RL;
	public Transform ArrowT_RR;
	
	public Transform Tutorial_Display;
	
	public Transform Artoo;

	/// <summary>
	/// Empty strings mark stages that show no prompt; LateUpdate later rewrites entries 0 and 5
	/// depending on vehicle state.
	/// </summary>
	public virtual void  Start (){
	
		Artoo = GameObject.Find("Controller_Link").transform;

		Text_Array[0] = "Welcome to Solo Simulator";
		
		Text_Array[1] =  "";

		Text_Array[2] = "Make a 90 degrees turn by moving left stick:\n left or right";
		Text_Array[3] = "Great..!";
		
		Text_Array[4] = "To go up or down: \n move the left stick: up / down";
		Text_Array[5] = "Great..!";
		
		Text_Array[6] = "Use left stick to go up / down and to turn left / right\nUse right stick to move forward / backward / left / right";
		Text_Array[7] = "";
		Text_Array[8] = "" ;
		Text_Array[9] = "" ;
		
		Text_Array[10] = "Move the camera angle control in front-left of controller to tilt the camera up/down";
		Text_Array[11] = "Great..!";
		
		Text_Array[12] = "The camera angle control is also a button press it to start/stop video recording";
		Text_Array[13] = "Great..!";
		
		Text_Array[14] = "Enjoy the views..";
		
		
		Text_Array[15] =  "";
		
	}
	
	
	public virtual void  LateUpdate (){

		
	// Stage 0 counts as ready only when both sticks_status and button_status are true; in any
	// other stage, or while not ready, the else branch restores the welcome text and hides the Fly
	// button.
	if(text_Change == 0 && Artoo.GetComponent<ConnectionStatus>().sticks_status  && Artoo.GetComponent<ConnectionStatus>().button_status) {
		{
			if(!solo_vehicle.GetComponent<Solo_Behavior>().CSC_on)
				Text_Array[0] = "Ready to takeoff. Press and Hold Fly to Spin Motors";
			else Text_Array[0] =  "Press and Hold Fly to Takeoff";
			
			// Blink cycle: the button toggles once, then stays as it is until time_Flicker is
			// cleared half a second later, so each on or off phase lasts about 0.5 s.
			if(!time_Flicker) {
				Flicker_time = Time.time;
				if(FlY_Button.gameObject.activeSelf)
					FlY_Button.gameObject.SetActive(false);
				else FlY_Button.gameObject.SetActive(true);

				time_Flicker = true;
			}
			
			if(Time.time > (Flicker_time + .5f))
				 time_Flicker = false;

			
		}
	}
	
	else
		{
		 Text_Array[0] = "Welcome to Solo Simulator";
		 FlY_Button.gameObject.SetActive(false);
		}
		
		
		
	
		
		// text_Change is read only after the stage-0 block, so that block acts on the stage seen
		// in the previous frame.
		text_Change = solo_vehicle.GetComponent<Solo_Behavior>().tutorial_mode;
		
		GetComponent<Text>().text = Text_Array[text_Change];
		
		// Turn stages show only the left stick's left and right arrows.
		if(text_Change == 2 || text_Change == 3) {
			{		
				
				ArrowT_LU.gameObject.SetActive(false);
				ArrowT_LD.gameObject.SetActive(false);
				ArrowT_LL.gameObject.SetActive(true);
				ArrowT_LR.gameObject.SetActive(true);
				
				ArrowT_RU.gameObject.SetActive(false);
				ArrowT_RD.gameObject.SetActive(false);
				ArrowT_RL.gameObject.SetActive(false);
				ArrowT_RR.gameObject.SetActive(false);
			}
		}
		
		else if(text_Change == 4 || text_Change == 5) {
			{
				// While bring_back is true, stage 5 shows the return message and the up/down
				// arrows stay hidden.
				if(solo_vehicle.GetComponent<Solo_Behavior>().bring_back == true)
					Text_Array[5] = "Returning to safe height for next step";
				else Text_Array[5] = "Great..!";
				
				if(solo_vehicle.GetComponent<Solo_Behavior>().bring_back == true)
					ArrowT_LU.gameObject.SetActive(false);
				else ArrowT_LU.gameObject.SetActive(true);
				
				if(solo_vehicle.GetComponent<Solo_Behavior>().bring_back == true)
					ArrowT_LD.gameObject.SetActive(false);
				else ArrowT_LD.gameObject.SetActive(true);

				ArrowT_LL.gameObject.SetActive(false);
				ArrowT_LR.gameObject.SetActive(false);
				
				ArrowT_RU.gameObject.SetActive(false);
				ArrowT_RD.gameObject.SetActive(false);
				ArrowT_RL.gameObject.SetActive(false);
				ArrowT_RR.gameObject.SetActive(false);
			}
		}
		
		else if(text_Change == 6 || text_Change == 7 || text_Change == 8 ) {
			{
				ArrowT_LU.gameObject.SetActive(true);
				ArrowT_LD.gameObject.SetActive(true);
				ArrowT_LL.gameObject.SetActive(true);
				ArrowT_LR.gameObject.SetActive(true);
				
				ArrowT_RU.gameObject.SetActive(true);
				ArrowT_RD.gameObject.SetActive(true);
				ArrowT_RL.gameObject.SetActive(true);
				ArrowT_RR.gameObject.SetActive(true);
			}
		}
		
		else {
			{
				// Every stage not handled above hides all eight arrows.
				ArrowT_LU.gameObject.SetActive(false);
				ArrowT_LD.gameObject.SetActive(false);
				ArrowT_LL.gameObject.SetActive(false);
				ArrowT_LR.gameObject.SetActive(false);
				
				ArrowT_RU.gameObject.SetActive(false);
				ArrowT_RD.gameObject.SetActive(false);
				ArrowT_RL.gameObject.SetActive(false);
				ArrowT_RR.gameObject.SetActive(false);
			}
		}
		
		
		
		// Stages 1, 7, 8, 9 and 15, whose texts are empty, and any stage above 14 drop the panel
		// to y -90; all other stages raise it to y 45.
		if(text_Change > 14 || text_Change == 1  || text_Change == 7 || text_Change == 8 || text_Change == 9 || text_Change == 15)
			{
			    var display_low = -90;
				Vector2 P_Rect = Tutorial_Display.gameObject.GetComponent<RectTransform>().anchoredPosition;
				P_Rect.y =  display_low ;
				Tutorial_Display.gameObject.GetComponent<RectTransform>().anchoredPosition =  P_Rect;

			}
		else
			{
			    var display_high = 45;
				Vector2 P_Rect = Tutorial_Display.gameObject.GetComponent<RectTransform> ().anchoredPosition ;
				P_Rect.y =  display_high ;
				Tutorial_Display.gameObject.GetComponent<RectTransform>().anchoredPosition =  P_Rect;

			}
		
		
	}
	public virtual void  Main (){}
}
