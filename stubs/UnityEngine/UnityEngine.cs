// A stand-in for the Unity engine, not Unity. It holds only the members that this project's
// scripts (src/) and its host example call, and behaves as Unity does where the scripts rely on it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name { get; set; }

        // Clones components, their public fields and the children, into the scene at once.
        public static GameObject Instantiate (GameObject original) {
            GameObject clone = Clone(original);
            clone.name = original.name + "(Clone)";
            GameObject.scene.Add(clone);
            return clone;
        }

        public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
            GameObject clone = Instantiate(original);
            clone.transform.position = position;
            return clone;
        }

        static GameObject Clone (GameObject original) {
            GameObject clone = new GameObject(original.name, true);
            clone.transform.position = original.transform.position;
            foreach (Component part in original.components) {
                Component copy = clone.Add((Component)Activator.CreateInstance(part.GetType()));
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
                    field.SetValue(copy, field.GetValue(part));
                }
            }
            foreach (Transform child in original.transform.children) {
                Clone(child.gameObject).transform.parent = clone.transform;
            }
            return clone;
        }

        // Takes the object and its children out of the scene.
        public static void Destroy (Object obj) {
            (obj as GameObject)?.transform.Detach();
        }

        // The live objects, roots before their children; only GameObject is asked for here.
        public static Object[] FindObjectsOfType (Type type) {
            // The type argument is ignored, unlike Unity, which returns only objects of that type.
            return GameObject.scene.SelectMany(root => root.transform.Tree()).ToArray();
        }
    }

    public class GameObject : Object {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform { get; }

        // A prefab is not in the scene until it is instantiated.
        public GameObject (string name, bool prefab = false) {
            this.name = name;
            transform = (Transform)new Transform().Attach(this);
            if (!prefab) {
                scene.Add(this);
            }
        }

        public T GetComponent<T> () where T : Component {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T> () where T : Component, new() {
            return (T)Add(new T());
        }

        internal Component Add (Component part) {
            components.Add(part);
            return part.Attach(this);
        }

        // Calls the method of that name, public or private, on each MonoBehaviour of the object.
        public void SendMessage (string methodName) {
            // A method no behaviour has is skipped silently, unlike Unity, which logs an error by
            // default.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
                behaviour.Call(methodName);
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; private set; }

        internal Component Attach (GameObject owner) {
            gameObject = owner;
            return this;
        }
    }

    public class Transform : Component {
        /// <summary>
        /// Kept per object: moving a parent does not move its children here, unlike Unity.
        /// </summary>
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent {
            get { return parentTransform; }
            set {
                Detach();
                parentTransform = value;
                // A null parent throws here, unlike Unity, which makes the object a root.
                value.children.Add(this);
            }
        }

        internal void Detach () {
            GameObject.scene.Remove(gameObject);
            parentTransform?.children.Remove(this);
            parentTransform = null;
        }

        // In the scene when its root is one of the scene's roots.
        internal bool InScene () {
            return parentTransform != null ? parentTransform.InScene() : GameObject.scene.Contains(gameObject);
        }

        internal IEnumerable<GameObject> Tree () {
            return children.SelectMany(child => child.Tree()).Prepend(gameObject);
        }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        internal void Call (string methodName) {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            try {
                method?.Invoke(this, null);
            }
            catch (TargetInvocationException e) {
                Console.Error.WriteLine(e.InnerException); // logged, and the game goes on, as in Unity
            }
        }
    }

    // Not Unity's API: the one call a host makes to run a frame, as the engine's player loop does.
    public static class Engine {
        public static void RunFrame () {
            List<MonoBehaviour> behaviours = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours) {
                if (!behaviour.started && behaviour.gameObject.transform.InScene()) {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                if (behaviour.gameObject.transform.InScene()) {
                    behaviour.Call("Update");
                }
            }
        }

        internal static GameObject[] Live () {
            return (GameObject[])Object.FindObjectsOfType(typeof(GameObject));
        }
    }

    public class Sprite : Object {
    }

    public class SpriteRenderer : Component {
        public Sprite sprite;
    }

    // An orthographic camera.
    public class Camera : Component {
        public float orthographicSize;
        public float aspect;

        public static Camera main {
            // The first camera found, unlike Unity, which returns the first one tagged MainCamera.
            get { return Engine.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ViewportToWorldPoint (Vector3 point) {
            Vector3 at = gameObject.transform.position;
            return new Vector3(at.x + (point.x - 0.5f) * 2 * orthographicSize * aspect,
                at.y + (point.y - 0.5f) * 2 * orthographicSize, at.z + point.z);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3 (float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString () {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public static class Application {
        // StreamingAssets beside the built program, as in a player build.
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
    }
}

namespace UnityEngine.UI {
    public class InputField : Component {
        public string text = string.Empty;
    }

    public class Text : Component {
        public string text = string.Empty;
    }
}
