/*
 * Lets the platform drop by making its Rigidbody2D non-kinematic once the player stays on it while
 * not floating. Nothing here makes it kinematic again.
 */
using UnityEngine;

public class FallingPlatformScript : MonoBehaviour {
  global_variables variable_script;
  GameObject gameManager;

  // Use this for initialization
  void Start () {
    gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
    variable_script = gameManager.GetComponent<global_variables> ();
  }
  
  // Update is called once per frame
  void Update () {
    
  }

  void OnCollisionStay2D(Collision2D collision)
  {
    // While the player holds float (playerFloat), contact does not start the fall.
    if (collision.gameObject.tag == "Player" && variable_script.playerFloat == false)
    {
      this.Invoke ("Platfall", 0f);
    }
  }

  void Platfall() {
    gameObject.GetComponent<Rigidbody2D> ().isKinematic = false;
  }
}
