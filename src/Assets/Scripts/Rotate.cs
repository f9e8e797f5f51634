using UnityEngine;

public class Rotate : MonoBehaviour {


    //Simple rotate script with around a vector 3 axis with a multipler of 90 to increase speed
    void Update () {
        // 90 degrees per second about y, a full turn every 4 seconds.
        transform.Rotate(Vector3.up * 90 * Time.deltaTime);
	}
}
