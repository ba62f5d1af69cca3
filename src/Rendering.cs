/*
 * Sets frame pacing and quality once at start: 30 fps, no anti-aliasing, shadows tuned only for
 * quality levels 0 and 5, and a screen that never sleeps.
 */
using UnityEngine;

public class Rendering : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Application.targetFrameRate = 30;
        // Vsync must be off for targetFrameRate to take effect.
        QualitySettings.vSyncCount = 0;
        QualitySettings.antiAliasing = 0;
        if (QualitySettings.GetQualityLevel()== 0)
        {
            QualitySettings.shadowCascades = 0;
            QualitySettings.shadowDistance = 15;
        }
        else if(QualitySettings.GetQualityLevel()==5)
        {
            QualitySettings.shadowCascades = 2;
            QualitySettings.shadowDistance = 70;
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }

   
}
