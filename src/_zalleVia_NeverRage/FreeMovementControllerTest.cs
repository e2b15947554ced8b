/*
 * Drives a character each frame in two modes, switched by releasing E. The free mode turns the
 * body toward the camera-relative input direction and translates it forward at a smoothed walk or
 * run speed. The combat stance has separate forward/back and strafe branches. Jog flags carried
 * between frames decide which key wins when opposing keys are held, and both modes feed Animator
 * parameters (Vertical, Horizontal, freeStateMovementSpeed, isInCombat, ShieldUp).
 */
using UnityEngine;

namespace _zalleVia_NeverRage
{
    public class FreeMovementControllerTest : MonoBehaviour
    {
        // References
        public GlobalPlayer globalPlayer;
        private Animator animator;
        public Transform cameraT;

        /// <summary>
        /// SmoothDamp state passed by ref; it must persist between frames for the damping to stay
        /// continuous, and both modes share turnSmoothVelocity and speedSmoothVelocity.
        /// </summary>
        float turnSmoothVelocity;
        float speedSmoothVelocity;
        float currentSpeed;

        public float walkSpeed = 2;
        public float runSpeed = 6;
        public float turnSmoothTime = 0.2f;
        public float speedSmoothTime = 0.1f;
        /// <summary>
        /// Read once from the project's gravity; with Unity's default of -9.81, velocityY drops by
        /// about 0.16 per frame at 60 fps.
        /// </summary>
        readonly float gravity = Physics.gravity.y;
        /// <summary>
        /// Strafe speed for the combat A/D branches, separate from walkSpeed; at 0 the sideways
        /// Move carries only gravity.
        /// </summary>
        [SerializeField] protected float movementSpeed;

        CharacterController charController;
        /// <summary>
        /// Accumulated every frame, but it reaches the CharacterController only through the strafe
        /// branches' Move calls.
        /// </summary>
        protected float velocityY;

        // Controls
        bool JogBack;
        bool JogForward;
        bool JogLeft;
        bool JogRight;
        public bool inCombatMode;
        public bool outOfCombatMode;

        /// <summary>
        /// Clears the jog and combat flags before Start; outOfCombatMode keeps whatever the
        /// Inspector set.
        /// </summary>
        private void Awake()
        {
            JogBack = false;
            JogForward = false;
            JogLeft = false;
            JogRight = false;
            inCombatMode = false;
        }

        // Use this for initialization
        void Start()
        {
            if (globalPlayer == null)
            {
                globalPlayer = GetComponent<GlobalPlayer>();
            }

            // Always replaces any Inspector-assigned camera with the one tagged MainCamera;
            // Camera.main is null when none is tagged.
            cameraT = Camera.main.transform;
            animator = GetComponent<Animator>();
            charController = GetComponent<CharacterController>();
                   
        }

        // Update is called once per frame
        void Update()
        {
            // Apply gravity
            velocityY += gravity * Time.deltaTime;


            // isGrounded reflects the last Move call, so this clamp only takes effect after a
            // strafe Move has touched ground; it stops velocityY growing while standing.
            if (charController.isGrounded && velocityY < 0)
            {
                velocityY = 0;
            }


            Vector2 input = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
            // Normalizing gives any nonzero input length 1, so diagonals are no faster: (1,1)
            // becomes about (0.707,0.707), and inputDir.magnitude is 1 with input and 0 without.
            Vector2 inputDir = input.normalized;
            Vector2 inputNew = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));

            #region ComatMode

            // Control player when in combat mode
            if (inCombatMode)
            {
                // The stance jogs at walking speed, smoothed like the free mode's speed.
                currentSpeed = Mathf.SmoothDamp(currentSpeed, walkSpeed * inputDir.magnitude, ref speedSmoothVelocity, speedSmoothTime);

                #region Jog Forward and backwards management
                // JogForward still holds last frame's value here, so S is ignored for one frame
                // after W moved the player; once JogBack is set, W is blocked below.
                if (Input.GetKey(KeyCode.S) && !JogForward == true)
                {

                    // Atan2(x*0.5, 0) gives ±90° for any nonzero x and 0 when x is 0, so after
                    // ×-0.2 the target is camera yaw -18° with D, +18° with A, or the camera yaw
                    // itself with S alone; the body then backs along its new forward axis.
                    if (inputDir != Vector2.zero)
                    {
                        // Turn with player through the camera
                        float targetRotation = Mathf.Atan2(inputDir.x * 0.5f,0) * Mathf.Rad2Deg * -0.2f + cameraT.eulerAngles.y;

                        // Changes where the player is looking/transform
                        transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);

                        // Move player backwards
                        transform.Translate(-transform.forward * currentSpeed * Time.deltaTime, Space.World);
                    }


                    // Set even when inputDir is zero, as with S and W held together cancelling the
                    // axis, which still blocks W below.
                    JogBack = true;


                }
                else
                {
                    JogBack = false;
                }

                // W only counts while S is not held.
                if (Input.GetKey(KeyCode.W) && JogBack == false && inputDir != Vector2.zero)
                {

                    // Turn with player through the camera
                    float targetRotation = Mathf.Atan2(inputDir.x, inputDir.y) * Mathf.Rad2Deg + cameraT.eulerAngles.y;

                    // Changes where the player is looking/transform
                    transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);

                    // Move player forwards
                    transform.Translate(transform.forward * currentSpeed * Time.deltaTime, Space.World);

