// A stand-in for the Unity engine, written for this project's scripts; not Unity's code.
// The player's side: the scene's objects, the frame loop the host steps, coroutines and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int sceneToLoad = -1;
        internal static int frame;
        internal static double now;

        /// <summary>
        /// The UI element under the pointer, set by the host; a left click this frame reaches it
        /// as the event system's OnPointerClick.
        /// </summary>
        public static GameObject uiUnderPointer;

        public static IReadOnlyList<GameObject> SceneObjects
        {
            get { return objects; }
        }

        /// <summary>
        /// build creates the scene's objects when SceneManager loads that index.
        /// </summary>
        public static void RegisterScene(int index, System.Action build)
        {
            scenes[index] = build;
        }

        /// <summary>
        /// One frame of Time.deltaTime: Awake and Start, mouse events, Update, coroutines and
        /// Invokes, agents, then destroys and a requested scene load.
        /// </summary>
        public static void Step()
        {
            frame++;
            now += Time.deltaTime;
            StartBehaviours();
            if (Input.GetMouseButtonDown(0))
                Click();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && Runs(behaviour))
                    Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.destroyed)
                    coroutine.done = true;
                else if (coroutine.Ready())
                    coroutine.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (GameObject gameObject in objects.ToArray())
            {
                foreach (AI.NavMeshAgent agent in gameObject.GetComponents<AI.NavMeshAgent>())
                {
                    if (agent.enabled && gameObject.activeInHierarchy)
                        agent.Move(Time.deltaTime);
                }
            }
            foreach (Object target in toDestroy.ToArray())
            {
                if (target is GameObject gameObject)
                    Remove(gameObject);
            }
            toDestroy.Clear();
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                foreach (GameObject gameObject in objects.ToArray())
                {
                    if (gameObject.transform.parent is null)
                        Remove(gameObject);
                }
                coroutines.Clear();
                scenes[index]();
            }
            Input.EndFrame();
            uiUnderPointer = null;
        }

        /// <summary>
        /// Awake once for each behaviour on an active object, then Start once for each enabled one;
        /// again until none is left, so a behaviour enabled in another's Start starts this frame.
        /// </summary>
        private static void StartBehaviours()
        {
            bool called = true;
            while (called)
            {
                called = false;
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (!behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.awoken = called = true;
                        Call(behaviour, "Awake");
                    }
                }
                foreach (MonoBehaviour behaviour in Behaviours())
                {
                    if (behaviour.awoken && !behaviour.started && Runs(behaviour))
                    {
                        behaviour.started = called = true;
                        Call(behaviour, "Start");
                    }
                }
            }
        }

        private static void Click()
        {
            for (Transform ui = uiUnderPointer?.transform; ui != null; ui = ui.parent)
            {
                EventSystems.IPointerClickHandler[] handlers = ui.GetComponents<EventSystems.IPointerClickHandler>();
                foreach (EventSystems.IPointerClickHandler handler in handlers)
                    handler.OnPointerClick(new EventSystems.PointerEventData());
                if (handlers.Length > 0)
                    break;
            }
            Camera camera = Camera.main;
            if (camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
            {
                foreach (MonoBehaviour behaviour in hit.transform.GetComponents<MonoBehaviour>())
                {
                    if (behaviour.started && Runs(behaviour))
                        Call(behaviour, "OnMouseDown");
                }
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
                behaviours.AddRange(gameObject.GetComponents<MonoBehaviour>());
            return behaviours;
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
                component.destroyed = true;
            foreach (Transform child in gameObject.transform.children.ToArray())
                Remove(child.gameObject);
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
        }

        /// <summary>
        /// Calls a parameterless method found by name, whatever its access; as in Unity, an
        /// exception is logged and the frame goes on.
        /// </summary>
        internal static void Call(object target, string methodName)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + methodName;
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Stepped by the frame loop, not by its caller, so coroutines that wait on one another in
    /// an endless chain grow no call stack.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        private readonly IEnumerator routine;
        internal bool done;
        private object waitingFor;
        private double wakeTime;
        private int lastFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready()
        {
            if (lastFrame == EngineHost.frame)
                return false;
            if (waitingFor is Coroutine inner)
                return inner.done;
            return EngineHost.now >= wakeTime - 1e-6;
        }

        internal void Step()
        {
            lastFrame = EngineHost.frame;
            try
            {
                done = !routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                done = true;
            }
            if (done)
                return;
            waitingFor = routine.Current;
            wakeTime = EngineHost.now + (waitingFor is WaitForSeconds wait ? wait.seconds : 0);
        }
    }
}
