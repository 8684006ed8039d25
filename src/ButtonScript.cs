/*
 * Drives the level-select buttons. Start finds one text object per level by the tags "ButtonText1"
 * to "ButtonTextN", plus the ScoreScript that persists across scenes. ShowScore swaps a button's
 * label for that level's stored rank, and HideScore restores the saved label. Cancel returns to
 * the title screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {
  private GameObject[] ButtonText;
  private GameObject ScoreTracker;
  private ScoreScript score_script;
  private string storeString;
  private string numString;
  public int numLevels;

  // Use this for initialization
  void Start () {
    // Slot 0 is left empty so that index i matches level i; with numLevels 3 the array has 4
    // slots.
    ButtonText = new GameObject[numLevels + 1];
    ScoreTracker = GameObject.FindGameObjectWithTag ("ScoreTracker").gameObject;
    score_script = ScoreTracker.GetComponent<ScoreScript> ();

    for (int i = 1; i < numLevels + 1; i++) {
      numString = "ButtonText" + i.ToString ();
      ButtonText[i] = GameObject.FindGameObjectWithTag (numString);
    }
  }

  // Update is called once per frame
  void Update () {
    if (Input.GetButtonDown ("Cancel")) {
      Application.LoadLevel ("Title_Screen");
    }
  }

  public void NextLevelButton(string levelName) {
    Application.LoadLevel (levelName);
  }

  public void ShowScore(int levelNumber) {
    // Only one label is saved at a time, so each ShowScore has to be followed by HideScore on the
    // same level before the next ShowScore.
    storeString = ButtonText[levelNumber].GetComponent<Text>().text;
    ButtonText [levelNumber].GetComponent<Text> ().text = score_script.LevelRanks[levelNumber];
  }
  public void HideScore(int levelNumber) {
    ButtonText [levelNumber].GetComponent<Text> ().text = storeString;
  }
}
