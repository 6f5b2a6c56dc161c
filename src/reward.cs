using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grants one reward message per 24 hours from the last start or claim.
/// </summary>
public class reward : MonoBehaviour //rewards
{
    private bool today;
    public Text rewardtxt;
    private System.DateTime expiryTime;

    void Start()
    {
        ScheduleTimer();
    }
    void Update()
    {
        // On expiry the claim flag clears and a new 24-hour window begins.
        if (System.DateTime.Now >= expiryTime)
        {
            today = false;
            ScheduleTimer();
        }
    }

    void ScheduleTimer() //one reward every day, reset at current time
    {
        System.DateTime now = System.DateTime.Now;
        // Window is measured from now, not from midnight.
        expiryTime = now.AddDays(1);
    }

    public void OnMouseClick()
    {
        // Only the first click in a window grants the reward; the claim restarts the 24-hour wait.
        if (System.DateTime.Now < expiryTime && today == false) //checks if past reward time and if already clicked
        {
            today = true;
            rewardtxt.text = "Here is your daily reward of happiness!"; //changing text in rewards section
            ScheduleTimer();
        }
        else if (today == true)
        {
            rewardtxt.text = "You already got your daily reward of happiness!";
        }
    }

}
