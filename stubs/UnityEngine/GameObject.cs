// Stand-in for the Unity engine, written from the scripts' calls in src/: objects, their components and
// the behaviours' calls by name (Start, Update, Invoke, SendMessage).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
  public class GameObject {
    /// <summary>The live objects, in creation order.</summary>
    internal static readonly List<GameObject> live = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;

    public string name;
    public string tag = "Untagged";
    public Transform transform { get; } = new Transform();
    public bool activeSelf { get; private set; } = true;
    public GameObject gameObject => this;

    public GameObject(string name) {
      this.name = name;
      live.Add(this);
    }

    public T AddComponent<T>() where T : Component, new() {
      var component = new T { gameObject = this };
      components.Add(component);
      return component;
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject Find(string name) => live.FirstOrDefault(o => o.activeSelf && o.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => live.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(o => o.activeSelf && o.tag == tag).ToArray();

    /// <summary>Calls the named method, private ones too, on each of this object's behaviours.</summary>
    public void SendMessage(string methodName, object value) {
      foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) {
        behaviour.Call(methodName, value);
      }
    }
  }

  /// <summary>No parent hierarchy: the local position is the position.</summary>
  public class Transform {
    public Vector3 position;
    public Vector3 localPosition { get => position; set => position = value; }
    public Vector3 localScale = new Vector3(1, 1, 1);
  }

  public class Component {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
  }

  public class MonoBehaviour : Component {
    record Invocation(MonoBehaviour target, string name, double due, float interval);

    /// <summary>Invokes waiting, in the order they were asked for; a repeat goes to the back.</summary>
    static readonly List<Invocation> scheduled = new List<Invocation>();
    internal bool started;

    public void Invoke(string methodName, float time) => scheduled.Add(new Invocation(this, methodName, Time.now + time, 0));

    public void InvokeRepeating(string methodName, float time, float repeatRate) =>
      scheduled.Add(new Invocation(this, methodName, Time.now + time, repeatRate));

    public void CancelInvoke() => scheduled.RemoveAll(i => i.target == this);

    public void CancelInvoke(string methodName) => scheduled.RemoveAll(i => i.target == this && i.name == methodName);

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

    internal void Call(string methodName, object value = null) {
      var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }

    /// <summary>Runs every invoke that is due by now, repeats again while they stay due.</summary>
    internal static void RunDue() {
      // A millionth of a second's slack, so that times summed in different orders still meet.
      for (Invocation due; (due = scheduled.Find(i => i.due <= Time.now + 1e-6)) != null; ) {
        scheduled.Remove(due);
        if (due.interval > 0) {
          scheduled.Add(due with { due = due.due + due.interval });
        }
        due.target.Call(due.name);
      }
    }

    /// <summary>Drops the invokes of behaviours whose objects are gone.</summary>
    internal static void Forget() => scheduled.RemoveAll(i => !GameObject.live.Contains(i.target.gameObject));
  }
}
