using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's world, time and input are shared, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays the scripts as the game joins them: the example's scenes from Title_Screen on, frames run
/// by the stand-in's loop, input set by name and contacts sent with SendMessage.
/// </summary>
public class GameTests {
  static GameObject Find(string name) => GameObject.Find(name);
  static GameObject Player => Find("Player");
  static Rigidbody2D Body => Player.GetComponent<Rigidbody2D>();
  static Animator PlayerAnimator => Player.GetComponent<Animator>();
  static global_variables Variables => GameObject.FindGameObjectWithTag("GameController").GetComponent<global_variables>();
  static string Text(string name) => Find(name).GetComponent<Text>().text;
  static float NeonBar => Find("UI").GetComponent<Slider>().value;

  /// <summary>From the title through the level select into the level, with its first frame run.</summary>
  static void StartLevel(int level = 1) {
    Scenes.Launch();
    Scenes.Frames(1);
    Scenes.Press("Jump");
    Scenes.Click(level);
    Scenes.Frames(2);
  }

  /// <summary>
  /// The ground is tagged platform, and this contact is what a jump needs.
  /// </summary>
  static void Land() => Player.SendMessage("OnCollisionEnter2D", new Collision2D(Find("Ground")));

  /// <summary>Takes the neon and waits until both colour fades have ended.</summary>
  static void TakeNeon() {
    Player.SendMessage("OnTriggerEnter2D", Find("NeonSource").GetComponent<Collider2D>());
    Scenes.Frames(70);
  }

  static void ReachEnd() {
    Find("End").SendMessage("OnCollisionEnter2D", new Collision2D(Player));
    Scenes.Frames(2);
  }

  /// <summary>
  /// Moves the player by hand and runs one frame, so the camera and backgrounds react to exactly
  /// this offset.
  /// </summary>
  static void Step(float x, float y) {
    Player.transform.position += new Vector3(x, y, 0);
    Scenes.Frames(1);
  }

  static void AssertAt(float x, float y, Transform transform) {
    Assert.Equal(x, transform.position.x, 3);
    Assert.Equal(y, transform.position.y, 3);
  }

  [Fact]
  public void TitleScreenJumpLoadsLevelSelectAndCancelQuits() {
    Scenes.Launch();
    Scenes.Press("Jump");
    Assert.Equal("Level_Select", Application.loadedLevelName);
    // The first Cancel returns from Level_Select to the title. The second, on the title, sets
    // hasQuit and loads nothing.
    Scenes.Press("Cancel");
    Scenes.Press("Cancel");
    Assert.Equal("Title_Screen", Application.loadedLevelName);
    Assert.True(Application.hasQuit);
  }

  [Fact]
  public void TitleColourRaisesBlueFromRedThenLowersRed() {
    Scenes.Launch();
    var title = Find("Title").GetComponent<SpriteRenderer>();
    // Blue starts at 0 and is expected to rise 1/255 a frame, so it is just short of 1 after 254
    // frames and exactly 1 after 255. Red starts falling the frame after.
    Scenes.Frames(254);
    Assert.True(title.color.b < 1);
    Scenes.Frames(1);
    Assert.Equal(new Color(1, 0, 1, 1), title.color);
    Scenes.Frames(1);
    Assert.Equal(1 - 1 / 255f, title.color.r, 5);
    // From a blue that whole steps of 1/255 never bring to exactly 1, red still starts to fall.
    Scenes.Launch();
    title = Find("Title").GetComponent<SpriteRenderer>();
    title.color = new Color(1, 0, 0.5f, 1);
    Scenes.Frames(130);
    Assert.True(title.color.r < 1);
  }

  [Fact]
  public void PressStartFadesOutThenBackIn() {
    Scenes.Launch();
    var pressStart = Find("PressStart").GetComponent<SpriteRenderer>();
    // By frame 256 alpha has reached 0 or below, and two more frames must raise it.
    Scenes.Frames(256);
    var faded = pressStart.color.a;
    Assert.True(faded <= 0);
    Scenes.Frames(2);
    Assert.True(pressStart.color.a > faded);
  }

