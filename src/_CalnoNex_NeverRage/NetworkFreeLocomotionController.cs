using UnityEngine;
using ootii.Input;
using ootii.Actors;

namespace _CalnoNex_NeverRage
{
    /// <summary>
    /// Move works like this. Running ignores input size and targets runSpeed. Walking targets
    /// walkSpeed times the input length, which is 0 or 1 after normalizing. The animator gets
    /// currentSpeed/runSpeed when running and half of currentSpeed/walkSpeed when walking. For
    /// example, walkSpeed 2 at full walk gives 0.5, and runSpeed 6 at full run gives 1. walkSpeed
    /// and runSpeed must be non-zero.
    /// </summary>
    [DisallowMultipleComponent]
    [RequireComponent(typeof(CharacterController))]
    public class NetworkFreeLocomotionController : MonoBehaviour
    {
        /// <summary>
        /// Kept between calls. SmoothDamp moves it toward the target speed over speedSmoothTime.
        /// </summary>
        float currentSpeed;
        HashIDs hashIDs;
        Animator animator;

        // Start is called before the first frame update
        private void Start()
        {
            // Animator and HashIDs are fetched here, so Move must not run before Start.
            animator = GetComponent<Animator>();
            hashIDs = GetComponent<HashIDs>();
        }

        //Function called in the owner client!
        public void Move(Vector2 vector_data, bool isRunning, float runSpeed, float walkSpeed, ref float speedSmoothVelocity, float speedSmoothTime)
        {
            //Get data from player to soley use!

            //Which axis is input being used for this method only!
            Vector2 input = vector_data.normalized;

            //get local information!
            bool running = isRunning;

            //Returning the Magintude of vector and cast it to float originates because running is allowed!
            float targetSpeed = isRunning ? runSpeed : walkSpeed * input.magnitude;

            //Smoothly change the currentSpeed value to the target speed throughout a time.
            currentSpeed = Mathf.SmoothDamp(currentSpeed, targetSpeed, ref speedSmoothVelocity, speedSmoothTime);

            /* currently going through organizing these code which initially was used when the player can be in a weaponmode too.
             * The cross-operator operation gets the floating value of running speed! and for Walkspeed cross-operator operation retrieves a floating value of walkspeed+0.5!
             * Example? what will it do? + Will determine why player will rotate on an x-direction the way they do.
             * Well its speed essentially what speed it'll plot the rotation according to your input for instance if running is true then it'll be set at 6f if player is in directional angle of 100 let's say it'll plot it according to running speed
             * Its the amount of power it has, so if it was 1f and you input it'll run at a speed of 8f but then rotate you with the power of 1 effected along the movement of 8f speed. Do you see? 
             * The amount of power in the animation to play while rotation when a direction has been chosen to move at a specific speed.
             */
            
            //What variable has the floating value
            //Now this process will determin how quickly the animation plays and if not, based once again on whatever the user inputs key of direction one of the 8 axis, now these
            //are not axis key, but axis directions that correspond to a designated 3way 8linear animations.
            //So therefore, if the player is running, it will cast off a float value [deciding what is running in animator for thirdperson when speed>0.5f(stop)], because speed will remain constant from 0.0 to 1.0 by default of the system that sets it's parameter as is, hence two conditions: !above 0.5f is walk animation, and above is stop and below back to run!
            //This value is later send to animator to check which animation it needs to play, so its speed will play its animation accordingly to the animation.
            float animationSpeedPercentage = running ? currentSpeed / runSpeed : currentSpeed / walkSpeed * .5f;


            //... and finally tell the animator what the animation speed should be to make them move with the speed and pace.
            //and inside the animator.cs for thrirdperson movement do we decide what the exact animation should be defined.
            animator.SetFloat(hashIDs.freeLocomotion_State_MovementSpeed_Float, animationSpeedPercentage, speedSmoothTime, Time.deltaTime);
        }

        

        
    }
}
