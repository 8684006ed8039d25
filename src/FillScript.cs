/*
 * Fades the bar's Image toward target_color in global_variables whenever MovementScript raises
 * barSignal on picking up neon. It consumes the signal, splits each channel's difference into 16
 * steps, and applies one step every 0.125 s until StopChange cancels after one second. A level
 * reset paints the bar white again.
 */
using UnityEngine;
using UnityEngine.UI;

public class FillScript : MonoBehaviour {
  global_variables variable_script;
  GameObject gameManager;
  Vector3 target_color;
  Vector3 current_color;
  float changeR;
  float changeG;
  float changeB;
  Vector3 new_color;

  // Use this for initialization
  void Start () {
    gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
    variable_script = gameManager.GetComponent<global_variables> ();
    current_color.x = 255;
    current_color.y = 255;
    current_color.z = 255;
  }
  
  // Update is called once per frame
  void Update () {
    if (variable_script.barSignal == true) {
      variable_script.barSignal = false;
      target_color = variable_script.target_color;
      // Example: from 255 toward 55 the step is 12.5. About 8 or 9 steps land before StopChange,
      // so the bar ends near 150, roughly halfway to the target.
      changeR = (current_color.x - target_color.x) / 16;
      changeG = (current_color.y - target_color.y) / 16;
      changeB = (current_color.z - target_color.z) / 16;
      // The argument-less CancelInvoke stops every pending call on this behaviour, so a new pickup
      // restarts the fade from the current color.
      this.CancelInvoke ();
      this.InvokeRepeating ("changeColor", 0f, 0.125f);
      this.Invoke ("StopChange", 1);
    }
    // Gives the bar, and the start of its next fade, back their white color during a reset.
    if (variable_script.resetLevel == true) {
      gameObject.GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
      current_color = new Vector3 (255, 255, 255);
    }
  }

  void changeColor () {
    new_color = new Vector3 (current_color.x - changeR, current_color.y - changeG, current_color.z - changeB);
    // The byte casts drop fractions, so the shown color can trail the float value by less than one
    // unit per channel.
    gameObject.GetComponent<Image> ().color = new Color32 ((byte)new_color.x, (byte)new_color.y, (byte)new_color.z, 255);
    current_color = new_color;
  }

  void StopChange () {
    this.CancelInvoke ();
  }
}
