using UnityEngine;

public class ScoreScript : MonoBehaviour {

  public string[] LevelRanks;
  // Use this for initialization
  void Start () {
    // Eleven slots, so level numbers up to 10 can be used directly as the index.
    LevelRanks = new string[11];
    // Keeps the ranks from one scene load to the next; the level select and end screens find it by
    // tag.
    DontDestroyOnLoad (gameObject);
  }
  // Update is called once per frame
  void Update () {
  }
}
