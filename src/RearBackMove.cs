using UnityEngine;

public class RearBackMove : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
  // Update is called once per frame
  void Update () {
    // Same wrap as the front layer, but moves 0.008 per frame, so this layer scrolls slower.
    if (transform.position.x <= -15.44){
      transform.position = new Vector3(14.75f,transform.position.y,1);
    }
		transform.position -= new Vector3(.008f,0,0);
	}
}
