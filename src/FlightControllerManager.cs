/*
 * Drives a `CharacterController`. `Start` replaces the inspector speeds with fixed values. Each
 * frame builds a velocity from vertical input, sets an upward speed while space is held, subtracts
 * gravity, turns from horizontal input and moves.
 */
using UnityEngine;

public class FlightControllerManager : MonoBehaviour
{
   public float speed;
        public float rotateSpeed;
        public float jumpSpeed;
        public float gravity;
        private CharacterController characterController;
        private int jumps;
        private bool Fly;

        private Vector3 moveDirection = Vector3.zero;
        void Start()
        {
            speed = 6.0f;
            rotateSpeed = 6.0f;
            jumpSpeed = 8.0f;
            gravity = 20.0f;
            characterController = GetComponent<CharacterController>();
        }

        void Update()
        {
            // `Fly` is cleared every frame, so the branch below depends only on `isGrounded`.
            Fly = false;
            if (characterController.isGrounded && !Fly)
            {
                // On the ground the vertical part starts at zero each frame, so fall speed does
                // not build up.
                moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection *= speed;
                Debug.Log("grounded");
            }
            else
            {
                // In the air the previous vertical velocity is kept, so gravity accumulates across
                // frames.
                moveDirection = new Vector3(0, moveDirection.y, Input.GetAxisRaw("Vertical"));
               
                moveDirection = transform.TransformDirection(moveDirection);
                // Only x and z are scaled; y stays in its own units.
                moveDirection.x *= speed;
                moveDirection.z *= speed; 
            }




            if (Input.GetKey(KeyCode.Space))
            {
                moveDirection.y = jumpSpeed;
            }


            // Turns by the raw axis value (-1, 0 or 1) in degrees per frame; `rotateSpeed` is not
            // applied.
            transform.Rotate(0, Input.GetAxisRaw("Horizontal"), 0);


            // At 60 fps, gravity 20 removes about 0.33 per frame, so a `jumpSpeed` of 8 falls to
            // zero about 0.4 s after space is released.
            moveDirection.y -= gravity * Time.deltaTime;
            characterController.Move(moveDirection * Time.deltaTime);
        }
}
