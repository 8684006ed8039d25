using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host part that Unity's scenes and engine play: each scene's objects, made from the scripts in src/
/// with their inspector values and tags, the level select's buttons, and a hand on the frames and input.
/// </summary>
public static class Scenes {
  /// <summary>Registers the scenes in build order and loads Title_Screen.</summary>
  public static void Launch() => Application.Launch(
    ("Title_Screen", TitleScreen),
    ("Level_Select", LevelSelect),
    ("Level_1", () => Level(1, 10f)),
    ("Level_2", () => Level(2, 15f)));

  /// <summary>
  /// Each RunFrame is one 1/60 s step, in this order: Start, Update, due invokes, body moves, then
  /// any pending load.
  /// </summary>
  public static void Frames(int count) {
    for (int i = 0; i < count; i++) {
      Application.RunFrame();
    }
  }

  /// <summary>Holds the button for one frame, then lets it go.</summary>
  public static void Press(string button) {
    // Setting 1 marks the change for the next frame, so GetButtonDown is true only in the one
    // frame run here. Setting 0 afterwards makes GetButtonUp true in the frame after that.
    Input.Set(button, 1);
    Frames(1);
    Input.Set(button, 0);
  }

  // The level select's UI buttons: a click, and the pointer entering or leaving one.
  public static void Click(int level) => Buttons().NextLevelButton("Level_" + level);
  public static void PointerEnter(int level) => Buttons().ShowScore(level);
  public static void PointerExit(int level) => Buttons().HideScore(level);
  static ButtonScript Buttons() => GameObject.Find("Buttons").GetComponent<ButtonScript>();

  /// <summary>
  /// Objects join the live list as they are made, so Find and the tag lookups give the earliest one
  /// made first.
  /// </summary>
  static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0) {
    var made = new GameObject(name) { tag = tag };
    made.transform.position = new Vector3(x, y, 0);
    return made;
  }

  static void TitleScreen() {
    Make("TitleScreen").AddComponent<TitleScreen>();
    var title = Make("Title");
    title.AddComponent<SpriteRenderer>().color = new Color(1, 0, 0, 1);
    title.AddComponent<TitleColor>();
    var pressStart = Make("PressStart");
    pressStart.AddComponent<SpriteRenderer>();
    pressStart.AddComponent<TitleFade>();
    Make("FrontBackground").AddComponent<FrontBackMove>();
    Make("RearBackground").AddComponent<RearBackMove>();
    Make("ScoreTracker", "ScoreTracker").AddComponent<ScoreScript>();
  }

  static void LevelSelect() {
    // numLevels matches the two button texts made below and the two levels registered in Launch.
    Make("Buttons").AddComponent<ButtonScript>().numLevels = 2;
    for (int level = 1; level <= 2; level++) {
      // Each button text's object is both named and tagged ButtonText plus its level number.
      Make("ButtonText" + level, "ButtonText" + level).AddComponent<Text>().text = "Level " + level;
    }
  }

  /// <summary>
  /// The par time is set per level: 10 s for Level_1 and 15 s for Level_2.
  /// </summary>
  static void Level(int levelNum, float parTime) {
    var variables = Make("GameController", "GameController").AddComponent<global_variables>();
    variables.levelNum = levelNum;
    variables.parTime = parTime;
    variables.neonCount = 5;
    // Colours here run from 0 to 255 per channel: the target has no red and full green and blue,
    // and current_color below starts white.
    variables.target_color = new Vector3(0, 255, 255);

    var mainCamera = Make("Main Camera", "MainCamera");
    mainCamera.transform.position = new Vector3(0, 0, -10);
    var camera = mainCamera.AddComponent<Camera>();
    mainCamera.AddComponent<CameraScript>();
    foreach (var side in new[] { "Top", "Bottom", "Left", "Right" }) {
      Make("LevelBorder" + side, "LevelBorder" + side).AddComponent<Collider2D>();
    }

    var ui = Make("UI");
    // The timer text, neon bar, bar image and FillScript share the UI object, so deactivating it
    // hides all four at once.
    variables.timerText = ui.AddComponent<Text>();
    var neonBar = ui.AddComponent<Slider>();
    ui.AddComponent<Image>();
    ui.AddComponent<FillScript>();

    var player = Make("Player", "Player");
    player.AddComponent<Rigidbody2D>();
    player.AddComponent<Collider2D>();
    player.AddComponent<SpriteRenderer>();
    player.AddComponent<Animator>();
    var movement = player.AddComponent<MovementScript>();
    movement.NeonBarSlider = neonBar;
    movement.MainCamera = camera;
    // The materials are named so the example can print which one the player's collider holds.
    movement.friction = new PhysicsMaterial2D("friction");
    movement.no_friction = new PhysicsMaterial2D("no_friction");
    movement.current_color = new Vector3(255, 255, 255);

    // The ground sits one unit below the player's start at y 0.
    Make("Ground", "platform", 0, -1).AddComponent<Collider2D>();
    var fallingPlatform = Make("FallingPlatform", "platform", 6, -1);
    fallingPlatform.AddComponent<Collider2D>();
    // While kinematic, the platform is skipped by the physics step and stays in place until
    // something makes it non-kinematic.
    fallingPlatform.AddComponent<Rigidbody2D>().isKinematic = true;
    fallingPlatform.AddComponent<FallingPlatformScript>();
    // The elevator starts at y 14.4, above its sign at 12.
    Make("Elevator", "Untagged", 12, 14.4f).AddComponent<ElevatorPlatform>();
    Make("ElevatorSign", "Untagged", 12, 12).AddComponent<ElevatorSign>();
    Make("NeonSource", "NeonSource", 5, 0).AddComponent<Collider2D>();
    Make("Background", "background");
    Make("Background2", "background2");

    // The lightning and the End are at x 10, so a walk right from 0 passes the neon source at 5
    // first.
    var lightning = Make("Lightning", "Untagged", 10, 1).AddComponent<SpriteRenderer>();
    var endCanvas = Make("EndCanvas");
    var endScreen = endCanvas.AddComponent<EOLScript>();
    endScreen.playerTime = Make("PlayerTime").AddComponent<Text>();
    endScreen.parTime = Make("ParTime").AddComponent<Text>();
    endScreen.RankText = Make("RankText").AddComponent<Text>();
    endScreen.APlus = Make("APlus");
    // APlus stays hidden until an A+ rank activates it.
    endScreen.APlus.SetActive(false);
    // The same EndCanvas object is given to both global_variables and EndOfLevel.
    variables.EndCanvas = endCanvas;

    var end = Make("End", "Untagged", 10, 0);
    end.AddComponent<Collider2D>();
    var endOfLevel = end.AddComponent<EndOfLevel>();
    endOfLevel.Lightning = lightning.gameObject;
    endOfLevel.EndCanvas = endCanvas;
    endOfLevel.UI = ui;
  }
}
