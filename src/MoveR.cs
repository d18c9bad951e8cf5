/*
 * Turns the player's view from finger drags on the right part of the screen and keeps the arm
 * component's flags in step with the drag. Start scales the pixel thresholds to the current screen
 * and Update drives the arm each frame. Each qualifying drag pitches the controller, clears its
 * roll, then yaws it.
 */
using UnityEngine;

public class MoveR :MonoBehaviour {
	

	public Joystick leftJoystick;
	
	float xLeftJoyStick = 280f;  
	private float xBJ=65f;
	private float yBtn=425f;
	private PlayerRManager playerRManager;
	private float preDragTime;
	private float xSS;
	private float xS;
	private Vector3 rotateVec3;
	public GUITexture joyStickBg;
	public GUITexture joyStick;
	private ArmR arm;
	private PlayerR player;

	// Use this for initialization
	void Start () {
		player=PlayerRManager.GetPlayer ();
		arm=GameObject.FindGameObjectWithTag("Games").GetComponent<ArmR>()as ArmR;			

		xLeftJoyStick*=AdjustGui.xScale;
		
		// xSS is the turn per pixel scaled to an 800-pixel-wide screen: on a 1600-wide screen it
		// is 0.5, so a swipe across the same share of the screen turns by about the same angle.
		xSS=xS=800f/Screen.width;
		xBJ*=AdjustGui.xScale;

		yBtn*=Screen.height/480f;
	
	}
	
	// Update is called once per frame
	void Update () {
		arm.UpdateArm ();
		
	}
	public void FingerGestures_OnFingerMove(DragGesture gesture) 
	{

		if(!player.playerController||GameR.gameState!=GameState.GAMEPLAY||SlightBtnClick.bPressedSlightBtn)
			return;


		// Only drags right of the joystick area turn the view; a view drag ends wherever it is released.
		if(gesture.Position.x>xLeftJoyStick||(gesture.State==GestureRecognitionState.Ended&&arm.bMove))
		{
			
			
			
			if(gesture.State==GestureRecognitionState.Ended)
			{				
				arm.bSmall=true;
				arm.bMove=false;
			}
			else
			{
				arm.EnlargeArms();
				arm.bMove=true;
				arm.bSmall=false;
			}
			
			float elapsedTime=gesture.ElapsedTime-preDragTime;
			preDragTime=gesture.ElapsedTime;
			
			
			
			float moveY=0f;
			float moveX=0f;

				

			moveY=gesture.DeltaMove.y*1f;
			moveX=gesture.DeltaMove.x*1f; 
			

	
			// With fov 60 and sensitivity 1 the factor is close to xSS (60 × 0.0167 ≈ 1.0), and a
			// smaller fov shrinks each turn in proportion.
			xS=xSS*Camera.mainCamera.fov*0.0167f*GameR.sensitivityValue;
			float yRotation = -moveY * xS;
			float xRotation = moveX * xS;
			player.playerController.transform.Rotate(yRotation, 0, 0);
			Transform trans=player.playerController.transform;
			rotateVec3=trans.eulerAngles;
			
			
			// Roll is zeroed after the pitch step and before the yaw step so the view stays level.
			rotateVec3.z =0f;
			
			trans.eulerAngles=rotateVec3;
			
			
			
			player.playerController.transform.Rotate(0, xRotation, 0);
		}
	}
	
	/// <summary>
	/// 注册触摸
	/// </summary>
	/// <param name="ee"></param>
	public void OnFingerDown(FingerDownEvent ee)
	{ 
	}
}
