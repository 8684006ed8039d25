// Stand-in for the Unity engine, written from the scripts' calls in src/: scenes, the frame loop, time and
// input. The host (example/) registers the scenes, sets the input and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
  public static class Application {
    static (string name, Action build)[] scenes;
    static int? levelToLoad;

    public static int loadedLevel { get; private set; }
    public static string loadedLevelName => scenes[loadedLevel].name;
    public static bool hasQuit { get; private set; }

    /// <summary>Starts a run: the scenes in build order, each the code that creates its objects, and
    /// the first of them loaded at once in an empty world.</summary>
    public static void Launch(params (string name, Action build)[] buildOrder) {
      scenes = buildOrder;
      hasQuit = false;
      levelToLoad = null;
      Time.frame = 0;
      Input.Clear();
      GameObject.live.Clear();
      Load(0);
    }

    public static void LoadLevel(string name) => levelToLoad = Array.FindIndex(scenes, s => s.name == name);

    public static void LoadLevel(int index) => levelToLoad = index;

    public static void Quit() => hasQuit = true;

    /// <summary>One frame: Start on each behaviour not yet started, then Update, then the due invokes,
    /// then the physics step, then a scene load asked for in this frame. Inactive objects are skipped.</summary>
    public static void RunFrame() {
      Time.frame++;
      var behaviours = GameObject.live.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
      foreach (var behaviour in behaviours.Where(b => !b.started)) {
        if (behaviour.gameObject.activeSelf) {
          behaviour.started = true;
          behaviour.Call("Start");
        }
      }
      foreach (var behaviour in behaviours.Where(b => b.started && b.gameObject.activeSelf)) {
        behaviour.Call("Update");
      }
      MonoBehaviour.RunDue();
      foreach (var body in GameObject.live.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody2D>())) {
        if (body != null && !body.isKinematic) {
          body.transform.position += new Vector3(body.velocity.x * Time.deltaTime, body.velocity.y * Time.deltaTime, 0);
        }
      }
      if (levelToLoad is int level) {
        levelToLoad = null;
        Load(level);
      }
    }

    /// <summary>Destroys every object not kept by DontDestroyOnLoad, then creates the scene's.</summary>
    static void Load(int index) {
      GameObject.live.RemoveAll(o => !o.kept);
      MonoBehaviour.Forget();
      loadedLevel = index;
      scenes[index].build();
    }
  }

  /// <summary>A fixed step of 1/60 s a frame.</summary>
  public static class Time {
    internal static int frame;
    internal static double now => frame / 60.0;
    public static float deltaTime => 1f / 60;
  }

  /// <summary>Named buttons and axes; one name can be both, held while its value isn't 0.</summary>
  public static class Input {
    static readonly Dictionary<string, (float value, int changed)> states = new Dictionary<string, (float, int)>();

    /// <summary>Set by the host between frames; a press or release shows in the next frame.</summary>
    public static void Set(string name, float value) {
      var changed = GetButton(name) == (value != 0) ? states.GetValueOrDefault(name).changed : Time.frame + 1;
      states[name] = (value, changed);
    }

    internal static void Clear() => states.Clear();

    public static float GetAxis(string name) => states.GetValueOrDefault(name).value;

    public static bool GetButton(string name) => GetAxis(name) != 0;

    public static bool GetButtonDown(string name) => GetButton(name) && states.GetValueOrDefault(name).changed == Time.frame;

    public static bool GetButtonUp(string name) => !GetButton(name) && states.GetValueOrDefault(name).changed == Time.frame;
  }
}
