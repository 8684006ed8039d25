/*
 * Moves the elevator through a three-state cycle held in global_variables. While the state is up
 * or down it moves 0.25 local units per frame until it passes 45.2 or 14.4. It then switches to
 * wait, and two seconds later ChangeEleState picks the next direction. ElevatorSign reads the same
 * state.
 */
using UnityEngine;

public class ElevatorPlatform : MonoBehaviour {
  global_variables variable_script;
  GameObject gameManager;
  bool eleChangeToUp;

  // Use this for initialization
  void Start () {
    gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
    variable_script = gameManager.GetComponent<global_variables> ();
  }
  
  // Update is called once per frame
  void Update () {
    if (variable_script.eleUp == global_variables.eleState.up) {
      transform.localPosition += new Vector3 (0, 0.25f, 0);
      // The step is per frame and not scaled by time, and the test is "at or past", so the
      // platform can stop up to one step beyond the limit.
      if (transform.localPosition.y >= 45.2) {
        variable_script.eleUp = global_variables.eleState.wait;
        this.Invoke ("ChangeEleState", 2f);
      }
    } else if (variable_script.eleUp == global_variables.eleState.down) {
      transform.localPosition -= new Vector3 (0, 0.25f, 0);
      if (transform.localPosition.y <= 14.4) {
        variable_script.eleUp = global_variables.eleState.wait;
        this.Invoke ("ChangeEleState", 2f);
      }
    }
  }

  /// <summary>
  /// eleChangeToUp starts false, so the first wait is followed by down; after that the flag
  /// alternates on each call.
  /// </summary>
  void ChangeEleState() {
    if (eleChangeToUp) {
      variable_script.eleUp = global_variables.eleState.up;
      eleChangeToUp = false;
    } else {
      variable_script.eleUp = global_variables.eleState.down;
      eleChangeToUp = true;
    }
  }
}
