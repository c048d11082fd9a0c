// Part of the stand-in for the Unity engine: the player loop. It keeps the live objects, sends the
// MonoBehaviour messages (found by name, private ones too, up the base classes), steps coroutines
// and runs the destroy queue. The host and the tests drive it through the public API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
namespace UnityEngine
{
    public static class StandInPlayer
    {
        internal enum Wait { NextFrame, Seconds, EndOfFrame, Coroutine }

        internal static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<GameObject> s_Prefabs = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider> s_Colliders = new List<Collider>();
        internal static readonly List<Camera> s_Cameras = new List<Camera>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool s_Compact;
        static bool s_StartPending;     // an unstarted behaviour got OnEnable since the last Start pass

        #region Public API
        /// One frame: input, time, Start, FixedUpdate steps, Update, coroutines, LateUpdate,
        /// end-of-frame coroutines, then the destroy queue.
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Input.BeginFrame();
            Time.BeginFrame(deltaTime);
            RunStarts();
            while (Time.BeginFixedStep())
            {
                RunStarts();
                SendToRunning(b => b.m_FixedUpdate);
            }
            Time.EndFixedSteps();
            SendToRunning(b => b.m_Update);
            ResumeCoroutines();
            SendToRunning(b => b.m_LateUpdate);
            ResumeEndOfFrame();
            RunDestroyQueue();
            Compact();
        }

