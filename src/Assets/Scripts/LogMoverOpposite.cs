using UnityEngine;

/// <summary>
/// Mirror of LogMover: travels toward smaller x first, so the end marker must lie at smaller x than
/// the start. Turning swaps the marker positions so the Lerp always runs from start to end.
/// </summary>
public class LogMoverOpposite : MonoBehaviour
{

    public float speedLog = 1.0F;
    public Transform startMarker1Log;
    public Transform endMarker1Log;
    Vector3 startPosition;
    Vector3 endPosition;
    private float startTimeLog;
    private float journeyLength1Log;
    public bool flipped;

    // Use this for initialization
    void Start()
    {
        flipped = false;
        endPosition = endMarker1Log.transform.position;
        startPosition = startMarker1Log.transform.position;
        // Keep a note of the time the movement started.
        startTimeLog = Time.time;

        // Calculate the journey length.
        journeyLength1Log = Vector3.Distance(startMarker1Log.position, endMarker1Log.position);
    }

    // Update is called once per frame
    void Update()
    {
        //Distance moved = time * speed.
        float distCovered = (Time.time - startTimeLog) * speedLog;

        // Fraction of journey completed = current distance divided by total distance.
        float fracJourney = distCovered / journeyLength1Log;



        if (flipped == true)
        {
            // Vector3.Lerp clamps the fraction to 1, so the log waits at the end until the x check
            // below fires.
            transform.position = Vector3.Lerp(startMarker1Log.position, endMarker1Log.position, fracJourney);
        }
        else
        {
            // Set our position as a fraction of the distance between the markers.
            transform.position = Vector3.Lerp(startMarker1Log.position, endMarker1Log.position, fracJourney);
        }
        if (flipped == true)
        {
            if (transform.position.x >= endMarker1Log.transform.position.x - 0.01)
            {
                Debug.Log("reflipped");
                flipped = false;
                startTimeLog = Time.time;
                endMarker1Log.transform.position = endPosition;
                startMarker1Log.transform.position = startPosition;
                journeyLength1Log = Vector3.Distance(startMarker1Log.position, endMarker1Log.position);
            }
        }

        if (flipped == false)
        {

            if (transform.position.x <= endMarker1Log.transform.position.x + 0.01)
            {
                Debug.Log("flipped");
                flipped = true;
                startTimeLog = Time.time;
                // This moves the marker objects themselves, so anything else using them sees them
                // swapped.
                endMarker1Log.transform.position = startPosition;
                startMarker1Log.transform.position = endPosition;
                journeyLength1Log = Vector3.Distance(startMarker1Log.position, endMarker1Log.position);
            }
        }
    }
}
