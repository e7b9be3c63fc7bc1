/*
 * Reports whether the device is an iPad, which always reads false.
 */
using UnityEngine;

public class Device
{
    public static bool isIpad
    {
        get
        {
            return false;
        }
    }
}
