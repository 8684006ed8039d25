/*
 * Controls the player each frame until AtEnd is set. It uses the player's screen position to
 * decide when the camera follows, then moves the camera and two tagged background layers by the
 * player's movement. It resets the level when the player leaves the screen and handles walking,
 * running, jumping, float, dash and reverse. The neon resource is kept between 0 and 20 and shown
 * on the slider; NeonSource triggers add neon, while float, dash and reverse spend it. Shared
 * flags in global_variables connect this script to the camera borders, the fill bar, falling
 * platforms and reset.
 */
using UnityEngine;
using UnityEngine.UI;

public class MovementScript : MonoBehaviour {

    public Slider NeonBarSlider;
    public Camera MainCamera;

    public KeyCode moveLeft, moveRight, jump;
    public PhysicsMaterial2D friction, no_friction;

    /// <summary>
    /// Records whether the float drain is scheduled, so it is started and cancelled only once per
    /// hold.
    /// </summary>
    private bool invokeReduction;
    /// <summary>
    /// Set on touching a "platform"-tagged collider and cleared by a jump; running force is also
    /// applied only while it is true.
    /// </summary>
    private bool canJump;

    private float currentvelocity_y;
    private float currentvelocity_x;

    private global_variables variable_script;
    private GameObject gameManager;

    private Vector3 target_color;
    public Vector3 current_color;
    private Vector3 new_color;

    private Vector3 previous_position;
    private Vector3 screen_position;
    private Vector3 start_position;
    private Vector3 camera_start_position;

    private int numInvokes;

    private bool centeredX;
    private bool centeredY;

    /// <summary>
    /// Kept between 0 and 20. The slider shows neonLevel / 20, so a full bar is 1.
    /// </summary>
    private double neonLevel;

    private float changeR;
    private float changeG;
    private float changeB;
    private float neon_pool;

    private Animator animator;

    private GameObject[] background;
    private GameObject[] background2;

