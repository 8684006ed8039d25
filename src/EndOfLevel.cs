/*
 * When the player collides with this goal, EndLevel tints the Lightning sprite green and copies
 * the running timer into finalTime. It then sets AtEnd, which stops MovementScript's per-frame
 * handling, shows the end canvas and hides the gameplay UI.
 */
using UnityEngine;

public class EndOfLevel : MonoBehaviour {

    private float finalTime;
    private double finalNeon;
    global_variables variable_script;
    GameObject gameManager;
    public GameObject Lightning;
    public GameObject EndCanvas;
    public GameObject UI;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
        variable_script = gameManager.GetComponent<global_variables> ();
    }
	
    // Update is called once per frame
    void Update()
    {
		
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            this.Invoke("EndLevel", 0f);
        }
    }

	void EndLevel() {
    Lightning.GetComponent<SpriteRenderer> ().color = new Color(0, 1, 0, 1);
		// The shared timer keeps counting after this, so finalTime is the only record of the run's
		// time.
		variable_script.finalTime = variable_script.timer;
		variable_script.AtEnd = true;

    EndCanvas.SetActive(true);
    UI.SetActive(false);
	}
}
