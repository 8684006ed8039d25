/*
 * Flips the sign to match the shared elevator direction: normal scale when moving up, mirrored on
 * y when moving down, and left as it was during wait so it keeps showing the last direction.
 */
using UnityEngine;

public class ElevatorSign : MonoBehaviour {
  global_variables variable_script;
  GameObject gameManager;

  // Use this for initialization
	void Start () {
    gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
    variable_script = gameManager.GetComponent<global_variables> ();
	}
	
	// Update is called once per frame
	void Update () {
    if (variable_script.eleUp == global_variables.eleState.up) {
      transform.localScale = new Vector3 (1, 1, 1);
    } else if (variable_script.eleUp == global_variables.eleState.down) {
      transform.localScale = new Vector3 (1, -1, 1);
    }
  }
}