        /// Forgets every object, coroutine, input, the time and the screen size (between tests in one process).
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects) MarkDestroyed(go);
            foreach (GameObject go in s_Prefabs) MarkDestroyed(go);
            s_GameObjects.Clear(); s_Prefabs.Clear(); s_Behaviours.Clear(); s_Colliders.Clear(); s_Cameras.Clear();
            foreach (Coroutine c in s_Coroutines) c.m_Done = true;
            s_Coroutines.Clear(); s_DestroyQueue.Clear();
            Input.Reset();
            Time.Reset();
            Screen.Reset();
            Application.s_Quitting = false;
        }

        /// Every live GameObject (roots and children) in creation order.
        public static IEnumerable<GameObject> GameObjects
        {
            get { foreach (GameObject go in s_GameObjects.ToArray()) if (!go.m_Destroyed) yield return go; }
        }

        /// Touch (finger 0) and mouse button 0: down at (x, y) on the next frame, up on the frame after.
        public static void Tap(float x, float y) => Input.QueueTap(new Vector2(x, y));
        /// Finger 0 (and mouse button 0) down at (x, y), or moved there if it is down; held until Release.
        public static void Touch(float x, float y) => Input.QueueTouch(new Vector2(x, y));
        /// The held finger goes up.
        public static void Release() => Input.QueueRelease();
        /// The physics' part for one impact that it doesn't simulate: OnCollisionEnter, then
        /// OnCollisionExit, to the behaviours of both objects.
        public static void Collide(Collider a, Collider b)
        {
            var toA = new Collision { collider = b };
            var toB = new Collision { collider = a };
            SendToAll(a.gameObject, "OnCollisionEnter", toA);
            SendToAll(b.gameObject, "OnCollisionEnter", toB);
            SendToAll(a.gameObject, "OnCollisionExit", toA);
            SendToAll(b.gameObject, "OnCollisionExit", toB);
        }
        /// The other collider enters the trigger: OnTriggerEnter to the behaviours of the trigger's object.
        public static void EnterTrigger(Collider trigger, Collider other) => SendToAll(trigger.gameObject, "OnTriggerEnter", other);
        /// The key goes down on the next frame and up on the frame after.
        public static void PressKey(KeyCode key) => Input.QueuePress(key);
        /// Sets what Input.GetAxis(name) returns until set again.
        public static void SetAxis(string name, float value) => Input.s_Axes[name] = value;
        /// The player leaving the app (focused false) or coming back to it: OnApplicationFocus, then
        /// OnApplicationPause, to every active and enabled behaviour.
        public static void SetFocus(bool focused)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.isActiveAndEnabled) CallByName(b, "OnApplicationFocus", focused);
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
                if (!b.m_Destroyed && b.isActiveAndEnabled) CallByName(b, "OnApplicationPause", !focused);
        }
        /// True once Application.Quit was called.
        public static bool Quitting => Application.s_Quitting;

        /// A prefab: a GameObject that is not in the scene, never active, and that Instantiate copies.
        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name, true);
            s_Prefabs.Add(go);
            return go;
        }
        #endregion

        #region Objects and activation
        internal static void Register(GameObject go) => s_GameObjects.Add(go);

        // A component attached to its GameObject: listed, and woken if the object is active.
        internal static void Added(Component c)
        {
            Register(c);
            if (c.m_GameObject.activeInHierarchy) Activate(c);
        }

        internal static void Register(Component c)
        {
            if (c.m_GameObject.m_IsAsset) return;
            if (c is MonoBehaviour b)
            {
                Type type = b.GetType();
                b.m_Update = MessageDelegate(b, FindMethod(type, "Update", 0));
                b.m_LateUpdate = MessageDelegate(b, FindMethod(type, "LateUpdate", 0));
                b.m_FixedUpdate = MessageDelegate(b, FindMethod(type, "FixedUpdate", 0));
                s_Behaviours.Add(b);
            }
            else if (c is Collider col) s_Colliders.Add(col);
            else if (c is Camera cam) s_Cameras.Add(cam);
        }

        static Action MessageDelegate(object target, MethodInfo m) =>
            m != null && m.ReturnType == typeof(void) ? (Action)Delegate.CreateDelegate(typeof(Action), target, m) : null;

        static void Activate(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (!b.m_Awoken)
                {
                    b.m_Awoken = true;
                    CallMessage(b, "Awake");
                }
                if (b.enabled && !b.m_OnEnableCalled && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
                {
                    b.m_OnEnableCalled = true;
                    if (!b.m_Started) s_StartPending = true;
                    CallMessage(b, "OnEnable");
                }
            }
            else c.OnActivated();
        }

        static void Deactivate(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            StopCoroutines(b, x => true);
            SendOnDisable(b);
        }

        static void SendOnDisable(MonoBehaviour b)
        {
            if (!b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = false;
            CallMessage(b, "OnDisable");
        }

        // The object's activeInHierarchy may have changed: wake or put to sleep the part of its
        // hierarchy whose state changed.
        internal static void ActivationChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive || go.m_Destroyed) return;
            var changed = new List<GameObject>();
            Collect(go, changed, true);
            foreach (GameObject g in changed)
                foreach (Component c in g.m_Components.ToArray())
                    if (g.activeInHierarchy == now && !c.m_Destroyed)
                    {
                        if (now) Activate(c); else Deactivate(c);
                    }
        }

        static void Collect(GameObject go, List<GameObject> list, bool activeOnly)
        {
            list.Add(go);
            foreach (Transform child in go.m_Transform.m_Children)
                if (!activeOnly || child.m_GameObject.m_ActiveSelf) Collect(child.m_GameObject, list, activeOnly);
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy) return;
            if (b.enabled) Activate(b);
            else SendOnDisable(b);
        }

        static bool Runs(MonoBehaviour b) => !b.m_Destroyed && b.m_Awoken && b.enabled && b.m_GameObject.activeInHierarchy;

        // An unstarted behaviour only begins to run through Activate, which marks a Start pass as
        // pending. These passes visit the behaviours listed when they begin, the first n: the list
        // only grows during a frame (Compact removes the destroyed ones at its end).
        static void RunStarts()
        {
            while (s_StartPending)
            {
                s_StartPending = false;
                for (int i = 0, n = s_Behaviours.Count; i < n; i++)
                {
                    MonoBehaviour b = s_Behaviours[i];
                    if (!b.m_Started && Runs(b))
                    {
                        b.m_Started = true;
                        s_StartPending = true;
                        CallMessage(b, "Start");
                    }
                }
            }
        }

        // FixedUpdate, Update or LateUpdate to each started behaviour that runs.
        static void SendToRunning(Func<MonoBehaviour, Action> message)
        {
            for (int i = 0, n = s_Behaviours.Count; i < n; i++)
            {
                MonoBehaviour b = s_Behaviours[i];
                Action m = message(b);
                if (m != null && b.m_Started && Runs(b)) Call(m);
            }
        }
        #endregion

        #region Destroy
        internal static void QueueDestroy(Object obj, float t) => s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));

        static void RunDestroyQueue()
        {
            for (int i = 0; i < s_DestroyQueue.Count; i++)
            {
                var entry = s_DestroyQueue[i];
                if (entry.Value > Time.s_Time) continue;
                s_DestroyQueue.RemoveAt(i--);
                DestroyNow(entry.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not allowed: destroy the GameObject '" + obj.name + "' instead.");
            else if (obj is Component c)
            {
                if (c.m_GameObject.activeInHierarchy) Deactivate(c);
                Destroyed(c);
                c.m_GameObject.m_Components.Remove(c);
                c.m_Destroyed = true;
                s_Compact = true;
            }
            else obj.m_Destroyed = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all, false);
            foreach (GameObject g in all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.m_Components.ToArray()) Deactivate(c);
            foreach (GameObject g in all)
                foreach (Component c in g.m_Components.ToArray()) Destroyed(c);
            go.m_Transform.m_Parent?.m_Children.Remove(go.m_Transform);
            go.m_Transform.m_Parent = null;
            // The hierarchy as it is now: an OnDestroy may have moved children out to a pool.
            all.Clear();
            Collect(go, all, false);
            foreach (GameObject g in all) MarkDestroyed(g);
            s_Compact = true;
        }

        static void Destroyed(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            StopCoroutines(b, x => true);
            if (b.m_Awoken) CallMessage(b, "OnDestroy");
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components) c.m_Destroyed = true;
        }

        static void Compact()
        {
            s_Coroutines.RemoveAll(c => c.m_Done);
            if (!s_Compact) return;
            s_Compact = false;
            s_GameObjects.RemoveAll(o => o.m_Destroyed);
            s_Prefabs.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(o => o.m_Destroyed);
            s_Colliders.RemoveAll(o => o.m_Destroyed);
            s_Cameras.RemoveAll(o => o.m_Destroyed);
        }
        #endregion

        #region Messages
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (s_Methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t.Namespace != "UnityEngine"; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
            s_Methods[key] = found;
            return found;
        }

        static void Call(Action message)
        {
            try { message(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // Sends a parameterless message; a coroutine it returns (IEnumerator Start...) is started.
        internal static void CallMessage(Object target, string name)
        {
            object result = Invoke(target, FindMethod(target.GetType(), name, 0), null);
            if (result is IEnumerator routine && target is MonoBehaviour b) StartCoroutine(b, routine);
        }

        // A physics message: to every behaviour of the object that has it, and none needs to.
        static void SendToAll(GameObject go, string name, object value)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour b && !b.m_Destroyed) CallByName(b, name, value);
        }

        // Sends a message that takes the value, or none; false when the target has no such method.
        internal static bool CallByName(MonoBehaviour target, string name, object value)
        {
            Type type = target.GetType();
            MethodInfo m = value != null ? FindMethod(type, name, 1) ?? FindMethod(type, name, 0) : FindMethod(type, name, 0) ?? FindMethod(type, name, 1);
            if (m == null) return false;
            Invoke(target, m, m.GetParameters().Length == 1 ? new[] { value } : null);
            return true;
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            if (m == null) return null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy || owner.m_Destroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_Owner = owner, m_Routine = routine };
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the coroutine up to its next wait.
        static void Step(Coroutine c)
        {
            while (!c.m_Done)
            {
                bool more;
                try { more = c.m_Routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.m_Done = true; return; }
                if (!more) { Finish(c); return; }
                object yielded = c.m_Routine.Current;
                c.m_YieldFrame = Time.frameCount;
                c.m_Inner = null;
                switch (yielded)
                {
                    case null: c.m_Wait = Wait.NextFrame; return;
                    case WaitForSeconds w: c.m_Wait = Wait.Seconds; c.m_WaitUntil = Time.s_Time + w.m_Seconds; return;
                    case WaitForEndOfFrame _: c.m_Wait = Wait.EndOfFrame; return;
                    case Coroutine inner:
                        if (!inner.m_Done) { WaitFor(c, inner); return; }
                        break;
                    case IEnumerator nested:
                        Coroutine started = c.m_Done ? null : StartCoroutine(c.m_Owner, nested);
                        if (started != null && !started.m_Done) { WaitFor(c, started); return; }
                        break;
                    default: c.m_Wait = Wait.NextFrame; return;
                }
            }
        }

        static void WaitFor(Coroutine c, Coroutine inner)
        {
            c.m_Wait = Wait.Coroutine;
            c.m_Inner = inner;
            (inner.m_Waiters ?? (inner.m_Waiters = new List<Coroutine>())).Add(c);
        }

        // Ran to its end: whoever waits for it goes on at once.
        static void Finish(Coroutine c)
        {
            c.m_Done = true;
            if (c.m_Waiters == null) return;
            foreach (Coroutine waiter in c.m_Waiters.ToArray())
                if (!waiter.m_Done && waiter.m_Inner == c) Step(waiter);
        }

        static bool OwnerRuns(Coroutine c)
        {
            MonoBehaviour b = c.m_Owner;
            if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy) return true;
            c.m_Done = true;
            return false;
        }

        // The coroutines listed when these passes begin are the first n: the list only grows during a
        // frame (Compact removes the finished ones at its end).
        static void ResumeCoroutines()
        {
            for (int i = 0, n = s_Coroutines.Count; i < n; i++)
            {
                Coroutine c = s_Coroutines[i];
                if (c.m_Done || c.m_YieldFrame >= Time.frameCount) continue;
                if (c.m_Wait == Wait.NextFrame || (c.m_Wait == Wait.Seconds && Time.s_Time >= c.m_WaitUntil))
                    if (OwnerRuns(c)) Step(c);
            }
        }

        static void ResumeEndOfFrame()
        {
            for (int i = 0, n = s_Coroutines.Count; i < n; i++)
            {
                Coroutine c = s_Coroutines[i];
                if (!c.m_Done && c.m_Wait == Wait.EndOfFrame && OwnerRuns(c)) Step(c);
            }
        }

        // Stops the owner's coroutines that match, with the routines they started by yielding one.
        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines)
                if (!c.m_Done && c.m_Owner == (object)owner && match(c))
                    for (Coroutine x = c; x != null && !x.m_Done && x.m_Owner == (object)owner; x = x.m_Inner) x.m_Done = true;
        }
        #endregion
    }
}
