using UnityEngine;

/// <summary>
/// Travels once from startMarker1 to endMarker1 at speed units per second and stays at the end,
/// since Lerp clamps the fraction.
/// </summary>
public class Move : MonoBehaviour {

    //Start Position
	public Transform startMarker1;
	//End Position
	public Transform endMarker1;
	// Movement Speed
	public float speed = 1.0F;
	// Keeping track of time
	private float startTime;
	private float journeyLength1;
    private float journeyLength2;
    public AudioClip[] audioclips;

    // Use this for initialization
    void Start () {
        // Keeping track of time
        startTime = Time.time;

        // Calculate the expected journey length using the distance between the 2 start and end positions
        journeyLength1 = Vector3.Distance(startMarker1.position, endMarker1.position);
        // Start runs only on first enable, so this sound plays once. Time.time keeps running while
        // disabled, so re-enabling jumps to the position for all the time elapsed.
        SoundController(0);
	}
	
	// Update is called once per frame
	void Update () {
        //Distance Moved = time * speed
        float distCovered = (Time.time - startTime) * speed;

        // Fraction of distance moved equals distance traveled so far divided by total distance
        float fracJourney = distCovered / journeyLength1 ;

        //Applying Smoothing to Journey with Lerp
        transform.position =Vector3.Lerp(startMarker1.position, endMarker1.position, fracJourney);
        //Using the above Fracjourney number to determine how far to travel between the two values of start and end position
	}
    void SoundController(int soundNum)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = audioclips[soundNum];
        source.Play();
    }
}
