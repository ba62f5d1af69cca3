using UnityEngine;

/// <summary>
/// Vibrates the device at game over. Handheld.Vibrate takes no length, so the device vibrates for
/// its own default time whatever is asked.
/// </summary>
public static class vibrate
{
    public static void Vibrate(long milliseconds)
    {
        Handheld.Vibrate();
    }
}
