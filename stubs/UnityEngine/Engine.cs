// Plain stand-in of the Unity engine for this project: the frame loop that the host (the start or a test) runs, in
// place of the engine's own, and a way to clear the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the scene's objects, one frame at a time.
    /// </summary>
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Set by Application.Quit; the start then stops.
        /// </summary>
        public static bool quit;

        internal static int frameCount;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// One frame of that many real seconds: Update, coroutines, LateUpdate and OnGUI on the components
        /// of active objects, Start before a component's first call. The host's input lasts this frame.
        /// </summary>
        public static void Frame(float seconds)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Each("Update");
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                foreach (Routine routine in behaviour.routines.ToArray())
                {
                    if (behaviour.gameObject.activeInHierarchy && !behaviour.destroyed && routine.Ready && !routine.Advance()) behaviour.routines.Remove(routine);
                }
            }
            Each("LateUpdate");
            GUI.drawn.Clear();
            Each("OnGUI");
            GUI.click = null;
            Input.EndFrame();
        }

        /// <summary>
        /// Destroys every object and sets time, input, screen and platform back, as a new start of the program would.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            quit = false;
            Time.timeScale = 1;
            Input.EndFrame();
            Input.mousePosition = default;
            GUI.click = null;
            GUI.drawn.Clear();
            GUIUtility.hotControl = 0;
            Screen.width = 960;
            Screen.height = 640;
            Application.platform = default;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject o in objects.ToArray())
            {
                foreach (Component component in o.components) if (component is MonoBehaviour behaviour) found.Add(behaviour);
            }
            return found;
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.destroyed || !behaviour.gameObject.activeInHierarchy) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                if (!behaviour.destroyed) Call(behaviour, method);
            }
        }

        /// <summary>
        /// Calls the component's method of that name with no arguments, if it has one; an exception is logged, as the
        /// engine does.
        /// </summary>
        internal static void Call(Component component, string name)
        {
            Type type = component.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = method;
            }
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
