/*
 * Holds the per-level state that other scripts reach through the GameController-tagged object:
 * border flags, neon and float, reset and end flags, elevator state and times. Start hides the end
 * canvas. Update adds each frame's time to timer and shows it to three decimals.
 */
using UnityEngine;
using UnityEngine.UI;

public class global_variables : MonoBehaviour {
  public Vector3 target_color;
  public int neonCount;

  public bool barSignal;
  public bool resetLevel;

  public double neonLevel;

  public bool cameraAtMaxLeft;
  public bool cameraAtMaxRight;
  public bool cameraAtMaxUp;
  public bool cameraAtMaxDown;

  public bool playerFloat;

  public bool AtEnd;

  public Text timerText;
  public GameObject EndCanvas;

  public float parTime;
  public float finalTime;
  public float timer;
  public int levelNum;

  public enum eleState { up, down, wait };
  public eleState eleUp;

	// Use this for initialization
	void Start () {
    EndCanvas.SetActive(false);
    AtEnd = false;
	}

  // Update is called once per frame
  void Update()
  {
    timer += Time.deltaTime;
    timerText.GetComponent<Text>().text = timer.ToString("F3");
  }
}