  [Fact]
  public void BackgroundLayersScrollAtTheirSpeedsAndWrap() {
    Scenes.Launch();
    var front = Find("FrontBackground").transform;
    var rear = Find("RearBackground").transform;
    Scenes.Frames(1);
    Assert.Equal(-0.01f, front.position.x, 5);
    Assert.Equal(-0.008f, rear.position.x, 5);
    // Both layers start at -15.45, and one frame's step would leave -15.46 and -15.458. Each is
    // expected 30.2 further right instead, at 14.74 and 14.742, with z set to 1.
    front.position = rear.position = new Vector3(-15.45f, 2, 0);
    Scenes.Frames(1);
    Assert.Equal(new Vector3(14.74f, 2, 1), front.position);
    Assert.Equal(new Vector3(14.742f, 2, 1), rear.position);
  }

  [Fact]
  public void LevelSelectLoadsTheClickedLevelAndCancelGoesToTitle() {
    Scenes.Launch();
    Scenes.Press("Jump");
    Scenes.Press("Cancel");
    Assert.Equal("Title_Screen", Application.loadedLevelName);
    Scenes.Press("Jump");
    // The load asked for by the click lands at the end of the next frame.
    Scenes.Click(2);
    Scenes.Frames(1);
    Assert.Equal("Level_2", Application.loadedLevelName);
  }

  [Fact]
  public void ButtonShowsTheStoredRankAndThenItsLabelAgain() {
    StartLevel();
    // Reaching the end stores an A+ for level 1. For the button to show it, the ScoreTracker made
    // on the title has to outlive the scene loads, which destroy every object not kept.
    ReachEnd();
    Scenes.Press("Jump");
    Scenes.Frames(1);
    Scenes.PointerEnter(1);
    Assert.Equal("A+", Text("ButtonText1"));
    Scenes.PointerExit(1);
    Assert.Equal("Level 1", Text("ButtonText1"));
  }

  [Fact]
  public void WalkingSetsTheSpeedAndRunningPushes() {
    StartLevel();
    Land();
    // Walking sets the speed outright: an input of -1 gives -4 and turns the sprite left.
    Input.Set("Horizontal", -1);
    Scenes.Frames(1);
    Assert.Equal(-4f, Body.velocity.x);
    Assert.Equal(-1f, Player.transform.localScale.x);
    Assert.True(PlayerAnimator.GetBool("moving"));
    Input.Set("Horizontal", 1);
    // Running adds to the speed instead of setting it: -4 + 1/1.85 is about -3.459, and the sprite
    // turns right.
    Input.Set("Run", 1);
    Scenes.Frames(1);
    Assert.Equal(-4f + 1 / 1.85f, Body.velocity.x, 4);
    Assert.Equal(1f, Player.transform.localScale.x);
    // With no input the speed is expected scaled by -0.5, so -3.459 becomes about 1.730, and
    // moving turns false.
    Input.Set("Horizontal", 0);
    Scenes.Frames(1);
    Assert.Equal((-4f + 1 / 1.85f) * -0.5f, Body.velocity.x, 4);
    Assert.False(PlayerAnimator.GetBool("moving"));
  }

  [Fact]
  public void JumpingTakesAPlatformContactAndOnlyOnce() {
    StartLevel();
    // Without a platform contact the jump is ignored.
    Scenes.Press("Jump");
    Assert.Equal(0f, Body.velocity.y);
    Land();
    Scenes.Press("Jump");
    Assert.Equal(15f, Body.velocity.y);
    Scenes.Press("Jump");
    Assert.Equal(15f, Body.velocity.y);
  }

  [Fact]
  public void NeonFillsTheMeterAndFadesPlayerAndBarTowardTheTarget() {
    StartLevel();
    TakeNeon();
    // A neonCount of 5 gives 5, and the bar shows 5 of the meter's 20 as 0.25.
    Assert.Equal(5, Variables.neonLevel);
    Assert.Equal(0.25f, NeonBar);
    // Eight steps of a sixteenth of the way from 255 to the target red of 0 leave 127.
    Assert.Equal(new Color(127 / 255f, 1, 1, 1), Player.GetComponent<SpriteRenderer>().color);
    Assert.Equal(new Color(127 / 255f, 1, 1, 1), Find("UI").GetComponent<Image>().color);
  }

