// A stand-in for the Unity engine, not Unity itself: only the members that the scripts in src/ call,
// and the engine's part that lets them run (objects, components, frames, input and scenes). It has no
// rendering, physics or real audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return (object)o != null;
        }

        /// <summary>
        /// Copies the original's whole hierarchy into the running scene; the copy's references to objects
        /// of that hierarchy point at the copy's own objects.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Copy(source, copies);
            foreach (Object copy in copies.Values)
            {
                Relink(copy, copies);
            }

            GameObject root = (GameObject)copies[source];
            root.transform.parentTransform = null;
            root.prefab = false;
            foreach (MonoBehaviour behaviour in copies.Values.OfType<MonoBehaviour>())
            {
                behaviour.started = false;
                Engine.Call(behaviour, "Awake");
            }
            return (T)copies[original];
        }

        static void Copy(GameObject source, Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)((Object)source).MemberwiseClone();
            copies[source] = copy;
            Engine.objects.Add(copy);
            foreach (Component component in source.components)
            {
                copies[component] = (Object)((Object)component).MemberwiseClone();
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject, copies);
            }
        }

        static void Relink(Object copy, Dictionary<Object, Object> copies)
        {
            for (Type t = copy.GetType(); t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy);
                    if (value is Object o && copies.ContainsKey(o))
                    {
                        field.SetValue(copy, copies[o]);
                    }
                    else if (value is IList list && !(value is Array))
                    {
                        // Lists are copied too, so that a copy never shares one with its original.
                        IList copiedList = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list)
                        {
                            copiedList.Add(item is Object i && copies.ContainsKey(i) ? copies[i] : item);
                        }
                        field.SetValue(copy, copiedList);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every object of the stand-in is a UI object: its transform is a RectTransform.
    /// </summary>
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool prefab;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<RectTransform>();
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }
        public bool activeSelf
        {
            get { return active; }
        }
        public bool activeInHierarchy
        {
            get { return active && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        /// <summary>
        /// Also finds a component of a type derived from T.
        /// </summary>
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// The first active object of the running scene with that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>
    /// The stand-in calls a script's own Awake, Start and Update, private or not, by their names.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    /// <summary>
    /// A world position is the sum of the local positions up the hierarchy: the stand-in neither rotates
    /// nor scales children, and a rotation is the same in world and local space.
    /// </summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }
        public int childCount
        {
            get { return children.Count; }
        }
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }
    }

    /// <summary>
    /// Anchored at its parent's centre, with its pivot at its own centre.
    /// </summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = value; }
        }
        public Rect rect
        {
            get { return new Rect(sizeDelta.x, sizeDelta.y); }
        }
    }

    public class Canvas : Component
    {
        public float scaleFactor = 1f;
    }

    public class CanvasGroup : Component
    {
        float _alpha = 1f;

        public float alpha
        {
            get { return _alpha; }
            set { _alpha = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Sprite : Object
    {
        public Rect rect;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing: Play writes what would be heard.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;

        public void Play()
        {
            Console.WriteLine("Audio: " + name + " plays " + clip?.name + " at volume " + volume);
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Return
    }

    /// <summary>
    /// Reads the input that the host sets through Engine.
    /// </summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }
        public static bool GetButtonDown(string buttonName)
        {
            return Engine.buttons.Contains(buttonName);
        }
        public static float GetAxis(string axisName)
        {
            Engine.axes.TryGetValue(axisName, out float value);
            return value;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
    public class SerializeField : Attribute
    {
    }
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    /// <summary>
    /// The host's side of the stand-in, doing the engine's part: the scenes, the frames, the input, and
    /// fields set as a scene file would set them.
    /// </summary>
    public static class Engine
    {
        /// <summary>
        /// Each scene's builder, which creates its objects as its scene file would; LoadScene runs it.
        /// </summary>
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static HashSet<string> buttons = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        static string pendingScene;
        static bool inFrame;

        /// <summary>
        /// A key or button is down for the next frame only; an axis holds its value until it is set again.
        /// </summary>
        public static void KeyDown(KeyCode key)
        {
            keys.Add(key);
        }
        public static void ButtonDown(string buttonName)
        {
            buttons.Add(buttonName);
        }
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// Keeps an object and its children out of the running scene, to be copied by Instantiate.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            prefab.prefab = true;
        }

        /// <summary>
        /// Sets a field, private or not, as a scene file would.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>
        /// The active objects of the running scene that have no parent.
        /// </summary>
        public static List<GameObject> Roots()
        {
            return objects.FindAll(o => o.transform.parent == null && o.activeInHierarchy);
        }

        /// <summary>
        /// Runs one frame: Start for each script not yet started, then Update, on every active object; a
        /// scene loaded during the frame replaces the running one at its end.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            inFrame = true;
            List<MonoBehaviour> behaviours = objects.FindAll(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                Call(behaviour, "Update");
            }
            inFrame = false;
            keys.Clear();
            buttons.Clear();
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        internal static void Load(string scene)
        {
            if (inFrame)
            {
                pendingScene = scene;
                return;
            }
            pendingScene = null;
            objects = new List<GameObject>();
            Scenes[scene]();
            Console.WriteLine("Scene loaded: " + scene);
        }

        /// <summary>
        /// As in Unity, an exception in a script is logged and the frame goes on.
        /// </summary>
        internal static void Call(Component component, string method)
        {
            try
            {
                component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
