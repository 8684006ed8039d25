/*
 * Cycles the sprite's color around the hue wheel in six phases, each changing one channel: raise
 * blue, lower red, raise green, lower blue, raise red, lower green, then repeat. Each frame adds
 * or subtracts a Color32 of 1, which converts to 1/255 in Color, so a phase takes about 255
 * frames. Starting from red (1,0,0), the cycle passes magenta, blue, cyan, green and yellow before
 * returning to red.
 */
using UnityEngine;

public class TitleColor : MonoBehaviour {
  public enum current_state {incB, decR, incG, decB, incR, decG};
  public current_state change_state;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// change_state is public, so the inspector can pick the starting phase; its default is
		// incB.
		switch (change_state) {
      case current_state.incB:
        gameObject.GetComponent<SpriteRenderer> ().color += new Color32 (0, 0, 1, 0);
        // Color addition doesn't clamp and the float steps can miss 1 exactly, so the climbing steps
        // check for 1 or more.
        if (gameObject.GetComponent<SpriteRenderer> ().color.b >= 1) {
          change_state = current_state.decR;
        }
        break;
      case current_state.decR:
        gameObject.GetComponent<SpriteRenderer> ().color -= new Color32 (1, 0, 0, 0);
        // The falling phases mirror the climbing ones: nothing clamps, so the value can dip
        // slightly under 0, and they stop at 0 or below.
        if (gameObject.GetComponent<SpriteRenderer> ().color.r <= 0) {
          change_state = current_state.incG;
        }
        break;
      case current_state.incG:
        gameObject.GetComponent<SpriteRenderer> ().color += new Color32 (0, 1, 0, 0);
        if (gameObject.GetComponent<SpriteRenderer> ().color.g >= 1) {
          change_state = current_state.decB;
        }
        break;
      case current_state.decB:
        gameObject.GetComponent<SpriteRenderer> ().color -= new Color32 (0, 0, 1, 0);
        if (gameObject.GetComponent<SpriteRenderer> ().color.b <= 0) {
          change_state = current_state.incR;
        }
        break;
      case current_state.incR:
        gameObject.GetComponent<SpriteRenderer> ().color += new Color32 (1, 0, 0, 0);
        if (gameObject.GetComponent<SpriteRenderer> ().color.r >= 1) {
          change_state = current_state.decG;
        }
        break;
      case current_state.decG:
        gameObject.GetComponent<SpriteRenderer> ().color -= new Color32 (0, 1, 0, 0);
        if (gameObject.GetComponent<SpriteRenderer> ().color.g <= 0) {
          change_state = current_state.incB;
        }
        break;
    }	
	}
}
