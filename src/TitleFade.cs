/*
 * Pulses the sprite's alpha by 1/255 per frame, fading out to 0 and then back in to 1 without end.
 * current_state defaults to fade_out, so the sprite starts by fading.
 */
using UnityEngine;

public class TitleFade : MonoBehaviour {
  private enum fade_state {fade_out, fade_in};
  private fade_state current_state;

  // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
    if (current_state == fade_state.fade_out) {
      gameObject.GetComponent<SpriteRenderer> ().color -= new Color32 (0, 0, 0, 1);
      if (gameObject.GetComponent<SpriteRenderer> ().color.a <= 0) {
        current_state = fade_state.fade_in;
      }
    } else {
      gameObject.GetComponent<SpriteRenderer> ().color += new Color32 (0, 0, 0, 1);
      if (gameObject.GetComponent<SpriteRenderer> ().color.a >= 1) {
        current_state = fade_state.fade_out;
      }
    }
	}
}
