/*
 * Story screen after the second level; its centred Main Menu button returns to the MainMenu scene.
 */
using UnityEngine;

public class AfterLevel2Story : MonoBehaviour {

	public void OnGUI() {
        Debug.Log ("Showing Level2 Story Screen");

        if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 100, 200, 50), "Main Menu")) {
			        Application.LoadLevel("MainMenu");          
		}
    
	}
}