  [Fact]
  public void FloatingTakesNeonAndLettingGoRestoresFriction() {
    StartLevel();
    var movement = Player.GetComponent<MovementScript>();
    var collider = Player.GetComponent<Collider2D>();
    // With no neon the float is refused.
    Input.Set("Friction_Change", 1);
    Scenes.Frames(1);
    Assert.False(Variables.playerFloat);
    Input.Set("Friction_Change", 0);
    TakeNeon();
    Input.Set("Friction_Change", 1);
    // A second of floating is expected to use about half a unit, taking 5 down to between 4.4 and
    // 4.6.
    Scenes.Frames(60);
    Assert.True(Variables.playerFloat);
    Assert.Same(movement.no_friction, collider.sharedMaterial);
    Assert.True(PlayerAnimator.GetBool("float_hold"));
    Assert.InRange(Variables.neonLevel, 4.4, 4.6);
    Input.Set("Friction_Change", 0);
    Scenes.Frames(1);
    Assert.False(Variables.playerFloat);
    Assert.Same(movement.friction, collider.sharedMaterial);
    Assert.False(PlayerAnimator.GetBool("float_hold"));
    // Once the float is let go, no more neon is used.
    var neonLeft = Variables.neonLevel;
    Scenes.Frames(30);
    Assert.Equal(neonLeft, Variables.neonLevel);
  }

  [Fact]
  public void BoostCostsTwoAndPushesAlongTheVelocity() {
    StartLevel();
    // Boost costs 2, so with 0 neon the velocity stays as it was. After one pickup of 5, a boost
    // leaves 3 and doubles (4, 1) to (8, 2).
    Body.velocity = new Vector2(4, 1);
    Scenes.Press("Boost");
    Assert.Equal(new Vector2(4, 1), Body.velocity);
    TakeNeon();
    Scenes.Press("Boost");
    Assert.Equal(new Vector2(8, 2), Body.velocity);
    Assert.Equal(3, Variables.neonLevel);
  }

  [Fact]
  public void ReverseCostsTwoTurnsTheVelocityAndFlipsTheSprite() {
    StartLevel();
    Body.velocity = new Vector2(4, 1);
    // Reverse also costs 2: it does nothing at 0 neon, and after a pickup it turns (4, 1) into
    // (-4, -1) and faces the sprite left.
    Scenes.Press("Reverse");
    Assert.Equal(new Vector2(4, 1), Body.velocity);
    TakeNeon();
    Scenes.Press("Reverse");
    Assert.Equal(new Vector2(-4, -1), Body.velocity);
    Assert.Equal(-1f, Player.transform.localScale.x);
    Assert.Equal(3, Variables.neonLevel);
  }

  [Fact]
  public void CameraFollowsThePlayerWithParallaxUntilABorder() {
    StartLevel();
    var camera = Find("Main Camera");
    // The camera follows one for one. Background moves a third and Background2 a quarter
    // horizontally, so 0.3 gives 0.1 and 0.075, while vertically both move half.
    Step(0.3f, 0);
    AssertAt(0.3f, 0, camera.transform);
    AssertAt(0.1f, 0, Find("Background").transform);
    AssertAt(0.075f, 0, Find("Background2").transform);
    Step(0, 1);
    AssertAt(0.3f, 1, camera.transform);
    AssertAt(0.1f, 0.5f, Find("Background").transform);
    AssertAt(0.075f, 0.5f, Find("Background2").transform);
    // Three units off centre to the right the camera stays; to the left it follows.
    Step(3, 0);
    AssertAt(0.3f, 1, camera.transform);
    Step(-1, 0);
    AssertAt(-0.7f, 1, camera.transform);
    var left = Find("LevelBorderLeft").GetComponent<Collider2D>();
    // Inside the left border's trigger the camera stops following, and after OnTriggerExit2D it
    // follows again.
    camera.SendMessage("OnTriggerEnter2D", left);
    Step(-1, 0);
    AssertAt(-0.7f, 1, camera.transform);
    camera.SendMessage("OnTriggerExit2D", left);
    Step(-1, 0);
    AssertAt(-1.7f, 1, camera.transform);
  }

