/*
 * Counts a level timer down each frame, shows it as minutes and seconds on this object's TextMesh,
 * and asks GameplayScript to show game over when it reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeTrialScript : MonoBehaviour
{
    TextMesh mytext;
    bool iscurrenttime;
    public float leveltime;
    /// <summary>
    /// Static, so it is shared by every instance; Start copies leveltime into it.
    /// </summary>
    public static float currenttime;

    void Start()
    {
        iscurrenttime = true;
        mytext = gameObject.GetComponent<TextMesh>();
        currenttime = leveltime;
    }

    void Update()
    {
        if (currenttime >= 0 && iscurrenttime)
        {
            currenttime = currenttime - Time.deltaTime;
            mytext.text = ToMinuteSeconds(currenttime);
        }
        // showgameover clears iscurrenttime, so neither block runs again and game over is
        // requested only once.
        if (currenttime <= 0 && iscurrenttime)
        {
            showgameover();
        }

    }

    string ToMinuteSeconds(float time)
    {
        // Casting before dividing gives whole numbers: 125.7 becomes 125, so 2 minutes and 5
        // seconds, shown as "2 : 05".
        int minutes = (int)time / 60;
        int seconds = (int)time % 60;
        if (seconds < 10)
            return minutes + " : " + "0" + seconds;
        else
            return minutes + " : " + seconds;
    }

    public void showgameover()
    {
        iscurrenttime = false;
        FindObjectOfType<GameplayScript>().ShowGameOver();
    }
}
