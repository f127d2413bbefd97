// Stand-in for the Unity engine: the members that src/ calls and the frame loop that runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            Copy(original, null, original.name + "(Clone)", position);

        static GameObject Copy(GameObject original, Transform parent, string name, Vector3 position)
        {
            GameObject copy = new GameObject(name) { active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = position;
            foreach (Component component in original.components) {
                // Components are shallow copies, so fields that point into the original's
                // hierarchy still point there, unlike Unity, which redirects them to the copy.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.name = name;
                copy.components.Add(clone);
            }
            foreach (GameObject child in Engine.objects.FindAll(o => o.transform.parent == original.transform)) {
                Copy(child, copy.transform, child.name, child.transform.localPosition);
            }
            return copy;
        }

        /// <summary>
        /// Removes the object and its direct children at once, while deeper descendants stay, and
        /// passing a component removes nothing. Unity instead destroys the whole hierarchy, or just
        /// the component, at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.objects.RemoveAll(o => o == obj || o.transform.parent?.gameObject == obj);
    }

    public class GameObject : Object
    {
        public bool active = true;
        public Transform transform;
        public List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        /// <summary>
        /// Sums local positions and ignores rotation and scale, unlike Unity.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;

        public void Translate(Vector3 translation) => localPosition = localPosition + translation;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class Collider : Behaviour
    {
    }

    // A box of size 1 around its object's position.
    public class BoxCollider : Collider
    {
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Console.WriteLine(name + ": " + stateName);
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine(name + ": play");
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 forward = new Vector3(0, 0, 1);
        public static Vector3 left = new Vector3(-1, 0, 0);

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public static class Random
    {
        static System.Random random = new();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { A, D, LeftArrow, RightArrow }

    public static class Input
    {
        public static HashSet<string> keys = new();

        public static bool GetKey(string name) => keys.Contains(name);

        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLower());
    }

    public static class Application
    {
        public static bool quitting;

        /// <summary>
        /// Only sets a flag, unlike Unity, which closes the application.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    public static class Engine
    {
        public static List<GameObject> objects = new();
        public static Action[] scenes;
        public static int nextScene = -1;
        static HashSet<MonoBehaviour> started = new();
        static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();
        static HashSet<(BoxCollider, BoxCollider)> contacts = new();

        public static void Load(int scene)
        {
            objects.Clear();
            started.Clear();
            routines.Clear();
            contacts.Clear();
            nextScene = -1;
            scenes[scene]();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Touch();
            foreach (GameObject o in objects.ToArray()) {
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>()) {
                    if (o.activeInHierarchy && script.enabled) {
                        if (started.Add(script)) {
                            Send(script, "Start");
                        }
                        Send(script, "Update");
                    }
                }
            }
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject) || !r.owner.gameObject.activeInHierarchy);
            foreach (var r in routines.FindAll(r => Time.time >= r.wake)) {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            if (nextScene >= 0) {
                Load(nextScene);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) {
                // Every yield must be a WaitForSeconds and anything else throws, unlike Unity,
                // which also accepts null and other yield instructions.
                routines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
            }
        }

        static void Touch()
        {
            var boxes = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(b => b?.enabled == true).ToArray();
            HashSet<(BoxCollider, BoxCollider)> touching = new();
            foreach (BoxCollider a in boxes) {
                foreach (BoxCollider b in boxes) {
                    Vector3 d = a.transform.position + b.transform.position * -1;
                    // Each overlapping pair calls OnTriggerEnter on both objects' scripts once
                    // when contact begins. Unlike Unity, no Rigidbody or trigger flag is needed.
                    if (a != b && Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 1 && touching.Add((a, b))
                        && !contacts.Contains((a, b))) {
                        foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>()) {
                            Send(script, "OnTriggerEnter", b);
                        }
                    }
                }
            }
            contacts = touching;
        }

        static void Send(MonoBehaviour script, string method, params object[] args)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.nextScene = sceneBuildIndex;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
