/*
 * Reports session progression to GameAnalytics: a start on load, a completed pause and a start on
 * resume, and a completion on quit.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class ReportAnalytics : MonoBehaviour
{
    /// <summary>
    /// Set on pause so a later unpause sends a resume event, and only if a pause was recorded
    /// first.
    /// </summary>
    bool isGamePause;
    void Start()
    {
        GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start,"GameStart");
    }
    void OnApplicationPause(bool isPause)
    {
        if(isPause)
        {
            isGamePause=isPause;

            GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete,"GamePaused");
        }
        else if(isGamePause)
        {
            // Clears the flag, so a repeated unpause callback sends no second resume.
            isGamePause=isPause;
            GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start,"GameResume");   
        }

    }
    void OnApplicationQuit()
    {
        GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete,"GameQuit");
    }


}
