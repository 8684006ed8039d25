using UnityEngine;

public class TitleScreen : MonoBehaviour {
  // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Jump starts the game at level select and Cancel quits.
		if (Input.GetButtonDown("Jump")) {
      Application.LoadLevel ("Level_Select");
    }
    if (Input.GetButtonDown("Cancel")) {
      Application.Quit ();
    }
	}
}
