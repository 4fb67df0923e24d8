// Stand-in for the Unity engine: the player loop. What only the host needs (the scene list, loading a
// scene, running one frame, the coming frame's input) is public here; the rest serves the other
// stand-in classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public string method;
            public double wakeTime;
        }

        private const float FrameTime = 1f / 30f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        internal static bool building;
        private static bool inFrame;
        private static int pendingScene = -1;
        internal static int sceneIndex = -1;
        internal static int frame;
        internal static double levelStart;
        private static string root = Directory.GetCurrentDirectory();

        /// <summary>Set by Application.Quit; the host ends its loop.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>Folder that holds persistentDataPath and, beside it, the PlayerPrefs file.</summary>
        public static string Root
        {
            get { return root; }
            set { root = value; PlayerPrefs.Reload(); }
        }

        public static IEnumerable<GameObject> Roots
        {
            get { return objects.FindAll(o => o.transform.parent == null); }
        }

        internal static double Time { get { return frame * (double)FrameTime; } }

        public static void AddScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.Key == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' is not in the scene list");
            return index;
        }

        internal static string SceneName { get { return sceneIndex < 0 ? "" : scenes[sceneIndex].Key; } }

        public static void LoadScene(string name)
        {
            LoadScene(SceneIndex(name));
        }

        /// <summary>Inside a frame the load waits for the frame's end, as in Unity.</summary>
        public static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("No scene " + index + " in the scene list");
            if (inFrame) { pendingScene = index; return; }
            foreach (GameObject o in objects.ToArray())
            {
                if (o.transform.parent == null && !o.destroyed) DestroyNow(o);
            }
            objects.Clear();
            routines.Clear();
            sceneIndex = index;
            levelStart = Time;
            Print("scene", scenes[index].Key);
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (GameObject o in objects.ToArray())
            {
                if (o.transform.parent == null && o.activeInHierarchy) Activate(o);
            }
        }

        /// <summary>Clears the scene, the clock and the input, and points the saved data at a new root.</summary>
        public static void Reset(string newRoot)
        {
            objects.Clear();
            routines.Clear();
            destroyQueue.Clear();
            pendingScene = -1;
            sceneIndex = -1;
            frame = 0;
            levelStart = 0;
            QuitRequested = false;
            Input.Clear();
            Root = newRoot;
        }

        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            Input.touch = new Touch { phase = phase, position = position };
        }

        public static void SetKey(KeyCode key)
        {
            Input.key = key;
        }

        public static void SetMouse(bool down, Vector3 position)
        {
            Input.mouseDown = down;
            Input.mouseUp = !down;
            Input.mouse = position;
        }

        /// <summary>Focuses the field and sets its text, as typing into it does.</summary>
        public static void Type(InputField field, string text)
        {
            foreach (GameObject o in objects)
            {
                InputField other = o.GetComponent<InputField>();
                if (other != null) other.focused = false;
            }
            field.focused = true;
            field.text = text;
        }

        /// <summary>One frame of 1/30 s; a UI event, if given, is handled after the Starts, as the event system does.</summary>
        public static void Frame(Action uiEvent = null)
        {
            inFrame = true;
            try
            {
                frame++;
                List<MonoBehaviour> present = RunStarts();
                if (uiEvent != null)
                {
                    uiEvent();
                    present = RunStarts();
                }
                foreach (MonoBehaviour mb in present)
                {
                    // Only Update is called each frame; Unity also calls FixedUpdate and
                    // LateUpdate, and no stage here does that.
                    if (mb.started && mb.isActiveAndEnabled && !mb.gameObject.destroyed) Call(mb, "Update");
                }
                foreach (Routine r in routines.ToArray())
                {
                    if (routines.Contains(r) && Time >= r.wakeTime - 1e-4) Step(r);
                }
                foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
                destroyQueue.Clear();
            }
            finally
            {
                inFrame = false;
                Input.Clear();
            }
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        internal static void Quit()
        {
            Print("quit", null);
            QuitRequested = true;
        }

        internal static void Print(string kind, string text)
        {
            Console.WriteLine(text == null ? "[" + kind + "]" : "[" + kind + "] " + text);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject o in objects)
            {
                foreach (Component c in o.components)
                {
                    if (c is MonoBehaviour mb) list.Add(mb);
                }
            }
            return list;
        }

        /// <summary>Starts what is due, those that the Starts bring too; returns the behaviours then present.</summary>
        private static List<MonoBehaviour> RunStarts()
        {
            while (true)
            {
                bool any = false;
                List<MonoBehaviour> present = Behaviours();
                foreach (MonoBehaviour mb in present)
                {
                    if (mb.started || !mb.awoken || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    any = true;
                    Call(mb, "Start");
                }
                if (!any) return present;
            }
        }

        private static List<GameObject> Tree(GameObject top, bool activeOnly)
        {
            var list = new List<GameObject> { top };
            for (int i = 0; i < list.Count; i++)
            {
                foreach (Transform child in list[i].transform.children)
                {
                    if (!activeOnly || child.gameObject.active) list.Add(child.gameObject);
                }
            }
            return list;
        }

        /// <summary>Awake once, then OnEnable, for every behaviour that has just become active.</summary>
        internal static void Activate(GameObject top)
        {
            if (building) return;
            foreach (GameObject o in Tree(top, true))
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || !o.activeInHierarchy) continue;
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Call(mb, "Awake");
                    }
                    if (mb.enabled && o.activeInHierarchy) Call(mb, "OnEnable");
                }
            }
        }

        /// <summary>OnDisable for the behaviours of a tree that has just gone inactive; their coroutines end.</summary>
        private static void Deactivate(GameObject top)
        {
            foreach (GameObject o in Tree(top, true))
            {
                routines.RemoveAll(r => r.owner.gameObject == o && r.steps != null);
                foreach (Component c in o.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
            }
        }

        internal static void ActivationChanged(GameObject o, bool was)
        {
            if (building) return;
            bool now = o.activeInHierarchy;
            if (was && !now) Deactivate(o);
            if (!was && now) Activate(o);
        }

        internal static void Destroy(Object obj)
        {
            if (inFrame) destroyQueue.Add(obj);
            else DestroyNow(obj);
        }

        private static void DestroyNow(Object obj)
        {
            // Only a GameObject can be destroyed here, because a component fails this cast,
            // whereas Unity's Destroy removes just that component.
            var top = (GameObject)obj;
            if (top.destroyed) return;
            if (top.activeInHierarchy) Deactivate(top);
            foreach (GameObject o in Tree(top, false))
            {
                foreach (Component c in o.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
                }
                o.destroyed = true;
                objects.Remove(o);
                routines.RemoveAll(r => r.owner.gameObject == o);
            }
            if (top.transform.parent != null) top.transform.parent.children.Remove(top.transform);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            routines.Add(new Routine { owner = owner, method = method, wakeTime = Time + delay });
        }

        private static void Step(Routine r)
        {
            if (r.method != null)
            {
                routines.Remove(r);
                Call(r.owner, r.method);
                return;
            }
            bool more;
            try { more = r.steps.MoveNext(); }
            catch { routines.Remove(r); throw; }
            if (!more) { routines.Remove(r); return; }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            // Any yielded value other than WaitForSeconds waits one 1/30 s frame here; Unity
            // handles values such as WaitForEndOfFrame, or a yielded coroutine it waits for, in
            // their own ways.
            r.wakeTime = Time + (wait != null ? wait.seconds : FrameTime);
        }

        /// <summary>Calls a method found by name, private ones too; a Start that is a coroutine runs as one.</summary>
        internal static void Call(MonoBehaviour mb, string name)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (System.Type t = mb.GetType(); t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            if (method == null) return;
            object result;
            try { result = method.Invoke(mb, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
            if (result is IEnumerator steps) StartCoroutine(mb, steps);
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> copies)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : System.Type.EmptyTypes);
            copy.layer = source.layer;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var component = (Component)Activator.CreateInstance(c.GetType());
                component.gameObject = copy;
                copy.components.Add(component);
                map[c] = component;
                copies.Add(new KeyValuePair<Component, Component>(component, c));
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, map, copies).transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>Copies the public fields, pointing references inside the copied tree at their copies.</summary>
        internal static void CopyFields(Component copy, Component source, Dictionary<object, object> map)
        {
            if (source is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
            // Every public field that is not readonly is copied, delegates included. Unity's
            // Instantiate copies serialized fields instead, which include private fields marked
            // SerializeField and leave out delegates and other types it cannot serialize.
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (!field.IsInitOnly) field.SetValue(copy, Remap(field.GetValue(source), map));
            }
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Delegate d && d.Target != null && map.TryGetValue(d.Target, out object target))
            {
                return Delegate.CreateDelegate(d.GetType(), target, d.Method);
            }
            // All listeners are copied here, while Unity's Instantiate copies only the persistent
            // listeners of a UnityEvent, not those added at run time with AddListener.
            if (value is UnityEvent e)
            {
                var copy = (UnityEvent)Activator.CreateInstance(e.GetType());
                foreach (UnityAction call in e.calls) copy.calls.Add((UnityAction)Remap(call, map));
                return copy;
            }
            return value;
        }
    }
}
