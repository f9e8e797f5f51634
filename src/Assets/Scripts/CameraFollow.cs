using UnityEngine;

public class CameraFollow : MonoBehaviour {

    //Finds Arnie object and holds his position in the arnie variable
    public GameObject Arnie;
	Vector3 offset;
    public float damping;
    public float mouseLookSpeed = 5f;
    
    void Start () {
        //Takes the position of the camera and subtracts it from arnie to find our initial offset
        //which is carried throughout the game
            offset = transform.position - Arnie.transform.position;      
    }
	/// <summary>
	/// Runs after movement in Update, so the camera trails this frame's position. Each frame closes
	/// deltaTime times damping of the gap: damping 5 at 60 fps covers about 8%, and damping 0 never
	/// moves.
	/// </summary>
	void LateUpdate(){
        // Taking Arnies position and adding the offset so object smoothly moves towards destination
        Vector3 desiredPosition = Arnie.transform.position + offset; 

        //Applying smoothing to finalposition using interpolation by moving gradually towards arnie
        Vector3 position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime * damping);

        //Finally position is applied
        transform.position = position;       
	}
	
	
}