  [Fact]
  public void FallingOffTheScreenResetsTheLevel() {
    StartLevel();
    TakeNeon();
    // A y of -20 is below the view. One frame returns the player and camera to the origin and the
    // player's colour to white.
    Player.transform.position = new Vector3(0, -20, 0);
    Scenes.Frames(1);
    AssertAt(0, 0, Player.transform);
    AssertAt(0, 0, Find("Main Camera").transform);
    Assert.Equal(new Color(1, 1, 1, 1), Player.GetComponent<SpriteRenderer>().color);
    // On the next frame the reset is under way, with the bar image white again and neon at 0. 70
    // more frames end it.
    Scenes.Frames(1);
    AssertAt(0, 0, Find("Main Camera").transform);
    Assert.True(Variables.resetLevel);
    Assert.Equal(new Color(1, 1, 1, 1), Find("UI").GetComponent<Image>().color);
    Assert.Equal(0, Variables.neonLevel);
    Scenes.Frames(70);
    Assert.False(Variables.resetLevel);
    AssertAt(0, 0, Player.transform);
    AssertAt(0, 0, Find("Main Camera").transform);
    // A fall while floating within a second of neon, then neon during the next reset: each reset
    // still ends.
    Player.SendMessage("OnTriggerEnter2D", Find("NeonSource").GetComponent<Collider2D>());
    Input.Set("Friction_Change", 1);
    Scenes.Frames(2);
    Player.transform.position = new Vector3(0, -20, 0);
    Scenes.Frames(70);
    Assert.False(Variables.resetLevel);
    Player.transform.position = new Vector3(0, -20, 0);
    Scenes.Frames(2);
    TakeNeon();
    Assert.False(Variables.resetLevel);
  }

  [Fact]
  public void RestartReloadsTheLevelAndCancelGoesToLevelSelect() {
    StartLevel(2);
    var before = Player;
    // Restart reloads the same scene, so Player now finds a new object.
    Scenes.Press("Restart");
    Assert.Equal("Level_2", Application.loadedLevelName);
    Assert.NotSame(before, Player);
    Scenes.Press("Cancel");
    Assert.Equal("Level_Select", Application.loadedLevelName);
  }

  [Fact]
  public void TimerCountsGameTimeOnTheHud() {
    StartLevel();
    // The level's first frame from StartLevel plus these 60 make 61 steps of 1/60 s, and 61/60 is
    // about 1.0167, shown to three places.
    Scenes.Frames(60);
    Assert.Equal("1.017", Variables.timerText.text);
  }

  [Fact]
  public void FallingPlatformDropsUnderAPlayerWhoIsNotFloating() {
    StartLevel();
    var platform = Find("FallingPlatform");
    TakeNeon();
    Input.Set("Friction_Change", 1);
    Scenes.Frames(1);
    // A stay contact from a floating player leaves the platform kinematic. The same contact once
    // the float is let go drops the platform.
    platform.SendMessage("OnCollisionStay2D", new Collision2D(Player));
    Scenes.Frames(1);
    Assert.True(platform.GetComponent<Rigidbody2D>().isKinematic);
    Input.Set("Friction_Change", 0);
    Scenes.Frames(1);
    platform.SendMessage("OnCollisionStay2D", new Collision2D(Player));
    Scenes.Frames(1);
    Assert.False(platform.GetComponent<Rigidbody2D>().isKinematic);
  }

  [Fact]
  public void ElevatorRisesWaitsFallsWaitsAndItsSignFollows() {
    StartLevel();
    var elevator = Find("Elevator").transform;
    var sign = Find("ElevatorSign").transform;
    // One level frame has moved the elevator from 14.4 to 14.65, which is 0.25 a frame.
    Assert.Equal(14.65f, elevator.position.y, 3);
    Scenes.Frames(130);
    // At that rate 124 steps reach 45.4, so by now the elevator has stopped and waits with its
    // sign upright.
    Assert.Equal(45.4f, elevator.position.y, 2);
    Assert.Equal(global_variables.eleState.wait, Variables.eleUp);
    Assert.Equal(1f, sign.localScale.y);
    // After the wait it falls, and its sign flips to -1.
    Scenes.Frames(120);
    Assert.Equal(43.65f, elevator.position.y, 2);
    Assert.Equal(-1f, sign.localScale.y);
    Scenes.Frames(125);
    Assert.InRange(elevator.position.y, 14.1f, 14.4f);
    Assert.Equal(global_variables.eleState.wait, Variables.eleUp);
    // Back near its start it waits again, then rises with the sign upright.
    Scenes.Frames(121);
    Assert.Equal(global_variables.eleState.up, Variables.eleUp);
    Assert.Equal(1f, sign.localScale.y);
  }