                    JogForward = true;

                }
                else
                {
                    JogForward = false;
                }


                // Vertical
                if (JogForward == true || JogBack == true)
                {
                    // input.y is the raw axis, so the parameter is -1 while backing with S and 1
                    // going forward with W.
                    animator.SetFloat("Vertical", input.y);
                }
                else if (JogForward == false || JogBack == false)
                {
                    // Reached only when neither flag is set, so the parameter returns to 0 as soon
                    // as jogging stops.
                    animator.SetFloat("Vertical", 0);
                }
                #endregion


                #region Jog Left and Right Management

                // Strafing needs forward and back idle this frame. A checks JogRight from the
                // previous frame, while D below checks JogLeft from this frame, so with both held
                // the key already moving keeps control; starting from idle, A wins.
                if (Input.GetKey(KeyCode.A) && !JogRight == true && !JogForward && !JogBack)
                {

                    if (inputDir != Vector2.zero)
                    {
                        // Turn with player through the camera
                        float targetRotation = Mathf.Atan2(inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f + cameraT.eulerAngles.y;

                        // Changes where the player is looking/transform
                        transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);

                        //Move Player Sideways

                        Vector3 sidewaysInput = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
                        // Maps the smoothed horizontal axis onto the body's current right axis in
                        // world space; gravity is then added so the CharacterController keeps
                        // settling onto the ground.
                        sidewaysInput = transform.TransformDirection(sidewaysInput);
                        Vector3 moveVector = sidewaysInput * movementSpeed + Vector3.up * velocityY;

                        // Move scales by deltaTime and resolves collisions; with movementSpeed 3
                        // and axis 1 at 60 fps the body shifts 0.05 units sideways per frame.
                        charController.Move(moveVector * Time.deltaTime);
                    }

                    JogLeft = true;

                }
                else
                {
                    JogLeft = false;
                }


                if (Input.GetKey(KeyCode.D) && !JogLeft == true && !JogForward && !JogBack)
                {

                    if (inputDir != Vector2.zero)
                    {
                        // Turn with player through the camera
                        float targetRotation = Mathf.Atan2(inputDir.x * 0.5f, 0) * Mathf.Rad2Deg * -0.2f + cameraT.eulerAngles.y;

                        // Changes where the player is looking/transform
                        transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);

                        //Move Player Sideways

                        Vector3 sidewaysInput = new Vector3(Input.GetAxis("Horizontal"), 0f, 0f);
                        sidewaysInput = transform.TransformDirection(sidewaysInput);
                        Vector3 moveVector = sidewaysInput * movementSpeed + Vector3.up * velocityY;

                        charController.Move(moveVector * Time.deltaTime);
                    }
                    
                    JogRight = true;

                }
                else
                {
                    JogRight = false;
                }


                // Horizontal
                if (JogLeft == true || JogRight == true)
                {
                    // Raw value, so -1 while strafing with A and 1 with D.
                    animator.SetFloat("Horizontal", input.x);
                }
                else if (JogLeft == false || JogRight == false)
                {
                    animator.SetFloat("Horizontal", 0);
                }


                #endregion

            }
            #endregion

            #region OutOfCombatMode

            // Control player when NOT in combat mode
            if (!inCombatMode)
            {
                // Set rotation of player with camera and the direction of player
                if (inputDir != Vector2.zero)
                {
                    // Turn with player through the camera
                    float targetRotation = Mathf.Atan2(inputDir.x, inputDir.y) * Mathf.Rad2Deg + cameraT.eulerAngles.y;

                    // Changes where the player is looking/transform
                    transform.eulerAngles = Vector3.up * Mathf.SmoothDampAngle(transform.eulerAngles.y, targetRotation, ref turnSmoothVelocity, turnSmoothTime);
                }


                // Speed animation management
                bool running = Input.GetKey(KeyCode.LeftShift);
                // With walkSpeed 2 and runSpeed 6, held input plus Left Shift targets 6 and no
                // input targets 0; currentSpeed eases there over about speedSmoothTime, the body
                // translates along its turned forward axis, and the animation parameter gets 0.5
                // for walking or 1 for running.
                float targetSpeed = ((running) ? runSpeed : walkSpeed) * inputDir.magnitude;

                // Smooth the movement speed
                currentSpeed = Mathf.SmoothDamp(currentSpeed, targetSpeed, ref speedSmoothVelocity, speedSmoothTime);

                // Move player forwards
                transform.Translate(transform.forward * currentSpeed * Time.deltaTime, Space.World);


                // Free state movement speed animation management
                float animationSpeedPercent = ((running) ? 1 : .5f) * inputDir.magnitude;

                // Free state local movement animations
                animator.SetFloat("freeStateMovementSpeed", animationSpeedPercent, speedSmoothTime, Time.deltaTime);

            }

            #endregion





            // Controls If not in combat
            if (Input.GetKeyUp(KeyCode.E) && !inCombatMode)
            {
                // Toggles on E release; the else-if keeps a single release from flipping the mode
                // twice in one frame.
                inCombatMode = true;
                animator.SetBool("isInCombat", true);

            }
            else if (Input.GetKeyUp(KeyCode.E) && inCombatMode)
            {
                // Leaving combat also clears ShieldUp in the check below during this same frame.
                inCombatMode = false;
                animator.SetBool("isInCombat", false);
            }



            // Controls If in combat
            if (Input.GetMouseButtonDown(1) && inCombatMode)
            {
                // Set only on the press frame; it stays true while held because nothing resets it
                // until release.
                animator.SetBool("ShieldUp", true);
            }
            else if (Input.GetMouseButtonUp(1) || !inCombatMode)
            {
                animator.SetBool("ShieldUp", false);
            }

        }


    }
}
