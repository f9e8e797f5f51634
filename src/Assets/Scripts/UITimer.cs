/*
 * Counts timeLeft down each frame, shows whole seconds in timerText, and reloads the current scene
 * once it drops below zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITimer : MonoBehaviour {
    public Text timerText;
    private int timerInt;
	public float timeLeft = 60f;
    // Use this for initialization
    void Start(){
	}
	public void TimeIncrement()
	{
		timeLeft += 10f;
	}
	void Update () {
        timeLeft -= Time.deltaTime;
        // The cast truncates, so 59.6 shows as 59.
        timerInt = (int)timeLeft;
        timerText.text = timerInt.ToString();
        if (timeLeft < 0f)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
		}
	

}