  [Fact]
  public void PlayerTouchingTheEndFinishesTheLevel() {
    StartLevel();
    var ui = Find("UI");
    // Only the player counts: a contact from the ground changes nothing.
    Find("End").SendMessage("OnCollisionEnter2D", new Collision2D(Find("Ground")));
    Scenes.Frames(1);
    Assert.False(Variables.AtEnd);
    ReachEnd();
    Assert.Equal(new Color(0, 1, 0, 1), Find("Lightning").GetComponent<SpriteRenderer>().color);
    // finalTime trails timer by exactly one frame's 1/60 s.
    Assert.Equal(Variables.timer - Time.deltaTime, Variables.finalTime, 4);
    Assert.True(Variables.EndCanvas.activeSelf);
    Assert.False(ui.activeSelf);
    // After the end, horizontal input no longer moves the player.
    Input.Set("Horizontal", 1);
    Scenes.Frames(1);
    Assert.Equal(0f, Body.velocity.x);
  }

  [Fact]
  public void EndScreenShowsTimesStoresTheRankAndGoesOn() {
    StartLevel(2);
    ReachEnd();
    Assert.Equal(Variables.finalTime.ToString("F3"), Text("PlayerTime"));
    // Level_2's par of 15 is shown to three places, and a finish within a few frames ranks A+.
    Assert.Equal("15.000", Text("ParTime"));
    Assert.Equal("A+", Text("RankText"));
    Assert.Equal("A+", GameObject.FindGameObjectWithTag("ScoreTracker").GetComponent<ScoreScript>().LevelRanks[2]);
    Assert.True(Find("APlus").activeSelf);
    // From the end screen Restart reloads the level, and after another end Jump goes to
    // Level_Select.
    Scenes.Press("Restart");
    Assert.Equal("Level_2", Application.loadedLevelName);
    Scenes.Frames(1);
    ReachEnd();
    Scenes.Press("Jump");
    Assert.Equal("Level_Select", Application.loadedLevelName);
  }

  [Theory]
  [InlineData(49, "A+")]
  [InlineData(54, "A")]
  [InlineData(59, "B")]
  [InlineData(60, "C")]
  public void RankAgainstAParOf50(float finalTime, string rank) {
    StartLevel();
    ReachEnd();
    // Par and final time are changed after the end, and the next frame must rank them again.
    // Against 50, a time of 49 gives A+, 54 gives A, 59 gives B and 60 gives C.
    Variables.parTime = 50;
    Variables.finalTime = finalTime;
    Scenes.Frames(1);
    Assert.Equal(rank, Text("RankText"));
  }

  [Fact]
  public void NeonMeterStopsAt20() {
    StartLevel();
    for (int pickup = 1; pickup <= 5; pickup++) {
      // Each pickup adds 5, capped at 20, so the fifth adds nothing and the bar is full.
      Player.SendMessage("OnTriggerEnter2D", Find("NeonSource").GetComponent<Collider2D>());
      Scenes.Frames(1);
      Assert.Equal(System.Math.Min(5 * pickup, 20), Variables.neonLevel);
    }
    Assert.Equal(1f, NeonBar);
  }

  [Fact]
  public void FloatDrainStopsAtZeroAndThenNothingFloats() {
    StartLevel();
    // A neonCount of 1 gives one unit. At the half unit a second seen while floating, 150 frames
    // use all of it.
    Variables.neonCount = 1;
    TakeNeon();
    Input.Set("Friction_Change", 1);
    for (int frame = 0; frame < 150; frame++) {
      Scenes.Frames(1);
      Assert.True(Variables.neonLevel >= 0);
    }
    Assert.Equal(0, Variables.neonLevel);
    Assert.False(Variables.playerFloat);
  }
}
