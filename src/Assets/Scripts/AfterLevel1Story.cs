/*
 * Story screen after the first level; its centred Continue button loads the Level2 scene.
 */
using UnityEngine;

public class AfterLevel1Story : MonoBehaviour {

	public void OnGUI() {
        Debug.Log ("Showing Level1 Story Screen");

        if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 100, 200, 50), "Continue...")) {
            Application.LoadLevel("Level2");                
			}
    
	}
}