	// Use this for initialization
	void Start () {

        gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
        variable_script = gameManager.GetComponent<global_variables> ();

        animator = GetComponent<Animator>();

        previous_position = transform.position;
        start_position = transform.position;
        camera_start_position = MainCamera.transform.position;

        //used to offset parallax
        background = GameObject.FindGameObjectsWithTag("background");
        background2 = GameObject.FindGameObjectsWithTag("background2");
    }
    /// <summary>
    /// The background layer moves by a third, and background2 by a quarter, of the player's x
    /// change. Example: a step of -0.6 moves them -0.2 and -0.15. It reads previous_position, so it
    /// has to run before that field is updated.
    /// </summary>
    void background_parallaxhorizontal() {
      foreach (GameObject obj in background) {
        obj.transform.position += new Vector3((transform.position.x - previous_position.x)/3, 0, 0);
      }
      foreach (GameObject obj in background2) {
        obj.transform.position += new Vector3((transform.position.x - previous_position.x) / 4, 0, 0);
      }
    }
    /// <summary>
    /// Vertically, both layers move by half the player's y change.
    /// </summary>
    void background_parallaxvertical() {
      foreach (GameObject obj in background) {
        obj.transform.position += new Vector3(0, (transform.position.y - previous_position.y) / 2, 0);
      }
      foreach (GameObject obj in background2) {
        obj.transform.position += new Vector3(0, (transform.position.y - previous_position.y) / 2, 0);
      }
    }
	// Update is called once per frame
	void Update () {
    //Getting Screen Position info
        if (variable_script.AtEnd == false) {
          screen_position = MainCamera.WorldToScreenPoint (transform.position);

          // The player counts as centered when within 30 px of the screen's middle column; with an
          // 800 px wide screen that is x from 370 to 430. The halving is integer division.
          if (screen_position.x >= (MainCamera.pixelWidth / 2) - 30 && screen_position.x <= (MainCamera.pixelWidth / 2) + 30) {
            centeredX = true;
          }
          else {
            centeredX = false;
          }
          if (screen_position.y >= (MainCamera.pixelHeight / 2) - 40 && screen_position.y <= (MainCamera.pixelHeight / 2) + 40) {
            centeredY = true;
          }
          else {
            centeredY = false;
          }




          //Moving the camera 
          if (previous_position.x > transform.position.x && variable_script.cameraAtMaxLeft == false) {
            MainCamera.transform.position += new Vector3(transform.position.x - previous_position.x, 0, 0);
            background_parallaxhorizontal ();
          }
          else if (previous_position.x < transform.position.x && variable_script.cameraAtMaxRight == false && centeredX == true) {
            MainCamera.transform.position += new Vector3(transform.position.x - previous_position.x, 0, 0);
            background_parallaxhorizontal ();
          }
          if (previous_position.y > transform.position.y && variable_script.cameraAtMaxDown == false) {
            MainCamera.transform.position += new Vector3(0, (transform.position.y - previous_position.y), 0);
            background_parallaxvertical ();
          }
          else if (previous_position.y < transform.position.y && variable_script.cameraAtMaxUp == false) {
            MainCamera.transform.position += new Vector3(0, transform.position.y - previous_position.y, 0);
            background_parallaxvertical ();
          }


          //reseting the level when player falls off screen
          if (screen_position.x < 0 || screen_position.x > MainCamera.pixelWidth || screen_position.y < 0 || screen_position.y > MainCamera.pixelHeight) {
            this.Invoke ("ResetLevel", 0f);
            this.Invoke ("EndReset", 1f);
          }




          // Updated after the camera and parallax have used this frame's change and before forces
          // are applied, so the next frame's change includes this frame's physics movement.
          previous_position = transform.position;


          //Resetting the level
          if (Input.GetButtonDown ("Cancel")) {
            Application.LoadLevel ("Level_Select");
          }
          if (Input.GetButtonDown ("Restart")) {
            Application.LoadLevel (Application.loadedLevel);
          }


          //Updating the slider for the neon bar
          NeonBarSlider.value = (float)neonLevel / 20;

          currentvelocity_y = this.GetComponent<Rigidbody2D> ().velocity.y;
          currentvelocity_x = Mathf.Abs (this.GetComponent<Rigidbody2D> ().velocity.x);

          // With Run held, input adds an impulse of axis / 1.85 per frame that builds up speed,
          // but only while grounded. With Run held and no input, x velocity is reversed and halved
          // every frame; for example 6 becomes -3, then 1.5. Without Run, x velocity is set
          // directly to axis * 4.
          if (Input.GetButton ("Run")) {
            if (Input.GetAxis ("Horizontal") > 0) {
              if (canJump == true) {
                animator.SetBool ("moving", true);
                transform.localScale = new Vector3 (1, 1, 1);
                GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Input.GetAxis ("Horizontal") / 1.85f, ForceMode2D.Impulse);
              }
            }
            else if (Input.GetAxis ("Horizontal") < 0) {
              if (canJump == true) {
                animator.SetBool ("moving", true);
                transform.localScale = new Vector3 (-1, 1, 1);
                GetComponent<Rigidbody2D> ().AddForce (Vector2.right * Input.GetAxis ("Horizontal") / 1.85f, ForceMode2D.Impulse);
              }
            }
            else {
              GetComponent<Rigidbody2D> ().velocity = new Vector3 (GetComponent<Rigidbody2D> ().velocity.x * -.5f, currentvelocity_y, 0);
            }
          }
          else if (Input.GetAxis ("Horizontal") > 0) {
            animator.SetBool ("moving", true);
            transform.localScale = new Vector3 (1, 1, 1);
            GetComponent<Rigidbody2D> ().velocity = new Vector3 (Input.GetAxis ("Horizontal") * 4.0f, currentvelocity_y, 0);
          }
          else if (Input.GetAxis ("Horizontal") < 0) {
            animator.SetBool ("moving", true);
            transform.localScale = new Vector3 (-1, 1, 1);
            GetComponent<Rigidbody2D> ().velocity = new Vector3 (Input.GetAxis ("Horizontal") * 4.0f, currentvelocity_y, 0);
          }

          if (Input.GetAxis ("Horizontal") == 0) {
            animator.SetBool ("moving", false);
          }

          //handle jumping
          if (Input.GetButtonDown ("Jump") && canJump == true) {
            canJump = false;
            GetComponent<Rigidbody2D> ().AddForce (Vector2.up * 15, ForceMode2D.Impulse);
          }

          //handle friction change
          if ((Input.GetAxis ("Friction_Change") > 0 || Input.GetButton ("Friction_Change")) && neonLevel > 0) {
            if (invokeReduction == false) {
              InvokeRepeating ("FrictionNeonReduction", 0.0f, 0.01f);
              invokeReduction = true;
            }
            variable_script.playerFloat = true;
            gameObject.GetComponent<Collider2D> ().sharedMaterial = no_friction;
            animator.SetBool ("float_hold", true);
          }
          else if (Input.GetAxis ("Friction_Change") == 0 || Input.GetButtonUp ("Friction_Change") || neonLevel <= 0) {
            if (invokeReduction == true) {
              CancelInvoke ("FrictionNeonReduction");
              invokeReduction = false;
            }
            variable_script.playerFloat = false;
            gameObject.GetComponent<Collider2D> ().sharedMaterial = friction;
            animator.SetBool ("float_hold", false);
          }

          //Handle Dash
          if (Input.GetButtonDown ("Boost") && neonLevel >= 2) {
            neonLevel -= 2;
            GetComponent<Rigidbody2D> ().AddForce (new Vector2 (this.GetComponent<Rigidbody2D> ().velocity.x, this.GetComponent<Rigidbody2D> ().velocity.y), ForceMode2D.Impulse);
          }

          // Reverse costs 2 neon, negates both velocity components and mirrors the facing.
          if (Input.GetButtonDown ("Reverse") && neonLevel >= 2) {
            neonLevel -= 2;
            this.GetComponent<Rigidbody2D> ().velocity *= -1;
            transform.localScale = new Vector3 (transform.localScale.x * -1, 1, 1);
          }

          // The drain can take the level slightly below zero before the float check stops it, so
          // it is clamped back to 0 here.
          if (neonLevel < 0) {
            neonLevel = 0;
          }

          // Published so that other scripts can read the player's neon.
          variable_script.neonLevel = neonLevel;
        }
  }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "platform")
        {
            canJump = true;
        }
    }

    /// <summary>
    /// A neon pickup sets up a 16-step fade of the sprite toward the shared target_color and raises
    /// barSignal for FillScript's fade of the bar. It then adds neonCount, capped at 20.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "NeonSource")
        {
      target_color = variable_script.target_color;
      changeR = (current_color.x - target_color.x) / 16;
      changeG = (current_color.y - target_color.y) / 16;
      changeB = (current_color.z - target_color.z) / 16;

      variable_script.barSignal = true;
        
            // Example with neonCount 5: a level of 10 becomes 15, and a level of 17 is set to 20,
            // since 17 is above 15.
            if (neonLevel <= 20 - variable_script.neonCount)
            {
                neonLevel += variable_script.neonCount;
            }
            else
            {
                neonLevel = 20;
            }

            
            // Drops a fade still running and its stop; the float drain and a pending EndReset go on.
            this.CancelInvoke("changeColor");
            this.CancelInvoke("StopChange");
            this.InvokeRepeating("changeColor", 0f, 0.125f);
            this.Invoke("StopChange", 1f);
        }

    }
    /// <summary>
    /// Returns the player and camera to their start positions, empties neon and whitens the sprite.
    /// Setting previous_position as well keeps the next frame's change at zero, so the camera and
    /// background do not jump.
    /// </summary>
    void ResetLevel()
    {
        // FillScript reads this flag to whiten the bar; EndReset clears it.
        variable_script.resetLevel = true;
        transform.position = new Vector3(start_position.x, start_position.y, start_position.z);
        previous_position = transform.position;
        MainCamera.transform.position = camera_start_position;
        neonLevel = 0;
        gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        current_color = new Vector3(255, 255, 255);
    }
    void EndReset() {
        variable_script.resetLevel = false;
    }

    /// <summary>
    /// Runs every 0.01 s while float is held, removing 0.005 per call.
    /// </summary>
    void FrictionNeonReduction()
    {
        neonLevel -= .005;
    }

    /// <summary>
    /// numInvokes counts the steps applied. The byte casts drop fractions, as in FillScript.
    /// </summary>
    void changeColor () {
        numInvokes++;
        new_color = new Vector3(current_color.x - changeR, current_color.y - changeG, current_color.z - changeB);
    gameObject.GetComponent<SpriteRenderer> ().color = new Color32 ((byte)new_color.x, (byte)new_color.y, (byte)new_color.z, 255);
        current_color = new_color;
  }

  /// <summary>
  /// Cancels only the sprite fade, so the float drain and any pending EndReset keep running.
  /// </summary>
  void StopChange () {
    this.CancelInvoke ("changeColor");
  }
}
