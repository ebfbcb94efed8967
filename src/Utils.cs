/*
 * Scales positions given for an 800x480 reference layout to the current screen size; getX and
 * percX, and getY and percY, compute the same values.
 */
using UnityEngine;

public class Utils
{

    public Utils ()
    {
    }

    public static float getX (float valX)
    {
        // The multiply and divide by 100 cancel out. Example: 400 on a 1280-wide screen gives 640.
        float x = (((valX / 800) * 100) / 100) * Screen.width;
        return x;
    }

    public static float getY (float valY)
    {
        float y = (((valY / 480) * 100) / 100) * Screen.height;
        return y;
    }

    public bool isBackKeyPressed ()
    {
        return Input.GetKeyDown (KeyCode.Escape);
    }


    public static float percX (float valX)
    {
        float x = (((valX / 800) * 100) / 100) * Screen.width;
        return x;
    }


    public static float percY (float valY)
    {
        float y = (((valY / 480) * 100) / 100) * Screen.height;
        return y;
    }


}
