/*
 * Runs the end-of-level screen. Each frame it grades the run against par and writes the rank into
 * this level's slot in the persistent ScoreScript. It shows the player and par times to three
 * decimals. Restart reloads the level and Jump goes to level select. The run's time is read from
 * finalTime, which EndOfLevel copies from the timer when the goal is reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class EOLScript : MonoBehaviour {
  public Text playerTime;
  public Text parTime;
  public GameObject APlus;
  public Text RankText;

  global_variables variable_script;
  GameObject gameManager;

  GameObject ScoreTracker;
  ScoreScript score_script;

  // Use this for initialization
  void Start () {
    gameManager = GameObject.FindGameObjectWithTag ("GameController").gameObject;
    variable_script = gameManager.GetComponent<global_variables> ();

    ScoreTracker = GameObject.FindGameObjectWithTag ("ScoreTracker").gameObject;
    score_script = ScoreTracker.GetComponent<ScoreScript>();
  }

  // Update is called once per frame
  void Update () {
    // A zero-delay Invoke queues ScoreCalc, so the rank is recomputed and rewritten on every frame
    // this screen is active.
    this.Invoke("ScoreCalc", 0);
    playerTime.GetComponent<Text> ().text = variable_script.finalTime.ToString("F3");
    parTime.GetComponent<Text> ().text = variable_script.parTime.ToString("F3");

    if (Input.GetButtonDown ("Restart")) {
      Application.LoadLevel (Application.loadedLevel);
    }
    else if (Input.GetButtonDown ("Jump")) {
      Application.LoadLevel ("Level_Select");
    }
  }

  void ScoreCalc() {
    if (variable_script.finalTime < variable_script.parTime) {
      score_script.LevelRanks [variable_script.levelNum] = "A+";
    } else if (variable_script.finalTime < variable_script.parTime + (variable_script.parTime/10.0f)) {
      score_script.LevelRanks [variable_script.levelNum] = "A";
    } else if (variable_script.finalTime < variable_script.parTime + (variable_script.parTime / 10.0f) * 2) {
      score_script.LevelRanks [variable_script.levelNum] = "B";
    } else {
      score_script.LevelRanks [variable_script.levelNum] = "C";
    }
    RankText.GetComponent<Text> ().text = score_script.LevelRanks [variable_script.levelNum];
    // The APlus object is switched on whatever rank was given.
    APlus.SetActive (true);
  }
}
