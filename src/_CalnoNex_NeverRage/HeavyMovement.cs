/*
 * Each frame, reads keyboard and mouse, picks which forward, back, left or right jog is active,
 * turns the transform toward a yaw relative to the main camera, and sets the Animator's Vertical,
 * Horizontal and isShieldUp values. Jog flags persist between frames, so a held direction blocks
 * its opposite.
 */
using UnityEngine;

namespace _CalnoNex_NeverRage
{
	[DisallowMultipleComponent]
	public class HeavyMovement : MonoBehaviour {

		public float turnSmoothTime = 0.2f;
		public float speedSmoothTime = 0.1f;

		Animator animator;
		Transform cameraT;
		/// <summary>
		/// Shared by every SmoothDampAngle call, so all turns continue one smoothing state.
		/// </summary>
		float turnSmoothVelocity;
		
		bool JogBack;
		bool JogForward;
		bool JogLeft;
		bool JogRight;
		bool inCombatMode;

		void Awake()
		{
			JogBack = false;
			JogForward =false;
			JogLeft = false;
			JogRight = false;
			inCombatMode = true;
		}

		void Start()
		{
			// Needs a main camera and an Animator on this object.
			cameraT = Camera.main.transform;

			animator = GetComponent<Animator>();
			animator.SetBool("isInCombat", true);
		}
	
		void Update()
		{
			Vector2 input = new Vector2(Input.GetAxisRaw ("Horizontal"),Input.GetAxisRaw ("Vertical"));
			Vector2 inputDir = input.normalized;

			if (Input.GetKey(KeyCode.S) && !JogForward)
			{
				if (inputDir != Vector2.zero)
				{
					// Only the sign of x matters: x=1 gives 90°, times -0.2 is -18°, so camera yaw
					// 30 gives target 12°.
					float targetRotation = Mathf.Atan2 (inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f+ cameraT.eulerAngles.y;
					transform.eulerAngles = Vector3.up*Mathf.SmoothDampAngle (transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
				}
				JogBack = true;
			}else
			{
				JogBack = false;
			}

			// S is tested first, so it wins if both start together.
			if(Input.GetKey(KeyCode.W) && !JogBack && inputDir != Vector2.zero)
			{
				float targetRotation = Mathf.Atan2 (inputDir.x, inputDir.y) * Mathf.Rad2Deg + cameraT.eulerAngles.y;
				transform.eulerAngles = Vector3.up*Mathf.SmoothDampAngle (transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
				JogForward = true;
			}else
			{
				JogForward = false;
			}
			
			if(JogForward || JogBack)
			{
				animator.SetFloat("Vertical", input.y);
			}else
			if(!JogForward || !JogBack)
			{
				animator.SetFloat("Vertical", 0);
			}
			
			
			// Sideways jogs apply only while neither forward nor back is active.
			if (Input.GetKey(KeyCode.A) && !JogRight  && !JogForward  && !JogBack)
			{
				if (inputDir != Vector2.zero)
				{
					float targetRotation = Mathf.Atan2 (inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f + cameraT.eulerAngles.y;
					transform.eulerAngles = Vector3.up*Mathf.SmoothDampAngle (transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
				}
				JogLeft = true;
			}else
			{
				JogLeft = false;
			}

			if(Input.GetKey(KeyCode.D) && !JogLeft && !JogForward  && !JogBack)
			{
				if (inputDir != Vector2.zero)
				{
					float targetRotation = Mathf.Atan2 (inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f + cameraT.eulerAngles.y;
					transform.eulerAngles = Vector3.up*Mathf.SmoothDampAngle (transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
				}
				JogRight = true;
			}else
			{
				JogRight = false;
			}

			if(JogLeft || JogRight)
			{
				animator.SetFloat("Horizontal", input.x);
			}else
			if(!JogLeft || !JogRight)
			{	
				animator.SetFloat("Horizontal", 0);
			}
			
			// Raised on right-button press, lowered on release.
			if(Input.GetMouseButtonDown(1) && inCombatMode)
			{ 
				animator.SetBool("isShieldUp", true);
			}else 
			if(Input.GetMouseButtonUp(1) || !inCombatMode)
			{
				animator.SetBool("isShieldUp", false);
			}
		}
	}
}
