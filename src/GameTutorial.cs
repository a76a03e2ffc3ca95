/*
 * Runs the level 1 tutorial as a chain of messages in Inst, and does nothing on other levels. Each
 * panel method reacts only when count matches its step and nextMsg is true. It then unpauses time,
 * hides the message on screen and starts ShowNextMsg. After the delay, that coroutine pauses time
 * again and shows the next message, or shows p2 once count reaches 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameTutorial : MonoBehaviour {

    public GameObject[] Inst;
    public GameObject MsgPanel;
    /// <summary>
    /// Number of messages shown so far; Inst[count - 1] is the one currently on screen.
    /// </summary>
    int count;

    public GameObject p2;
    /// <summary>
    /// Cleared while ShowNextMsg is waiting, so repeated presses cannot start a second wait or skip
    /// a step.
    /// </summary>
    bool nextMsg = true;
    void Start () {
        if (Preferences.Instance.Level == 1)
        {
            Inst[count].SetActive(true);
            count++;
            p2.SetActive(false);
        }
    }
	

    #region For Display Messages
    public void MainPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 1)
        {
            Debug.Log("Race Panel");
            // WaitForSeconds runs on scaled time, so time must be running again or the coroutine
            // would never resume.
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            // Trace: count 1, this hides Inst[0], waits 1 s, then shows Inst[1] and count becomes
            // 2, enabling RacePanel.
            StartCoroutine(ShowNextMsg(1));
        }

    }
    public void RacePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 2)
        {
            Debug.Log("Race Panel");
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            // Shows Inst[2] after 5 s, so LeftPanel (count 3) comes next, then RightPanel (count
            // 4).
            StartCoroutine(ShowNextMsg(5));
        }

    }
    public void BackPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 5)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            // Reached at count 5. After 3 s ShowNextMsg takes the count == 5 branch, so p2 appears
            // instead of another message.
            StartCoroutine(ShowNextMsg(3));
        }

    }
    public void LeftPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 3)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));
        }

    }
    public void RightPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 4)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(5));
        }

    }
    public void TimePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 6)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            Debug.Log("Changed");
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));
        }
    }
    public void PausePanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 7)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));
        }
    }
    public void GoodLuckPanel()
    {
        if (Preferences.Instance.Level == 1 && nextMsg == true && count == 8)
        {
            Time.timeScale = 1;
            Inst[count - 1].SetActive(false);
            nextMsg = false;
            StartCoroutine(ShowNextMsg(2));
        }
    }
    IEnumerator ShowNextMsg(int t)
    {
        yield return new WaitForSeconds(t);
        // At count 5 nothing is incremented and nextMsg stays false. Any other count indexes
        // Inst[count], so Inst needs more than count elements.
        if (count != 5)
        {
            Time.timeScale = 0;
            Inst[count].SetActive(true);
            count++;
            nextMsg = true;
        }
        else if (count == 5)
        {
            p2.SetActive(true);
            print("level1 complete");
        }
    }
    #endregion
}
