/*
 * Moves forward or back and turns from the axis inputs, scaled by frame time. Holding space sets
 * the animator's `isFlying` flag and lifts the object. When the `CharacterController` is not
 * grounded, the object sinks a fixed amount each frame.
 */
using System.IO.IsolatedStorage;
using System.Security.AccessControl;
using UnityEngine;

public class Flight : MonoBehaviour
{
    public float speed = 10.0f;
    public float rotationSpeed = 100.0f;
    Animator anim;
    private CharacterController characterController_GroundDetector;

    void Start()
    {
        anim = GetComponent<Animator>();
        characterController_GroundDetector = GetComponent<CharacterController>();
    }


    void Update()
    {
        float translation = (Input.GetAxis("Vertical") * speed);
        float rotation = Input.GetAxis("Horizontal") * rotationSpeed;
        translation *= Time.deltaTime;
        rotation *= Time.deltaTime;
        transform.Translate(0, 0, translation);
        transform.Rotate(0, rotation, 0);

        if (Input.GetKey("space"))
        {
            anim.SetBool("isFlying", true);
            // Not scaled by `deltaTime`, so this lifts one local unit per frame while space is
            // held.
            transform.Translate(0, 1, 0);
        }

        // When grounded, the turn is applied a second time, so turning on the ground is twice as
        // fast as in the air.
        if (characterController_GroundDetector.isGrounded)
        {
            transform.Rotate(0, rotation, 0);
        }
        else if (!characterController_GroundDetector.isGrounded)
        {
            transform.Translate(0, -0.05f, 0);
        }
    }
}
