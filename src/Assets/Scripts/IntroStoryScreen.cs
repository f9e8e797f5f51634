using UnityEngine;

public class IntroStoryScreen : MonoBehaviour {

    //Display Story
    public void OnGUI() {
        Debug.Log ("Showing Intro Story Screen");

        // The button sits 100 pixels below screen centre, 200 wide and centred.
        if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 100, 200, 50), "Continue...")) {
            Application.LoadLevel("Level1");
            //Continue to first level when story reading complete         
        }
    
	}
}
