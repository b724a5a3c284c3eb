// Stand-in for Unity (not the engine): the host's side, which player/ and the tests call. It holds
// the scenes in build order and runs the frame loop: scene load, Start, Update, coroutines,
// trigger overlaps, then the destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static int activeScene, pendingScene = -1;
        internal static List<Object> destroys = new List<Object>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Frame()
        {
            if (pendingScene >= 0)
            {
                // The old objects are simply dropped; OnDestroy is not called here, unlike Unity.
                objects.Clear();
                overlaps.Clear();
                activeScene = pendingScene;
                pendingScene = -1;
                scenes[activeScene].build();
            }
            Input.down = Input.pressed;
            Input.pressed = new HashSet<KeyCode>();

            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeInHierarchy))
            {
                Send(script, "Update");
            }
            // The yielded value is ignored: every routine resumes next frame, so WaitForSeconds
            // waits only one frame here, unlike Unity.
            foreach (MonoBehaviour script in Scripts())
            {
                foreach (IEnumerator routine in script.coroutines.ToList())
                {
                    if (!routine.MoveNext())
                    {
                        script.coroutines.Remove(routine);
                    }
                }
            }
            // Only OnTriggerEnter is sent; unlike Unity, no OnTriggerStay or OnTriggerExit
            // follows.
            Triggers();
            foreach (Object obj in destroys)
            {
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.parent = null;
                    Remove(gameObject);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                }
            }
            destroys.Clear();
        }

        // An asset, such as a prefab: the object and its children leave the scene.
        public static GameObject Prefab(GameObject gameObject)
        {
            Remove(gameObject);
            return gameObject;
        }

        // What the editor does with a serialized field: sets it, private or not.
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

        // Calls the method of that name on each script of the object that has one.
        public static void Send(GameObject gameObject, string message, params object[] args)
        {
            foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(script, message, args);
            }
        }

        public static void Press(KeyCode key) => Input.pressed.Add(key);

        public static void Hold(KeyCode key)
        {
            Input.held.Add(key);
            Press(key);
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                method = methods[(type, message)] = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            method?.Invoke(script, args);
        }

        // OnTriggerEnter goes to both objects when a pair with a trigger starts to overlap.
        static void Triggers()
        {
            List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.Overlaps(b) && now.Add((a, b)) && !overlaps.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                }
            }
            overlaps = now;
        }

        static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Remove(child.gameObject);
            }
        }
    }
}
