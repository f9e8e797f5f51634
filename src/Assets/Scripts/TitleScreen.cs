/*
 * Title screen with a black-backed credits bar and a PLAY button that loads the IntroStory scene.
 */
using UnityEngine;

public class TitleScreen : MonoBehaviour {

    public void OnGUI() {
        Debug.Log ("Showing Title Screen");
        
        GUI.backgroundColor = Color.black;
        // Its click result is ignored, so it only acts as a label.
        GUI.Button (new Rect (Screen.width / 2 - 250, Screen.height / 2 + 50, 500, 40), "By  Alex Doe, Sam Roe, Jordan Poe, Casey Loe");
        
        if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 100, 200, 50), "PLAY")) {
            Application.LoadLevel("IntroStory");
        }

    }
}
