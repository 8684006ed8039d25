using UnityEngine;

public class FrontBackMove : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
  // Update is called once per frame
  void Update () {
    // Wraps the layer back to the right edge once it passes the left, giving an endless scroll.
    if (transform.position.x <= -15.44) {
      transform.position = new Vector3 (14.75f, transform.position.y, 1);
    }
		// Moves 0.01 units per frame, a little faster than the rear layer.
		transform.position -= new Vector3 (0.01f, 0, 0);
  }
}
