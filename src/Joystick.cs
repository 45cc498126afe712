/*
 * Moves and turns a player driven by a CharacterController, using a virtual stick or WASD/arrow
 * keys relative to the main camera's horizontal facing, and feeds the input strength to the
 * player's animator. Start waits one frame before caching components and enabling Update. A
 * SceneLoadOver event clears the touched flag, so no movement or rotation is applied in a new
 * scene until input arrives.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using ZendaRa;
using ZendaRa.StrategyGameKit;



public class Joystick : MonoBehaviour
{

	public BaseCharacter Player;
	[SerializeField]
	Vector3 InputDirection;
	[SerializeField]
	Vector3 MoveDirection;
	private float MoveSpeedRate = 5;

	Transform playerTransform;
	SingleJoystick singleJoyStick;
	CharacterController characterController;
	float moveSpeed, walkSpeed = 8;
	Vector3 moveDirection;
	Vector3 targetDirection;
	Vector3 forward, right;
	Vector3 lastMoveDirection = new Vector3(10000, 0, 0);
	float v, h;
	bool openUpdate;
	bool joystickHasTouchedInThisScene;
	bool useWASD = false;

	IEnumerator Start()
	{
		// Update returns early until this coroutine resumes after one frame and sets openUpdate.
		yield return null;

		openUpdate = false;

		singleJoyStick = GetComponent<SingleJoystick>();
		playerTransform = Player.transform;
		characterController = playerTransform.GetComponent<CharacterController>();
		moveDirection = transform.TransformDirection(Vector3.forward);
		openUpdate = true;
		useWASD = false;

		Singleton<XJEventManager>.Instance.AddListener("SceneLoadOver", OnSceneLoadOver);
	}

	void OnSceneLoadOver(object sender, System.EventArgs e)
	{
		joystickHasTouchedInThisScene = false;
	}

	
	void Update()
	{
		if (!openUpdate)
			return;
		

		InputDirection = singleJoyStick.GetInputDirection();
		// The stick's 2D x and y map to the ground plane's x and z.
		MoveDirection = new Vector3(InputDirection.x, 0, InputDirection.y);
		

		if (InputDirection.magnitude > 0.001f)
		{
			joystickHasTouchedInThisScene = true;
		}




		if (InputDirection.magnitude > 0.001f)
			useWASD = false;

		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D)
			    || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
		{
			useWASD = true;
			joystickHasTouchedInThisScene = true;
		}

		// Key directions add to the stick value and both vectors are then normalized; for example,
		// W plus D gives (0.707, 0.707). With no key held, useWASD stays true until the stick
		// moves again, and normalizing a zero vector yields zero.
		if (useWASD)
		{
			if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
			{
				InputDirection += Vector3.up;
				MoveDirection += Vector3.forward;
			}
			if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
			{
				InputDirection += Vector3.left;
				MoveDirection += Vector3.left;
			}
			if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
			{
				InputDirection += Vector3.down;
				MoveDirection += Vector3.back;
			}		
			if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
			{
				InputDirection += Vector3.right;
				MoveDirection += Vector3.right;
			}


			InputDirection = InputDirection.normalized;
			MoveDirection = MoveDirection.normalized;
		}


		if (!joystickHasTouchedInThisScene)
			return;

		forward = Camera.main.transform.TransformDirection(Vector3.forward); forward.y = 0; forward = forward.normalized;
		// Right is forward rotated 90 degrees clockwise about y: a forward of (0,0,1) gives a
		// right of (1,0,0).
		right = new Vector3(forward.z, 0, -forward.x);
		v = InputDirection.y; h = InputDirection.x;

		// Moving 10% of the way each frame smooths direction changes toward the camera-relative
		// input.
		targetDirection = Vector3.Lerp(targetDirection, h * right + v * forward, 0.1f);
		if (targetDirection != Vector3.zero)
		{
			// Below 90% of walkSpeed the facing snaps to the target; otherwise it turns at most 50
			// degrees per second.
			if (moveSpeed < walkSpeed * 0.9)
			{
				moveDirection = targetDirection.normalized;
			}
			else
			{
				moveDirection = Vector3.RotateTowards(moveDirection, targetDirection, 50 * Mathf.Deg2Rad * Time.deltaTime, 1000);
				moveDirection = moveDirection.normalized;
			}
		}


		if (InputDirection.magnitude < 0.001f)
		{
			// With no input the last facing is kept; the initial (10000,0,0) faces +x.
			playerTransform.rotation = Quaternion.LookRotation(lastMoveDirection);
		}
		else
		{
			playerTransform.rotation = Quaternion.LookRotation(moveDirection);
			lastMoveDirection = moveDirection;
		}



		if (InputDirection.magnitude < 0.001f)
		{
			Player.RendererController.Animator.speed = 1;
		}
		else
		{
			// Speed is 5 times the input magnitude plus 0.2, so full input gives 6 units per
			// second; SimpleMove applies gravity itself.
			characterController.SimpleMove(moveDirection * MoveSpeedRate * (InputDirection.magnitude + 0.2f));
			// Animator playback speed is clamped to 0.8–1.1 while moving.
			Player.RendererController.Animator.speed = Mathf.Clamp( InputDirection.magnitude, 0.8f, 1.1f);

		}

		Player.RendererController.Animator.SetFloat("RunSpeed", InputDirection.magnitude);
	}

	/// <summary>
	/// Returns the yaw in degrees clockwise from +z: (1,0,0) gives 90, (0,0,-1) gives 180 and
	/// (-1,0,0) gives -90. The raw components go straight to Asin and Acos, so the input should be
	/// a unit vector in the xz plane.
	/// </summary>
	public static float DirectionToDegree(Vector3 direction)
	{
		if (direction.x > 0)
		{
			if (direction.z >= 0)
				return Mathf.Asin(direction.x) * 180.0f / Mathf.PI;
			else
				return 180 - Mathf.Asin(direction.x) * 180.0f / Mathf.PI; 
		}
		else if (direction.x < 0)
		{
			if (direction.z >= 0)
				return -Mathf.Acos(direction.z) * 180.0f / Mathf.PI;
			else
				return -90 - Mathf.Asin(-direction.z) * 180.0f / Mathf.PI; 
		}
		else
		{
			if (direction.z >= 0)
				return 0;
			else
				return 180; 
		}
	}
}
