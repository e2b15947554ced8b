/*
 * Each frame the object not yet exactly at `endPosition` is moved toward it. `Vector3.Lerp` runs
 * from its current position by a fraction that grows with time since `timeStartedLerping`.
 */
using UnityEngine;

public class LerpingPosition : MonoBehaviour
{
    public bool shouldLerp;
    public float timeStartedLerping;
    public float lerpTime;
    public Transform endPosition;
    public Vector2 startPosition;

    void Start()
    {
        shouldLerp = true;
    }


    void Update()
    {
        // While away from the target the object moves on every frame.
        if (transform.position != endPosition.transform.position)
        {
            shouldLerp = true;
        }
        else
        {
            shouldLerp = false;
        }
        if (shouldLerp)
        {
            // The current position is passed as the start, so each step covers a share of the
            // remaining distance.
            transform.position = Lerp(transform.position, endPosition.transform.position, timeStartedLerping, lerpTime);
        }

    }
    public Vector3 Lerp(Vector3 startPosition, Vector3 endPosition, float lerpStartTime, float endPositionAfterLerp = 1)
    {

        float timeSinceStarted = Time.time - lerpStartTime;
        // Divides by the `lerpTime` field, not the last parameter. Once `Time.time -
        // lerpStartTime` reaches `lerpTime`, `Vector3.Lerp` clamps the fraction to 1 and the
        // object lands on the target.
        float percentageComplete = timeSinceStarted / lerpTime;

        var result = Vector3.Lerp(startPosition, endPosition, percentageComplete);

        return result;
    }


}
