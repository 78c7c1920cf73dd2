// Stand-in for the Unity engine, which no registry serves; it is not the engine. It holds only the
// members that CustomController, the example and the tests call, doing just enough for the script
// to run. Left out: rendering, physics, sound output, input, the editor, scene files and the frame
// loop, which the host runs. The loaded scene is a plain list of the GameObjects made since the last
// LoadLevel, with no hierarchy; SendMessage reaches only the component it is called on; Quaternion
// keeps its Euler angles and does no rotation maths.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new Color(1, 0, 0, 1);
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class GameObject
    {
        // The loaded scene: every object made since the last Application.LoadLevel.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public string name;
        public string tag;
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        // As in Unity, both find only active objects of the loaded scene.
        public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => scene.Find(o => o.activeSelf && o.tag == tag);
    }

    public class Component
    {
        // Calls the named method, private ones too, as the engine calls Awake, Start and Update.
        public void SendMessage(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method == null)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            else
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Component
    {
        // Plays nothing: prints the clip's name instead.
        public void PlayOneShot(AudioClip clip) => Debug.Log("(sound: " + clip.name + ")");
    }

    public static class Time
    {
        public static float timeScale = 1;
        // The frame's real length, set by whoever runs the frames.
        public static float unscaledDeltaTime;
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Application
    {
        public static int loadedLevel;

        // Ends the objects of the current scene; building the next one is the host's part.
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            GameObject.scene.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
