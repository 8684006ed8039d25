/*
 * Keeps the camera border flags in global_variables true while this trigger overlaps a level
 * border of the matching tag, and clears them when it leaves. MovementScript reads these flags to
 * stop the camera following the player past that edge.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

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

  /// <summary>
  /// Any other tag is ignored. Each border sets only its own flag, so at a corner two flags can be
  /// true at once.
  /// </summary>
  void OnTriggerEnter2D (Collider2D collision) {
    if (collision.gameObject.tag == "LevelBorderTop") {
      variable_script.cameraAtMaxUp = true;
    }
    else if (collision.gameObject.tag == "LevelBorderBottom") {
      variable_script.cameraAtMaxDown = true;
    }
    else if (collision.gameObject.tag == "LevelBorderLeft") {
      variable_script.cameraAtMaxLeft = true;
    }
    else if (collision.gameObject.tag == "LevelBorderRight") {
      variable_script.cameraAtMaxRight = true;
    }
  }

  void OnTriggerExit2D (Collider2D collision) {
    if (collision.gameObject.tag == "LevelBorderTop") {
      variable_script.cameraAtMaxUp = false;
    }
    else if (collision.gameObject.tag == "LevelBorderBottom") {
      variable_script.cameraAtMaxDown = false;
    }
    else if (collision.gameObject.tag == "LevelBorderLeft") {
      variable_script.cameraAtMaxLeft = false;
    }
    else if (collision.gameObject.tag == "LevelBorderRight") {
      variable_script.cameraAtMaxRight = false;
    }
  }
}
