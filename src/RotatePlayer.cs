/*
 * Tilts the object about x and reports that tilt in the range -180 to 180.
 */
using UnityEngine;

public class RotatePlayer : MonoBehaviour
{
    public void SetRotation(float amount)
    {
        transform.eulerAngles = new Vector3(transform.eulerAngles.x - (amount), transform.eulerAngles.y, transform.eulerAngles.z);
    }
    public float GetAngle()
    {
        return CheckAngle(transform.eulerAngles.x);
    }

    public float CheckAngle(float value)
    {
        // Examples: 350 gives 170, which is positive, so it returns -10; 30 gives -150, so it
        // returns 30; 180 returns 180.
        float angle = value - 180;
        if (angle > 0)
        {
            return angle - 180;
        }
        return angle + 180;
    }
}
