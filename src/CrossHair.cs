/*
 * Draws `image` on each GUI pass at this object's screen position, shifted up by `lookHeight`,
 * which `LookHeight` accumulates but keeps within `minAngle` to `maxAngle`.
 */
using UnityEngine;

public class CrossHair : MonoBehaviour
{
    [SerializeField] private Texture2D image;
    [SerializeField] private int size;
    [SerializeField] private float maxAngle;
    [SerializeField] private float minAngle;

    private float lookHeight = 0;

    public void LookHeight(float value)
    {
        lookHeight += value;
        // A step that would leave the range is undone: with `maxAngle` 30 and `lookHeight` 28,
        // adding 5 gives 33, so it returns to 28.
        if (lookHeight > maxAngle || lookHeight < minAngle)
        {
            lookHeight -= value;
        }
    }

    private void OnGUI()
    {
        Vector3 target = Camera.main.WorldToScreenPoint(transform.position);
        // Screen points count y upward from the bottom while GUI rectangles count downward from
        // the top, so y is flipped.
        target.y = Screen.height - target.y;
        GUI.DrawTexture(new Rect(target.x, target.y - lookHeight, size, size), image);
    }
}
