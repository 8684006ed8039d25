// Stand-in for the Unity engine, written from the scripts' calls in src/: what is drawn, held as values.
// Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine {
  /// <summary>Orthographic: orthographicSize is half the view's height in world units.</summary>
  public class Camera : Component {
    public int pixelWidth = 1280;
    public int pixelHeight = 720;
    public float orthographicSize = 5;

    public Vector3 WorldToScreenPoint(Vector3 position) {
      var pixelsPerUnit = pixelHeight / (2 * orthographicSize);
      var offset = position - transform.position;
      return new Vector3(pixelWidth / 2f + offset.x * pixelsPerUnit, pixelHeight / 2f + offset.y * pixelsPerUnit, offset.z);
    }
  }

  public class SpriteRenderer : Component {
    public Color color = new Color(1, 1, 1, 1);
  }

  public class Animator : Component {
    readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
  }
}

namespace UnityEngine.UI {
  public class Text : Component {
    public string text;
  }

  /// <summary>Its value stays between 0 and 1.</summary>
  public class Slider : Component {
    float current;
    public float value { get => current; set => current = System.Math.Clamp(value, 0f, 1f); }
  }

  public class Image : Component {
    public Color color = new Color(1, 1, 1, 1);
  }
}
