using UnityEngine;
using UnityEngine.UI;

public class ArnieController : MonoBehaviour
{
	public float speed = 100;      // How fast the Player will move
	public float jumpHeight = 250;  // How fast the Player will jump
	public float boostIntensity = 100;
	/// <summary>
	/// Reloading the scene on expiry resets this to its inspector value.
	/// </summary>
	public float timeLeft = 60f;    // Countdown timer counting down from 60 seconds
    private int timerInt;
    private int count;
	private int score;
	private int kills;
    private float boostAmount;
    private Rigidbody rb;
    private bool isGrounded;
    public AudioClip[] audioclips;

    void Start() {
		rb = GetComponent<Rigidbody>();
		boostAmount = 0;
        count = 0;
		score = 0;
		kills = 0;
	}

	void Update(){
        timeLeft -= Time.deltaTime;
        // The cast truncates, so 0.9 seconds left shows as 0.
        timerInt = (int)timeLeft;
        if (timeLeft < 0f)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
		// Boost rises 0.1 every 15 frames, so going from empty to 5 takes about 750 frames. A step
		// can overshoot 5 slightly; the next frame clamps it back.
		if (boostAmount < 5) {
			count++;
            if (count == 15)
            {
                boostAmount += 0.1f;
                count = 0;
            }
		} else if (boostAmount > 5) {
			boostAmount =5;
		}

    }

    void OnGUI()
    {
        // These buttons serve as labels; their click results are ignored.
        GUI.Button(new Rect(0, 0, 150, 50), "Boost Amount: " + (int)boostAmount);
        GUI.Button(new Rect(0, 50, 150, 50), "Seeds Collected: " + score + "/10");
        GUI.Button(new Rect(0, 100, 150, 50), "Worms Squashed: " + kills + "/10");
        GUI.Button(new Rect(Screen.width / 2, 0, 150, 50), "Time Remaining: " + timerInt);
    }

    // FixedUpdate is called once every physics tick
    void FixedUpdate(){
        float moveHorizontal = Input.GetAxis ("Horizontal");         //Left and Right on the X axis
        float moveVertical = Input.GetAxis ("Vertical");             //Forwards and backwards on the Z axis

        Vector3 movement = new Vector3 (moveHorizontal, 0.0f, moveVertical);       //Create our movement vector	
        rb.AddForce (movement * speed);           //Create the movement, taking into account mass and speed	

        // add an upwards force to the rigidbody of the player but only if they are on the ground and press Space
        if (isGrounded && Input.GetKey(KeyCode.Space))
        {
            // Force is added on every physics step while Space is held and ground contact lasts.
            rb.AddForce(Vector3.up * jumpHeight);
            SoundController(0);
        }

        // if the player has a portion of the boost available
        // and presses the E button, add an extra upwards force to enable flight
        if (boostAmount > 2 && Input.GetKey(KeyCode.E))
        {
            // Force scales with stored boost: 5 with intensity 100 gives 500. It fires only above
            // 2, and using it empties the store.
            rb.AddForce(Vector3.up * boostAmount * boostIntensity);
            boostAmount = 0;
            SoundController(2);
        }
	}

    void OnCollisionEnter(Collision other)
    {
        // once collision begins with an object that has a tag of ground
        // then set isGrounded to true so player can jump again
        if (other.gameObject.CompareTag("Ground"))
        {
            isGrounded = true;
        }

        if (other.gameObject.CompareTag("Restart"))
        {
            Application.LoadLevel(Application.loadedLevel);
        }
        if (other.gameObject.CompareTag("Gate"))
        {
            SoundController(3);
        }
        // Touching a worm here only plays a sound; the kill is counted in the trigger handler.
        if (other.gameObject.CompareTag("Worm"))
        {
            SoundController(1);
        }
        if (other.gameObject.CompareTag("Droplet"))
        {
            SoundController(6);
        }
    }

    void OnCollisionExit(Collision other)
    {
        // set to false once the collisions are no longer colliding with an object
        if (other.gameObject.CompareTag("Ground"))
        {
            isGrounded = false;
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Seed")
        {
			other.gameObject.SetActive(false);
            SoundController(4);
			score++;

        }
		if (other.gameObject.tag == "Worm")
		{
			other.gameObject.SetActive(false);
			SoundController(1);
			kills++;

		}
        if (other.gameObject.tag == "Droplet")
        {
            other.gameObject.SetActive(false);
            SoundController(5);
            // Each droplet adds 10 seconds to the countdown.
            timeLeft += 10;
        }
        if (other.gameObject.tag == "Seedpile")
        {
            Application.LoadLevel("StoryAfterLevel1");
        }
		if (other.gameObject.tag == "Seedpile2") {
            Application.LoadLevel ("StoryAfterLevel2");
		}
    }
    /// <summary>
    /// Needs an AudioSource on this object and at least seven clips, since index 6 is used.
    /// </summary>
    void SoundController(int soundNum)
    {
        AudioSource source = GetComponent<AudioSource>();
        source.clip = audioclips[soundNum];
        source.Play();
    }
}
