/*
 * Bundles a user ID with keyboard vertical and horizontal axis values and mouse x and y values, as
 * serializable plain classes nested as fields.
 */
using UnityEngine;

[System.Serializable]
public class UserKeyBoardMouseInput_Emitter_Template
{

    public string UserID;

    public AxisInput UserKeyboard_Axis_Input;

    public MouseInput UserMouseInput;
}

[System.Serializable]
public class AxisInput
{

    public float Vertical;
    public float Horizontal;
}

[System.Serializable]
public class MouseInput
{

    public float x;
    public float y;
}
